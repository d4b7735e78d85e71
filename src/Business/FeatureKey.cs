namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>
    /// A licensed feature the device reports as installed. The panes name some features in
    /// several spellings (for the 1D, Data Matrix and DotCode decoders); each spelling is the
    /// same value, so a key reported under one name answers a check under another.
    /// </summary>
    public enum FeatureKey
    {
        Barcode,
        BARCODE = Barcode,
        Barcode1D = Barcode,
        bcrFeature = Barcode,
        LinearDecoding = Barcode,
        Matrix,
        DATA_MATRIX = Matrix,
        IDMatrix = Matrix,
        DataMatrixDouble,
        DotCode,
        DOTCODE = DotCode,
        PDF417,
        PSRE_1D,
        PSRE_2D,
        Vericode,
        PRIME,
        MultiCode,
        MasterSlave,
        Burst,
        CommProtParallel,
        fileStorage,
        YIELD_MANAGEMENT,
        ApplicationReportingJob,
    }
}
