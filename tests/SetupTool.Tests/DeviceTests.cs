using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Xunit;

namespace SetupTool.Tests
{
    /// <summary>Device identity, capabilities, certificates and listed devices.</summary>
    public class DeviceTests
    {
        [Fact]
        public void DeviceVersionParsesAndOrders()
        {
            Assert.Equal("2.5.0", new DeviceVersion("2.05.0").ToString());
            Assert.Equal("1.2.0", new DeviceVersion("0480-0006-R1.2-STD").ToString());
            Assert.True(new DeviceVersion("5.2.0 Development") == new DeviceVersion("5.2"));
            Assert.True(new DeviceVersion("Development") == new DeviceVersion("0.0.0"));
            Assert.True(new DeviceVersion(null) == new DeviceVersion(""));
            Assert.True(new DeviceVersion("4.10") > new DeviceVersion("4.4.9"));
            Assert.True(new DeviceVersion("4.4") >= new DeviceVersion("4.4.0"));
            Assert.True(new DeviceVersion("3.4.1") < new DeviceVersion("3.5"));

            DeviceVersion best = DeviceVersion.Max(DeviceVersion.Max(new DeviceVersion("2.1"), new DeviceVersion("2.0")), new DeviceVersion("3.4.1"));
            Assert.Equal(3, best.MajorVersion);
            Assert.Equal(4, best.MinorVersion);
            Assert.Equal("2.0.0", DeviceVersion.Max(null, new DeviceVersion("2.0")).ToString());

            DeviceVersion none = null;
            Assert.True(none == null);
            Assert.True(new DeviceVersion("1.0") != none);
        }

        [Fact]
        public void ModelNameGivesDeviceID()
        {
            Assert.Equal(DeviceID.DM8600, DataManDeviceDetails.GetDeviceIDFromModelName("DM8600"));
            Assert.Equal(DeviceID.DM8600, DataManDeviceDetails.GetDeviceIDFromModelName("dm-8600"));
            Assert.Equal(DeviceID.DM8520R, DataManDeviceDetails.GetDeviceIDFromModelName("DM8520R"));
            Assert.Equal(DeviceID.DM300, DataManDeviceDetails.GetDeviceIDFromModelName("DM300X"));
            Assert.Equal(DeviceID.Unknown, DataManDeviceDetails.GetDeviceIDFromModelName("DM3001"));
            Assert.Equal(DeviceID.Unknown, DataManDeviceDetails.GetDeviceIDFromModelName(""));
            Assert.Equal(DeviceID.Unknown, DataManDeviceDetails.GetDeviceIDFromModelName(null));
        }

        [Fact]
        public void DeviceSupportsDiffersByDeviceType()
        {
            Assert.True(DataManDeviceDetails.DeviceSupports(ApplicationFeature.TestMode, DeviceID.DM300));
            Assert.False(DataManDeviceDetails.DeviceSupports(ApplicationFeature.TestMode, DeviceID.DM8100));
            Assert.True(DataManDeviceDetails.DeviceSupports(ApplicationFeature.HIDConnection, DeviceID.DM8100));
            Assert.False(DataManDeviceDetails.DeviceSupports(ApplicationFeature.HIDConnection, DeviceID.DM300));
            Assert.False(DataManDeviceDetails.DeviceSupports(ApplicationFeature.TestMode, DeviceID.Unknown));

            DataManDeviceDetails fixedMount = new DataManDeviceDetails();
            fixedMount.Init("0.0", "5.2.0", (DataManFirmwareDeviceId)DeviceID.DM300, CommunicationInterface.Ethernet, ConnectionMethod.tcpIp);
            Assert.True(fixedMount.Supports(ApplicationFeature.TestMode));
            Assert.Equal(DataManDeviceDetails.DeviceMountType.FixedMount, fixedMount.MountType);
            Assert.True(fixedMount.IsCommLayerConfigurable(CommunicationLayerType.ETHERNET));
            Assert.True(fixedMount.PubliclySupportedScripts.Count > 0);

            DataManDeviceDetails handheld = new DataManDeviceDetails();
            handheld.Init("0.0", "5.2.0", (DataManFirmwareDeviceId)DeviceID.DM8100, CommunicationInterface.Serial, ConnectionMethod.comPort);
            Assert.False(handheld.Supports(ApplicationFeature.TestMode));
            Assert.False(handheld.IsCommLayerConfigurable(CommunicationLayerType.Ethernet));
            Assert.Empty(handheld.PubliclySupportedScripts);

            // The firmware id is the DeviceID number; a base station on Bluetooth is the Bluetooth base.
            Assert.Equal(DeviceID.Unknown, DataManDevice.DetermineSetupToolDeviceId(DataManFirmwareDeviceId.Invalid));
            Assert.Equal(DeviceID.DM8050_BT_Base, DataManDevice.DetermineSetupToolDeviceId((DataManFirmwareDeviceId)DeviceID.DM8000_Base, CommunicationInterface.BT));
            Assert.True(DataManDevice.IsOrderValid(DataManDevice.GetDeviceOrder(DeviceID.DM300)));
            Assert.False(DataManDevice.IsOrderValid(DataManDevice.GetDeviceOrder(DeviceID.Unknown)));
        }

