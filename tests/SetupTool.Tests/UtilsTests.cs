/*
 * Checks three validators of the utility layer by feeding them lists of accepted and rejected
 * strings and asserting each verdict. The input is passed as the assertion message, and null is
 * shown as "null", so a failing case names itself.
 */
using System.Net;
using Cognex.GalnoRia.DataMan.Utils;
using Xunit;

namespace SetupTool.Tests
{
    /// <summary>The rules of the utility layer: address, host name and station name checks.</summary>
    public class UtilsTests
    {
        [Fact]
        public void DomainNamesAndAddressesAreAcceptedOrRejected()
        {
            foreach (string good in new[] { "192.168.0.1", "server", "ftp-1.example.org", "host.example.", "a1.b2" })
                Assert.True(GenericUtils.ValidDomainNameOrIPAddress(good), good);
            // Null and empty are rejected, as are an octet above 255, a three-part address, a
            // label starting or ending with a hyphen, an empty label, an underscore, a space and a
            // 64-character label; a trailing dot is accepted.
            foreach (string bad in new[] { "", null, "256.1.1.1", "10.0.0", "-host", "host-.org", "a..b", "under_score.org", "with space", new string('a', 64) + ".org" })
                Assert.False(GenericUtils.ValidDomainNameOrIPAddress(bad), bad ?? "null");
        }

        [Fact]
        public void AddressFieldsAcceptHostsAndContiguousMasksOnly()
        {
            // Surrounding spaces are trimmed, and a refusal comes back as null rather than an
            // exception.
            Assert.Equal(IPAddress.Parse("10.0.0.5"), IPAddressExtensions.ValidateIPAddressQuietSafe(" 10.0.0.5 ", false, false));
            // A leading zero octet, a multicast address, a fifth part and a hex part are all
            // refused as host addresses.
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("0.1.2.3", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("224.0.0.1", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("1.2.3.4.5", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("1.2.3.0x1", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("", false, false));
            // With the third argument true, an empty field yields IPAddress.Any instead of null.
            Assert.Equal(IPAddress.Any, IPAddressExtensions.ValidateIPAddressQuietSafe("", false, true));

            Assert.Equal(IPAddress.Parse("255.255.240.0"), IPAddressExtensions.ValidateIPAddressQuietSafe("255.255.240.0", true, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("255.0.255.0", true, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("0.0.0.0", true, false));
        }

        [Fact]
        public void ProfinetStationNamesFollowTheNamingRules()
        {
            // Empty is valid; lower-case labels joined by dots and hyphens pass, including
            // "port-1x".
            foreach (string good in new[] { "", "station-1", "line2.plc-a", "port-1x" })
                Assert.True(GenericUtils.IsValidPROFINETStationNameOrEmpty(good), good);
            foreach (string bad in new[] { "Station", "port-001", "port-001-00042", "192.168.0.1", "-a", "a_b", new string('a', 241) })
                Assert.False(GenericUtils.IsValidPROFINETStationNameOrEmpty(bad), bad);
        }
    }
}
