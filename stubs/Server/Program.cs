// The stand-in for the app's two SOAP services, on 127.0.0.1 (the port from --urls); what the app
// changes is kept in the file that SERVER_STATE names (default ~/.eswis-server-state.json).
using Server;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5123");
builder.Logging.SetMinimumLevel(LogLevel.Warning).AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);

builder.Services.AddSoapCore();
string state = Environment.GetEnvironmentVariable("SERVER_STATE");
if (string.IsNullOrEmpty(state))
    state = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".eswis-server-state.json");
builder.Services.AddSingleton(new Store(Seed.Load(Path.Combine(AppContext.BaseDirectory, "seed.json")), state));
builder.Services.AddSingleton<AccessManager>();
builder.Services.AddSingleton<ExtractManager>();

var app = builder.Build();
IEndpointRouteBuilder endpoints = app;
endpoints.UseSoapEndpoint<AccessManager>(options =>
{
    options.Path = "/WCF_MFORCE/AccessManager.svc";
    options.SoapSerializer = SoapSerializer.DataContractSerializer;
});
endpoints.UseSoapEndpoint<ExtractManager>(options =>
{
    options.Path = "/WCF_MFORCE/ExtractManager.svc";
    options.SoapSerializer = SoapSerializer.DataContractSerializer;
});
app.Run();
