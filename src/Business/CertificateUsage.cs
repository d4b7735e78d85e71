namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>What the content of a certificate container can be used as.</summary>
    public enum CertificateUsage
    {
        /// <summary>Nothing usable: empty, or certificates and keys mixed.</summary>
        None,
        /// <summary>One certificate.</summary>
        ClientCertificate,
        /// <summary>One private key.</summary>
        ClientPrivateKey,
        /// <summary>Several certificates (a chain of authorities).</summary>
        Chain,
    }
}
