namespace Cognex.GalnoRia.DataMan.Business
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The certificates and private keys of one file or one device setting. The device keeps
    /// them as PEM text (ToCognexPemString); a container can be made from that text again.
    /// </summary>
    public class CertificateContainer
    {
        #region Fields

        private static readonly Regex mPemBlock = new Regex(@"-----BEGIN ([A-Z0-9 ]+)-----(.*?)-----END \1-----", RegexOptions.Singleline);

        private readonly List<Certificate> mCertificates = new List<Certificate>();

        #endregion

        #region Construction

        public CertificateContainer()
        {
        }

        /// <summary>
        /// Reads PEM text; empty text gives an empty container, text without a certificate or
        /// key throws a FormatException.
        /// </summary>
        public CertificateContainer(string pemText)
        {
            if (!string.IsNullOrEmpty(pemText) && pemText.Trim().Length > 0)
            {
                AddPem(pemText);
            }
        }

        #endregion

        #region Properties

        public List<Certificate> Certificates
        {
            get { return mCertificates; }
        }

        public int Count
        {
            get { return mCertificates.Count; }
        }

        #endregion

        #region Methods

        /// <summary>Adds every certificate and private key block of PEM text.</summary>
        internal void AddPem(string pemText)
        {
            int found = 0;
            foreach (Match block in mPemBlock.Matches(pemText))
            {
                string label = block.Groups[1].Value;
                if (!label.EndsWith("CERTIFICATE", StringComparison.Ordinal) && !label.EndsWith("PRIVATE KEY", StringComparison.Ordinal))
                {
                    continue;
                }
                StringBuilder headers = new StringBuilder();
                StringBuilder base64 = new StringBuilder();
                foreach (string line in block.Groups[2].Value.Split('\n'))
                {
                    string text = line.Trim();
                    if (text.Contains(":"))
                    {
                        headers.Append(text).Append("\n");
                    }
                    else
                    {
                        base64.Append(text);
                    }
                }
                mCertificates.Add(new Certificate(label, headers.ToString(), Convert.FromBase64String(base64.ToString())));
                found++;
            }
            if (found == 0)
            {
                throw new FormatException("The text holds no certificate or private key");
            }
        }

        internal void Add(Certificate certificate)
        {
            mCertificates.Add(certificate);
        }

        /// <summary>
        /// One certificate is a client certificate, several a chain, one key alone a client
        /// private key; anything else (nothing, several keys, keys mixed with certificates) is
        /// None, and the messages tell why.
        /// </summary>
        public CertificateUsage DetermineUsage(out string certMissingKeyMsg, out string keyMissingCertMsg)
        {
            int keys = 0;
            foreach (Certificate certificate in mCertificates)
            {
                keys += certificate.IsPrivateKey ? 1 : 0;
            }
            int certificates = mCertificates.Count - keys;
            certMissingKeyMsg = null;
            keyMissingCertMsg = null;
            if (keys == 0 && certificates == 1)
            {
                return CertificateUsage.ClientCertificate;
            }
            if (keys == 0 && certificates > 1)
            {
                return CertificateUsage.Chain;
            }
            if (keys == 1 && certificates == 0)
            {
                return CertificateUsage.ClientPrivateKey;
            }
            if (keys == 0)
            {
                certMissingKeyMsg = keyMissingCertMsg = "The file holds no certificate and no private key";
            }
            else if (certificates == 0)
            {
                certMissingKeyMsg = keyMissingCertMsg = "The file holds more than one private key";
            }
            else
            {
                certMissingKeyMsg = "The file holds certificates together with a private key; load the certificate and its key from separate files";
                keyMissingCertMsg = "The file holds a private key together with certificates; load the key and its certificate from separate files";
            }
            return CertificateUsage.None;
        }

        /// <summary>The entries' descriptions, separated by "; ".</summary>
        public string GetDescription()
        {
            List<string> parts = new List<string>();
            foreach (Certificate certificate in mCertificates)
            {
                parts.Add(certificate.GetDescription());
            }
            return string.Join("; ", parts.ToArray());
        }

        /// <summary>The entries as PEM blocks (64 characters a line, "\n" line ends), the form the device keeps.</summary>
        public string ToCognexPemString()
        {
            StringBuilder pem = new StringBuilder();
            foreach (Certificate certificate in mCertificates)
            {
                pem.Append("-----BEGIN ").Append(certificate.Label).Append("-----\n");
                if (certificate.Headers.Length > 0)
                {
                    pem.Append(certificate.Headers).Append("\n");
                }
                string base64 = Convert.ToBase64String(certificate.Der);
                for (int i = 0; i < base64.Length; i += 64)
                {
                    pem.Append(base64.Substring(i, Math.Min(64, base64.Length - i))).Append("\n");
                }
                pem.Append("-----END ").Append(certificate.Label).Append("-----\n");
            }
            return pem.ToString();
        }

        #endregion
    }
}
