namespace Cognex.GalnoRia.DataMan.UI
{
    using System.Windows.Forms;
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Threading;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.Utils;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.UI.Properties;
    using Cognex.GalnoRia.DataMan.UI.Panes;

    public partial class FormMain : System.Windows.Forms.Form, IFileDragDestination
    {
        #region Dispose

        protected override void Dispose (bool freeManagedObjects)
        {
            try
            {
                if (freeManagedObjects)
                {
                    if (this.components != null)
                    {
                        this.components.Dispose ();
                    }
                }
            }
            catch (System.InvalidOperationException e)
            {
                Debug.print (this, 3, e);
            }
            finally
            {
                base.Dispose (freeManagedObjects);
            }
        }

        #endregion

        #region Variables

        private System.ComponentModel.IContainer components;
        private TD.SandBar.SandBarManager sandBarManager1;
        private TD.SandBar.ToolBarContainer bottomSandBarDock;
        private TD.SandBar.ToolBarContainer topSandBarDock;
        private TD.SandBar.MenuBar menuBar1;
        private TD.SandBar.ContainerBar containerBar1;
        private TD.SandBar.ToolBarContainer rightSandBarDockHelp;
        private TD.SandBar.ToolBarContainer leftSandBarDock;
        private TD.SandBar.ContainerBar containerBarHelp;
        private SandBarMenuButtonItem menuButtonItemOpenConfig;
        private SandBarMenuButtonItem menuButtonItemSaveConfig;
        private SandBarMenuButtonItem menuButtonItemApply;
        private SandBarMenuButtonItem menuButtonItemDefaultAll;
        private SandBarMenuButtonItem menuButtonItemFileLoadImage;
        private SandBarMenuButtonItem menuButtonItemSaveImage;
        private SandBarMenuButtonItem menuButtonItemExit;
        private SandBarMenuButtonItem menuButtonItemCut;
        private SandBarMenuButtonItem menuButtonItemCopy;
        private SandBarMenuButtonItem menuButtonItemPaste;
        private SandBarMenuButtonItem menuButtonItemHelp;
        private System.Windows.Forms.ImageList imageListIcons;
        private TD.SandBar.ButtonItem buttonItemSave;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.SetupSelector setupSelector;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.SetupSelectorToolBarItem setupSelectorPanel;
        private TD.SandBar.ToolBar toolBarGeneral;
        private TD.SandBar.ToolBar toolBarSetups;
        private SandBarMenuBarItem menuBarItemEdit;
        private SandBarMenuBarItem menuBarItemView;
        private SandBarMenuBarItem menuBarItemHelp;
        private SandBarMenuBarItem menuBarItemFile;
        private HelpProvider helpProvider1;
        private SandBarMenuButtonItem menuButtonItemAbout;
        private SandBarMenuButtonItem menuButtonItemFirmwareUpdate;
        private SandBarMenuButtonItem menuButtonItemGetAll;
        private SandBarMenuButtonItem menuButtonItemLoadImage;
        private SandBarMenuButtonItem menuButtonItemDisableGrabber;
        private SandBarMenuButtonItem menuButtonItemViewSecret;
        private TD.SandBar.ContainerBar containerBarBasicView;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanel;
        private ImageList imageListTreeViewIcons;
        private SandBarMenuBarItem menuBarItemSystem;
        private SandBarMenuBarItem menuBarItemCognex;
        private TD.SandBar.ButtonItem buttonItemViewSecret;
        private TD.SandBar.ButtonItem buttonItemZoomIn;
        private TD.SandBar.ButtonItem buttonItemZoomOut;
        private TD.SandBar.ButtonItem buttonItemFitImage;
        private TD.SandBar.ButtonItem buttonItemImageWindow;
        private SandBarMenuButtonItem menuButtonItemSystemInfo;
        private SandBarMenuButtonItem menuButtonItemSaveDeviceInfo;
        private ImageList imageListTreeViewIconsGr;
        private TD.SandBar.ButtonItem buttonItemBasic;
        private TD.SandBar.ButtonItem buttonItemAdvanced;
        private SandBarMenuButtonItem menuButtonItemGetAndSaveImage;
        private SandBarMenuBarItem menuBarItemLanguage;
        private SandBarMenuButtonItem menuButtonItemEnglish;
        private SandBarMenuButtonItem menuButtonItemGerman;
        private SandBarMenuButtonItem menuButtonItemFrench;
        private SandBarMenuButtonItem menuButtonItemSpanish;
        private SandBarMenuButtonItem menuButtonItemJapanese;
        private SandBarMenuButtonItem menuButtonItemChinese;
        private SandBarMenuButtonItem menuButtonItemAutosaveCodes;
        private SandBarMenuButtonItem menuButtonItemAutosaveCodesAll;
        private SandBarMenuButtonItem menuButtonItemAutosaveCodesGoodRead;
        private SandBarMenuButtonItem menuButtonItemAutosaveCodesBadRead;
        private SandBarMenuButtonItem menuButtonItemAutosaveCodesNone;
        private SandBarMenuButtonItem menuButtonItemPrintConfigurationCode;
        private SandBarMenuButtonItem menuButtonItemPrintDeviceBackupCode;
        private SandBarMenuButtonItem menuButtonItemConfigureUltraLight;
        private SandBarMenuButtonItem menuButtonItemRAResults;
        private SandBarMenuButtonItem menuButtonItemImageWindow;
        private SandBarMenuButtonItem menuButtonItemUploadLicenseFile;
        private SandBarMenuButtonItem menuButtonItemTriggerOn;
        private SandBarMenuButtonItem menuButtonItemTriggerOff;
        private TD.SandBar.ButtonItem buttonItemCodeQualityOn;
        private TD.SandBar.ButtonItem buttonItemCodeQualityOff;
        private TD.SandBar.ToolBar toolBarCodeQuality;
        private SandBarMenuButtonItem menuButtonItemImageArea;
        private TD.SandBar.ButtonItem buttonItemPixelToPixelMapping;
        private SandBarMenuButtonItem menuButtonItemTasks;
        private TD.SandBar.ToolBar toolBarTasks;
        private SandBarMenuButtonItem menuButtonItemTransmitCommand;
        private SandBarMenuButtonItem menuButtonItemFeatureKeyWizard;
        private System.Windows.Forms.TreeView treeViewAdvanced;
        private System.Windows.Forms.Panel panelAdvanced;
        private SandBarMenuButtonItem menuButtonItemViewTaskToolBar;
        private ImageList imageListTreeViewIconsGrForProcessMonitor;
        private TD.SandBar.ButtonItem buttonItemTrigger;
        private TD.SandBar.ButtonItem buttonItemIn1;
        private TD.SandBar.ButtonItem buttonItemTune;
        private TD.SandBar.ButtonItem buttonItemTestMode;
        private SandBarMenuBarItem menuBarItemTasks;
        private TD.SandBar.ButtonItem buttonItemCodeQuality;
        private System.Windows.Forms.Timer timerLearnTrigger;
        private System.Windows.Forms.Timer timerLicenseBitUpload;
        private System.Windows.Forms.Timer timerUpdateSignalStrength;
        private SandBarMenuButtonItem menuButtonItemViewGeneralToolBar;
        private SandBarMenuButtonItem menuButtonItemViewSetupsToolBar;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanelHelp;
        private System.Windows.Forms.WebBrowser webBrowserHelp;
        private SandBarMenuButtonItem menuButtonItemLoadImages;
        private SandBarMenuButtonItem menuButtonItemNoAliveTimeout;
        private ImageList imageListTreeViewIconsGrForLiveMode;
        private SandBarMenuButtonItem menuButtonItemGetDebugLog;
        private SandBarMenuButtonItem menuButtonItemDeleteDebugLog;
        private TD.SandBar.ToolBarContainer rightSandBarDockResults;
        private TD.SandBar.ContainerBar containerBarResults;
        private TD.SandBar.ContainerBarClientPanel containerBarClientPanelResults;
        private Panes.RAResultsPane raResultsPane;
        private Panel panelMain;
        private SandBarMenuButtonItem menuButtonItemSaveLivestream;
        private SandBarMenuButtonItem menuButtonItemShowDebugInformation;
        private SandBarMenuButtonItem menuButtonItemVericodeLicense;
        private SandBarMenuButtonItem menuButtonItemTrainImage;
        private SandBarMenuButtonItem menuButtonItemOpenScript;
        private SandBarMenuButtonItem menuButtonItemSaveScript;
        private SandBarMenuButtonItem menuButtonItemSaveBurstImages;
        private SandBarMenuButtonItem menuButtonItemRestoreDevice;
        private SandBarMenuButtonItem menuButtonItemBackupDevice;
        private TD.SandBar.MenuButtonItem menuButtonItemPortuguese;
        private TD.SandBar.MenuButtonItem menuButtonItemKorean;
        private TD.SandBar.MenuButtonItem menuButtonItemGenNullRef;
        private SplitContainer splitContainerTasks;
        private Button buttonQuickSetup;
        private TD.SandBar.MenuButtonItem menuButtonItemShowDeviceLog;
        private TD.SandBar.MenuButtonItem menuButtonItemDeleteDeviceLog;

