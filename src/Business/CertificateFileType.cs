namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>The format of a certificate or key file.</summary>
    public enum CertificateFileType
    {
        /// <summary>Text with one or more "-----BEGIN ...-----" blocks.</summary>
        Pem,
        /// <summary>One binary (ASN.1 DER) certificate.</summary>
        Der,
    }
}
