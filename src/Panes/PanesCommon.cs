#region Using directives
using System;
using System.Windows.Forms.Design;
#endregion


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// This interface is for executing user created scripting commands.
    /// </summary>
    interface IScriptFileOperation
    {
        /// <summary>
        /// This method is a flag used to tell if user commands should be used
        /// </summary>
        /// <returns>returns true if user commands are to be used</returns>
        bool GetUserScriptSettingEnabled();


        /// <summary>
        /// This method opens a user command script file and loads its
        /// contents into the settings pane
        /// </summary>
        void LoadScriptFile(string scriptFilePath);

        /// <summary>
        /// This method saves the script panes command  text to a file
        /// </summary>
        void SaveScriptFile(string path);
    }
    #region DialogBase eventhandling and event arguments

    #region DialogBase eventhandling

    // Delegate declaration for handling Dialog events in the Form designer
    public delegate void PaneChangedHandler(object sender, PaneBaseEventArgs e);

    // Delegate declaration for handling Dialog events in the Form designer
    public delegate void DialogChangedHandler(object sender, PaneDialogBaseEventArgs e);

    #endregion

    #region Setting application to ready mode
    /// <summary>
    /// Raised with no arguments; handlers must read the new folder themselves.
    /// </summary>
    internal delegate void PlaybackFolderChangedHandler();

    /// <summary>
    /// Receives the file name of the image that arrived during playback.
    /// </summary>
    internal delegate void PlaybackImageArrivedHandler(string fileName);

    internal delegate void PlaybackImageDeletedHandler(string fileName);

    #endregion


    #endregion

    #region pane used

    /// <summary>
    /// This is the unit level information needed to specify a singulator type 
    /// </summary>
    /// <remarks>Note these are used to turn on script prompts, and panes so if one is added, then
    /// the singulator pane logic will have to reflect the change.
    /// </remarks>
    public enum PublicDeviceInfoItem
    {
        DeviceType,
        DeviceModel,
        SerialNumber,
        DeviceName,
        CommunicationsModule,
        /// <summary>
        /// The comments show sample formats of each item's text value.
        /// </summary>
        MacAddress,             // "19-88-77-00-DA-BE"
        FirmwareVersion,        // "0480-0006-R1.2-STD"
        FirmwareBaseVersion,    // "3.4.17"
        LatestAllowedVersion,   // 4.14.0
        BootloaderVersion,      // "3.3"
        StartupVersion,         // "[None Found]"
        PdtFirmwareVersion,
        PdtBootloaderVersion,
        FeatureKeys,
        InstalledHardware,      // Port14"
        ApploaderVersion,
        FailsafeVersion,
    }

    /// <summary>
    /// Pane types in Setup Tool
    /// </summary>
    internal enum PaneType
    {
        pConnectionPane,
        pQuickSetupPane,
        pResultsPane,
        pTuningPane,
        pSetupSettingsPane,
        pSymbologyPane,
        pDataValidationPane,
        pDataFormattingPane,
        pSystemSettingsPane,
        pCommunicationSettingsPane,
        pLightSettingsPane,
        pSystemSettingsPaneFixedMount,
        pImageRecordPlaybackPane,
        pProcessMonitorPane,
        pCodeQualitySettingsPane,
        pTableViewPane,
        pReadSetupsPane,
        pScriptingPane,
        pTestModePane
    }

    #endregion

    /// <summary>
    /// Tuning run states; Finished, Failed and Canceled are end states, None means no run has
    /// begun.
    /// </summary>
    internal enum TuneState { None, Started, Running, Finished, Failed, Canceled };


}