        #endregion

        #region Constants
        private const int NominalStatusBarTrainWidth = 140;
        private const int MaximumStatusBarTrainWidth = 200;
        private const bool AllowDropMultipleImagesInNonDeveloperMode = true;
        private const String enableInputsPathId = "/Communication/Test mode/Enable All Inputs";
        #endregion

        #region Private

        private TD.SandBar.MenuButtonItem menuButtonItemExportParameters;
        private TD.SandBar.MenuButtonItem menuButtonItemExportParametersAll;
        private TD.SandBar.MenuButtonItem menuButtonItemExportParametersNonDefaultOnly;
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;
        private MainGuiManager mMainGuiManager = null;
        private IReadSetupManager mReadSetupManager = null;
        private String mDevModeKey;
        private Boolean mDevModeDialog;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabelArrival;
        private DateTime LastConnectEvent;
        private ToolStripStatusLabel toolStripStatusLabelCode;
        private ToolStripStatusLabel toolStripStatusLabelTrain;
        private ToolStripStatusLabel toolStripStatusLabelSeparator;
        private ToolStripStatusLabel toolStripStatusLabelBattery;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.ToolStripCogProgressBar toolStripProgressBarBattery;
        private ToolStripStatusLabel toolStripStatusLabelStatus;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.ToolStripCogProgressBar toolStripProgressBarProgress;
        private DateTime LastDisconnectEvent;
        private ToolStripStatusLabel toolStripStatusLabelTestMode;
        private SMcMaster.TabSchemeProvider tabSchemeProvider;
        private Boolean isResultPaneBurstSelected;
        private MyMessageFilter msgFilter;
        #endregion

