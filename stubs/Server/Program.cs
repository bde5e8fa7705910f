// The stand-in for the app's two SOAP services, on 127.0.0.1 (the port from --urls).
using Server;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5123");
builder.Logging.SetMinimumLevel(LogLevel.Warning).AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);

builder.Services.AddSoapCore();
builder.Services.AddSingleton(new Store(Seed.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"))));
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
