namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>
    /// A feature of the program that only some device types have; which ones is the capability
    /// table of DataManDeviceDetails.
    /// </summary>
    public enum ApplicationFeature
    {
        AddDevice,
        BaseWireless,
        CameraDeviceImageTransfer,
        ChangeToCDC,
        CmdSetStaticIP,
        CodeQuality,
        ConfigurationCode,
        DecodeTimeout,
        FanucCamInspect,
        Flashing,
        HIDConnection,
        In1,
        IRB,
        JobCaptureCode,
        LEARN_TRIGGER,
        LicensieFileUpload,
        ManageableSetupIDs,
        MULTICODE,
        MultiEngineReporting,
        MultipleIndustrialProtocols,
        ProcessMonitor,
        ScriptReadFromDevice,
        TestMode,
        TimeToDecode,
        Train,
        TrainingByFile,
        TransferNowDirectToPrimaryNetworkSettings,
        TriggerHardwareStatus,
        UsbVendorSpecificCommunicationIsSupported,
        UseFreezeFlag,
        WifiBaseStationAssociated,
        WifiReaderAssociated,
        WIMBaseStation,
        WirelessBase,
        WirelessReader,
    }
}
