using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Cognex.GalnoRia.DataMan.Utils;
using Microsoft.Win32;
using Xunit;

namespace SetupTool.Tests
{
    /// <summary>The rules of the utility layer: address checks, CSV, two-way map, sub-string range, key check.</summary>
    public class UtilsTests
    {
        [Fact]
        public void DomainNamesAndAddressesAreAcceptedOrRejected()
        {
            foreach (string good in new[] { "192.168.0.1", "server", "ftp-1.example.org", "host.example.", "a1.b2" })
                Assert.True(GenericUtils.ValidDomainNameOrIPAddress(good), good);
            foreach (string bad in new[] { "", null, "256.1.1.1", "10.0.0", "-host", "host-.org", "a..b", "under_score.org", "with space", new string('a', 64) + ".org" })
                Assert.False(GenericUtils.ValidDomainNameOrIPAddress(bad), bad ?? "null");
        }

        [Fact]
        public void AddressFieldsAcceptHostsAndContiguousMasksOnly()
        {
            Assert.Equal(IPAddress.Parse("10.0.0.5"), IPAddressExtensions.ValidateIPAddressQuietSafe(" 10.0.0.5 ", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("0.1.2.3", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("224.0.0.1", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("1.2.3.4.5", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("1.2.3.0x1", false, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("", false, false));
            Assert.Equal(IPAddress.Any, IPAddressExtensions.ValidateIPAddressQuietSafe("", false, true));

            Assert.Equal(IPAddress.Parse("255.255.240.0"), IPAddressExtensions.ValidateIPAddressQuietSafe("255.255.240.0", true, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("255.0.255.0", true, false));
            Assert.Null(IPAddressExtensions.ValidateIPAddressQuietSafe("0.0.0.0", true, false));
        }

        [Fact]
        public void ProfinetStationNamesFollowTheNamingRules()
        {
            foreach (string good in new[] { "", "station-1", "line2.plc-a", "port-1x" })
                Assert.True(GenericUtils.IsValidPROFINETStationNameOrEmpty(good), good);
            foreach (string bad in new[] { "Station", "port-001", "port-001-00042", "192.168.0.1", "-a", "a_b", new string('a', 241) })
                Assert.False(GenericUtils.IsValidPROFINETStationNameOrEmpty(bad), bad);
        }

        [Fact]
        public void CsvQuotesFieldsAndUsesTheCultureSeparator()
        {
            Assert.Equal("a,\"b,c\",\"say \"\"hi\"\"\"\r\n\r\n\"two\r\nlines\",\" pad\"\r\n",
                BuildCsv(CultureInfo.InvariantCulture));
            Assert.Equal("a;b,c;\"say \"\"hi\"\"\"\r\n\r\n\"two\r\nlines\";\" pad\"\r\n",
                BuildCsv(new CultureInfo("de-DE")));
        }

        private static string BuildCsv(CultureInfo culture)
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            string file = Path.GetTempFileName();
            try
            {
                Thread.CurrentThread.CurrentCulture = culture;
                CsvFileBuilder builder = new CsvFileBuilder();
                builder.Write("a");
                builder.AppendField("b,c");
                builder.WriteLine("say \"hi\"");
                builder.WriteLine("");
                builder.Write("two\r\nlines");
                builder.WriteLine(" pad");
                builder.Save(file);
                return File.ReadAllText(file, Encoding.UTF8);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
                File.Delete(file);
            }
        }

        [Fact]
        public void TwoWayDictionaryKeepsKeysAndValuesUnique()
        {
            TwoWayUniqueDictionary<string, string> map = new TwoWayUniqueDictionary<string, string>();
            Assert.True(map.Add("<r>", "<Full>"));
            Assert.True(map.Add("<isym>", "<Symbology>"));
            Assert.False(map.Add("<r>", "<Other>"));
            Assert.False(map.Add("<new>", "<Full>"));

            string found;
            map.TryGetValue("<isym>", out found);
            Assert.Equal("<Symbology>", found);
            map.TryGetKey("<Full>", out found);
            Assert.Equal("<r>", found);
            Assert.False(map.TryGetKey("<Other>", out found));

            List<string> reverse = new List<string>();
            IEnumerator<KeyValuePair<string, string>> values = map.GetValueEnumerator();
            while (values.MoveNext())
                reverse.Add(values.Current.Key + "=" + values.Current.Value);
            Assert.Equal(new[] { "<Full>=<r>", "<Symbology>=<isym>" }, reverse);

            map.Clear();
            Assert.True(map.Add("<new>", "<Full>"));
        }

        [Fact]
        public void SubStringRangeIsCutIntoStartAndLength()
        {
            using (FormSubString form = new FormSubString())
            {
                Assert.Equal("", form.SubStringText);
                form.SubStringText = " 3 , 12 ";
                Assert.Equal("3,12", form.SubStringText);
                foreach (string bad in new[] { "3", "3,0", "-1,4", "a,b", "1,2,3", "0,10000" })
                {
                    form.SubStringText = bad;
                    Assert.Equal("", form.SubStringText);
                }
            }
        }

        [Fact]
        public void DeveloperKeyCheckRefusesAWrongKey()
        {
            SecurityKey key = new SecurityKey();
            using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(SecurityKey.RegistryKeyPath))
            {
                object previous = registryKey.GetValue(SecurityKey.RegistryValueName);
                try
                {
                    registryKey.DeleteValue(SecurityKey.RegistryValueName, false);
                    key.LoadFromRegistry();
                    Assert.False(key.EmulatorLicensed);

                    registryKey.SetValue(SecurityKey.RegistryValueName, "not-the-key-0000");
                    key.LoadFromRegistry();
                    Assert.False(key.EmulatorLicensed);
                }
                finally
                {
                    if (previous != null)
                        registryKey.SetValue(SecurityKey.RegistryValueName, previous);
                    else
                        registryKey.DeleteValue(SecurityKey.RegistryValueName, false);
                }
            }
        }
    }
}