        #region Transmit Command
        private Cognex.GalnoRia.DataMan.UI.Panes.TransmitCommandDialog transmitCommandDialog;
        #endregion

        #region Image download
        private Boolean progressDialogImagesUploadCanceled;
        private ManagerBase.GetAndSaveSnapshotWorker lastGetAndSaveSnapshotWorker = null;
        private Boolean mErrorArrivedDuringVsBmpDownload;
        #endregion

        #region Show Printable configuration code
        private PrintConfigurationCodeDialog printConfigurationCodeDialog;
        #endregion

        #region License Bit uploader
        private bool doCreateLicenseBits = false;
        private bool doUploadLicenseBits = false;
        private String[] lBitUploadInfoArgumentsArray;
        private int lBitUploadInfoLicenseFileCounter = 0;
        private ManagerBase.LicenseBitUploadWorker lbuw;
        #endregion

        #region Vericode license
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter freezeImageParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter singleStepParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter liveDisplayEnabledParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter triggerModeParameter;
        #endregion

        private int formLocationX;
        private int formLocationY;
        
        private Boolean mSuspend;

        private ManagerBase.SaveConfigWorker saveCfgWrkForSuspendResume;
        private ManagerBase.OpenConfigWorker openCfgWrkForSuspendResume;

        #region Feature key wizard
        private FeatureKeyWizardDialog featKeyWizDlg;
        #endregion

        #region image downloader
        private ManagerBase.ImageUploadWorker lastImagesUploadWorker = null;
        #endregion

