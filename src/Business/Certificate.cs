namespace Cognex.GalnoRia.DataMan.Business
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// One entry of a certificate container: a certificate or a private key, kept as its DER
    /// bytes with the PEM label (and PEM headers) it came with.
    /// </summary>
    public class Certificate
    {
        private readonly X509Certificate2 mX509;

        internal Certificate(string label, string headers, byte[] der)
        {
            Label = label;
            Headers = headers ?? "";
            Der = der;
            if (!IsPrivateKey)
            {
                mX509 = new X509Certificate2(der);
            }
        }

        /// <summary>The PEM label, e.g. "CERTIFICATE" or "RSA PRIVATE KEY".</summary>
        internal string Label { get; private set; }
        internal string Headers { get; private set; }
        internal byte[] Der { get; private set; }

        internal bool IsPrivateKey
        {
            get { return Label.EndsWith("PRIVATE KEY", StringComparison.Ordinal); }
        }

        /// <summary>A private key protected by a pass phrase.</summary>
        public bool IsEncrypted
        {
            get { return Label.StartsWith("ENCRYPTED ", StringComparison.Ordinal) || Headers.Contains("ENCRYPTED"); }
        }

        /// <summary>"RSA private key", or the certificate's subject and last valid day.</summary>
        internal string GetDescription()
        {
            if (IsPrivateKey)
            {
                string kind = Label.Substring(0, Label.Length - "PRIVATE KEY".Length);
                return kind + "private key";
            }
            return string.Format("{0} (valid until {1:yyyy-MM-dd})", mX509.GetNameInfo(X509NameType.SimpleName, false), mX509.NotAfter);
        }
    }
}