        [Fact]
        public void CertificateFileGivesUsageAndPem()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DeviceTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                byte[] der = MakeSelfSignedCertificate("Test Reader");
                string derFile = Path.Combine(folder, "reader.der");
                File.WriteAllBytes(derFile, der);

                CertificateContainer certificates = new CertificateContainer();
                CertificateUtils.LoadCertificateFile(CertificateFileType.Der, derFile, certificates);
                string certMissingKey, keyMissingCert;
                Assert.Equal(CertificateUsage.ClientCertificate, certificates.DetermineUsage(out certMissingKey, out keyMissingCert));
                Assert.False(certificates.Certificates[0].IsEncrypted);
                Assert.Contains("Test Reader", certificates.GetDescription());

                string pem = certificates.ToCognexPemString();
                Assert.StartsWith("-----BEGIN CERTIFICATE-----\n", pem);
                Assert.Equal(pem, new CertificateContainer(pem).ToCognexPemString());

                // Two certificates in one PEM file are a chain; a certificate with a key is no usage.
                string pemFile = Path.Combine(folder, "chain.pem");
                File.WriteAllText(pemFile, pem + pem);
                CertificateContainer chain = new CertificateContainer();
                CertificateUtils.LoadCertificateFile(CertificateFileType.Pem, pemFile, chain);
                Assert.Equal(CertificateUsage.Chain, chain.DetermineUsage(out certMissingKey, out keyMissingCert));

                string key = "-----BEGIN PRIVATE KEY-----\nAAECAw==\n-----END PRIVATE KEY-----\n";
                Assert.Equal(CertificateUsage.ClientPrivateKey, new CertificateContainer(key).DetermineUsage(out certMissingKey, out keyMissingCert));
                Assert.Equal(CertificateUsage.None, new CertificateContainer(pem + key).DetermineUsage(out certMissingKey, out keyMissingCert));
                Assert.NotNull(certMissingKey);
                Assert.True(new CertificateContainer(key.Replace("PRIVATE KEY", "ENCRYPTED PRIVATE KEY")).Certificates[0].IsEncrypted);