        #region code codeId licensing
        private bool codeArrivedForContinuingLoadImages;
        private bool loadImagesRunning;
        
        private bool setVericodeLicenseRunning;
        #endregion


        private ManagerBase.NoAliveTimeoutWorker lastNoAliveTimeoutWorker;

        private bool mLiveModeOn;
        

        #region Get debug log
        private int saveLiveStreamCnt;
        #endregion
        private GetDebugLogDialog getDebugLogDialog;
        

        #region code quality parameters

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter dodUidDMParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter isoDMParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter gs1DMParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter paternMatchDMParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter matchStringValidationDMParameter;
        
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter dodUidDotCodeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter isoDotCodeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter gs1DotCodeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter paternMatchDotCodeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter matchStringValidationDotCodeParameter;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter dodUidQRParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter isoQRParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter gs1QRParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter paternMatchQRParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter matchStringValidationQRParameter;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter dodUid1DParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter iso1DParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter gs11DParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter paternMatch1DParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter matchStringValidation1DParameter;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter codeQualityEnabledParameter;
        #endregion code quality parameters

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.DisplayParameter enabledLicensesParameter;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter learnedSymbologyParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter learnedInfoParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter triggerTypeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter batteryLevelParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter wifiReaderChargingParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter signalStrengthParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter testModeActiveParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter enableInputsParameter;
        private Boolean triggerOn;
        private Boolean in1On;


        private string _previousImageUploadFolder;

        #region Form initialisation

        private WebBrowserHelpManager HelpManager;        // API of help system
        FormMainParameters mFormMainParameters = new FormMainParameters();
        private EventHandler eventHandler;
        private String formStateFilePath;
        private Boolean GeneralToolBarVisibilitySetFromCode = false;
        private Boolean SetupsToolBarVisibilitySetFromCode = false;
        private Boolean panesInitialised = false;
        private Boolean dynamicPanesAdded = false;

        #endregion

        #region Custom menu: non-interactive "Factory Defaults" button operation
        Boolean customDevMenuInitialized = false;

        #endregion

        #region Transmit Command

        Boolean showTransmitCmdDialog = false;

        #endregion

        #region Current Pane and Last Pane
        private IPaneCommon currentPane = null;
        private IPaneCommon lastPane = null;
        #endregion
        #region set current pane
        private bool in_set_current_pane = false;
        #endregion

        #region variables for JavaScript insertion
        private System.Xml.XPath.XPathDocument xmlDoc;
        private System.Xml.XmlDocument xslDoc;
        private string sJavaScript;
        #endregion
        #region Construction termination

        Boolean mInitialized = false;

        #endregion

        #region panes
        private Cognex.GalnoRia.DataMan.UI.Panes.AdvancedPane advancedPane;
        #endregion

        #region apply
        private ManagerBase.ApplyWorker lastApplyWorker;
        #endregion

        #region download config

        private DeviceID lastDeviceId;
        private DataManReadResult lastCodeReadResult;

        #endregion

        #region DevMode
        bool developerMode;
        #endregion

        #region task manager
        bool tasksCurrentlyOpen;
        #endregion

        #region Trigger On/Off Buttons
        private Boolean currentTriggerState;
        #endregion

        #region firmware update
        private ManagerBase.FirmwareUpdateWorker lastFirmwareUpdateWorker;
        private bool firmwareUpdateCompleted = false;


        private bool featurekeyUploadCompleted = false;

        private bool readerInitiatedReboot = false;

        #endregion

        #region freeze image
        private ManagerBase.ParameterValueUpdateWorker lastFreezeImageParamUpdateWorker;
        #endregion

        #region single step
        private ManagerBase.ParameterValueUpdateWorker lastSingleStepParamUpdateWorker;
        #endregion

        #region update image

        private ManagerBase.ImageUploadWorker lastImageUploadWorker;

        #endregion update image

        #region Right Hand Panel Results Visibility
        private Boolean RightHandPanelResultVisibilitySetFromCode = false;
        #endregion

        private Boolean mOnlyEnglish = false;

    }
}
