/*
 * Calls the service directly, without the phone: the constructor makes sure the server runs, and
 * the test logs on and searches premises with the signature the logon returns.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Services.WCF;
using Xunit;

namespace Tests
{
    public class ServiceTests
    {
        public ServiceTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test.
            Server.EnsureStarted();
        }

        [Fact]
        public async Task APremiseSearchByPartOfANameListsThePremisesWhoseNamesHoldIt()
        {
            var logon = await AppAgent.Logon("officer1", "pass123", "elritra");
            Assert.False(string.IsNullOrEmpty(logon.Signature));

            var premises = await AppAgent.SearchPremise(logon.Signature, "356938035643809", "", "RECOVERY", "");

            // Distinct and OrderBy make the check ignore repeated names and the order in which the
            // service returns them.
            Assert.Equal(new[] { "CAHAYA OIL RECOVERY SDN BHD", "HIJAU RECOVERY SDN BHD", "SELATAN SOLVENT RECOVERY SDN BHD" },
                premises.Select(x => x.Name).Distinct().OrderBy(x => x));
        }
    }
}