                Assert.Equal(0, new CertificateContainer("").Count);
                Assert.Throws<FormatException>(() => new CertificateContainer("not a certificate"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void NetworkDeviceInfoKeyFollowsTheDevice()
        {
            PhysicalAddress mac = PhysicalAddress.Parse("00-11-22-33-44-55");
            NetworkDeviceInfo found = new NetworkDeviceInfo(DeviceInterfaceType.EthernetNetwork, "reader", "", Device(mac, "127.0.0.1"), null, false, DateTime.Now);
            NetworkDeviceInfo moved = new NetworkDeviceInfo(DeviceInterfaceType.Ethernet, "renamed", "DM8600", Device(mac, "127.0.0.2"), null, false, DateTime.Now);
            NetworkDeviceInfo added = new NetworkDeviceInfo(DeviceInterfaceType.NETWORK, "reader", "", Device(mac, "127.0.0.1"), null, true, DateTime.MinValue);

            Assert.Equal("DM300", found.ModelNameProp);
            Assert.Equal(found.GetDeviceKey(), moved.GetDeviceKey());
            Assert.True(found.Equals(moved));
            Assert.True(found.Equals(found.Clone()));
            Assert.False(found.Equals(added));

            // Without a MAC address a user-added reader is known by its address and HTTP port.
            NetworkDeviceInfo noMac = new NetworkDeviceInfo(DeviceInterfaceType.Network, "x", "", Device(PhysicalAddress.None, "127.0.0.1"), null, true, DateTime.MinValue);
            NetworkDeviceInfo otherAddress = new NetworkDeviceInfo(DeviceInterfaceType.Network, "x", "", Device(PhysicalAddress.None, "127.0.0.2"), null, true, DateTime.MinValue);
            Assert.False(noMac.Equals(otherAddress));

            NetworkDeviceInfo com = new NetworkDeviceInfo(DeviceInterfaceType.Serial, "COM3", "", null, null, false, DateTime.Now);
            Assert.Equal(com.GetDeviceKey(), new NetworkDeviceInfo(DeviceInterfaceType.COMPort, "COM3", "", null, null, false, DateTime.Now).GetDeviceKey());
            Assert.NotEqual(com.GetDeviceKey(), new NetworkDeviceInfo(DeviceInterfaceType.ComPort, "COM4", "", null, null, false, DateTime.Now).GetDeviceKey());
        }

        private static NetworkDevice Device(PhysicalAddress mac, string address)
        {
            return new NetworkDevice(mac, "1A2B", "DM300", true, IPAddress.Parse(address), IPAddress.Parse("255.0.0.0"), null, null, "",
                "reader", "", "5.2.0", 80, 23, "", (DataManFirmwareDeviceId)DeviceID.DM300, CommunicationInterface.Ethernet);
        }

        #region A self-signed certificate, DER encoded

        private static byte[] MakeSelfSignedCertificate(string commonName)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
            {
                RSAParameters key = rsa.ExportParameters(false);
                byte[] sha1WithRsa = Tlv(0x30, Tlv(0x06, new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x05 }), new byte[] { 0x05, 0x00 });
                byte[] rsaKey = Tlv(0x30, Tlv(0x06, new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01 }), new byte[] { 0x05, 0x00 });
                byte[] name = Tlv(0x30, Tlv(0x31, Tlv(0x30, Tlv(0x06, new byte[] { 0x55, 0x04, 0x03 }), Tlv(0x0C, Encoding.UTF8.GetBytes(commonName)))));
                byte[] validity = Tlv(0x30, Tlv(0x17, Encoding.ASCII.GetBytes("200101000000Z")), Tlv(0x17, Encoding.ASCII.GetBytes("300102000000Z")));
                byte[] publicKey = Tlv(0x30, rsaKey, Tlv(0x03, new byte[] { 0 }, Tlv(0x30, Integer(key.Modulus), Integer(key.Exponent))));
                byte[] toBeSigned = Tlv(0x30, Integer(new byte[] { 1 }), sha1WithRsa, name, validity, name, publicKey);
                byte[] signature = rsa.SignData(toBeSigned, "SHA1");
                return Tlv(0x30, toBeSigned, sha1WithRsa, Tlv(0x03, new byte[] { 0 }, signature));
            }
        }

        private static byte[] Integer(byte[] value)
        {
            return (value[0] & 0x80) != 0 ? Tlv(0x02, new byte[] { 0 }, value) : Tlv(0x02, value);
        }

        private static byte[] Tlv(byte tag, params byte[][] parts)
        {
            List<byte> content = new List<byte>();
            foreach (byte[] part in parts)
            {
                content.AddRange(part);
            }
            List<byte> result = new List<byte> { tag };
            if (content.Count < 0x80)
            {
                result.Add((byte)content.Count);
            }
            else
            {
                result.Add(0x82);
                result.Add((byte)(content.Count >> 8));
                result.Add((byte)content.Count);
            }
            result.AddRange(content);
            return result.ToArray();
        }

        #endregion
    }
}
