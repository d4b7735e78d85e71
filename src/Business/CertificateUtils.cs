namespace Cognex.GalnoRia.DataMan.Business
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>Loads certificate and key files into a container.</summary>
    public static class CertificateUtils
    {
        /// <summary>The file types with their open-file filter entries, in filter order.</summary>
        public static List<KeyValuePair<CertificateFileType, string>> GetSupportedCertificateFileTypeNames()
        {
            List<KeyValuePair<CertificateFileType, string>> names = new List<KeyValuePair<CertificateFileType, string>>();
            names.Add(new KeyValuePair<CertificateFileType, string>(CertificateFileType.Pem, "PEM files (*.pem;*.crt;*.cer;*.key)|*.pem;*.crt;*.cer;*.key"));
            names.Add(new KeyValuePair<CertificateFileType, string>(CertificateFileType.Der, "DER files (*.der;*.cer;*.crt)|*.der;*.cer;*.crt"));
            return names;
        }

        /// <summary>
        /// Adds the certificates and keys of a file to the container. A file whose text is PEM is
        /// read as PEM whichever type was chosen (".cer" and ".crt" files come in both forms);
        /// otherwise a DER file holds one certificate. A file that is neither throws.
        /// </summary>
        public static void LoadCertificateFile(CertificateFileType fileType, string fileName, CertificateContainer certificates)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            string text = Encoding.ASCII.GetString(bytes);
            if (fileType == CertificateFileType.Pem || text.Contains("-----BEGIN "))
            {
                certificates.AddPem(text);
                return;
            }
            certificates.Add(new Certificate("CERTIFICATE", "", bytes));
        }
    }
}
