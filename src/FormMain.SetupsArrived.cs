/*
 * Refreshes the main window after a connected reader's setups have been received. The handler
 * reads many parameters from the main setup by path into form fields. It names the device
 * according to how it is connected, then picks and builds the pane set for the device. It
 * subscribes the form's change handlers and rebuilds the toolbar and menu items for the device's
 * features. It finishes any pending progress dialog and may warn when the setup tool's version is
 * lower than the firmware's. At three points it checks monitor.Cancel, and it stops early when the
 * connection drops, marking the task Cancelled in either case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;

using TD.SandBar;

using SMcMaster;

namespace Cognex.GalnoRia.DataMan.UI
{
    public partial class FormMain : Form, IFileDragDestination
    {
        /// <summary>
        /// Runs with the TaskProgressMonitor of the task that loaded the setups. Each early exit
        /// sets monitor.State to TaskState.Cancelled and returns, leaving the later steps undone.
        /// Most of the work reads mManager.SetupContainer.MainSetup, so that container must be
        /// filled before this is raised. Many steps add an item to a menu only when it is missing
        /// and remove it only when present, so running the handler again after a reconnect does not
        /// create duplicates.
        /// </summary>
        private void mManager_SetupsArrived(SetupEventArgs e, TaskProgressMonitor monitor)
        {
            // A cancel requested before any work leaves the connection pane, the title bar and all
            // parameter fields untouched.
            if (monitor.Cancel)
            {
                monitor.State = TaskState.Cancelled;
                return;
            }
            // Tells the connection pane the setups have arrived, before the device is selected in
            // the GUI manager and the title bar is redrawn from the new state.
            PaneManager.ConnectionPane.SetupsArrived = true;
            mMainGuiManager.SelectDevice(mManager);
            updateTitleBar();

            // Every lookup in this block uses an `as` cast, so a path the device lacks, or a
            // parameter of a different type, leaves the field null. Later steps test each field
            // for null before using it or subscribing to it, which is how devices with fewer
            // features are handled.
            freezeImageParameter = mManager.SetupContainer.MainSetup.ContentDataObject(freezeImageId) as BooleanParameter;
            singleStepParameter = mManager.SetupContainer.MainSetup.ContentDataObject(singleStepId) as BooleanParameter;
            liveDisplayEnabledParameter = mManager.SetupContainer.MainSetup.ContentDataObject(liveDisplayEnabledPathId) as BooleanParameter;
            triggerModeParameter = mManager.SetupContainer.MainSetup.ContentDataObject(triggerModePathId) as EnumerationParameter;
            triggerTypeParameter = mManager.SetupContainer.MainSetup.ContentDataObject(triggerTypePathId) as EnumerationParameter;

            // Five flags for each of four code families (DM, DotCode, QR and 1D) make twenty
            // validation parameters. Further down, each one that exists gets the same change
            // handler.
            dodUidDMParameter = mManager.SetupContainer.MainSetup.ContentDataObject(dodUidDMPathId) as BooleanParameter;
            isoDMParameter = mManager.SetupContainer.MainSetup.ContentDataObject(isoDMPathId) as BooleanParameter;
            gs1DMParameter = mManager.SetupContainer.MainSetup.ContentDataObject(gs1DMPathId) as BooleanParameter;
            paternMatchDMParameter = mManager.SetupContainer.MainSetup.ContentDataObject(patternMatchDMPathId) as BooleanParameter;
            matchStringValidationDMParameter = mManager.SetupContainer.MainSetup.ContentDataObject(matchStringValidationDMPathId) as BooleanParameter;

            dodUidDotCodeParameter = mManager.SetupContainer.MainSetup.ContentDataObject(dodUidDotCodePathId) as BooleanParameter;
            isoDotCodeParameter = mManager.SetupContainer.MainSetup.ContentDataObject(isoDotCodePathId) as BooleanParameter;
            gs1DotCodeParameter = mManager.SetupContainer.MainSetup.ContentDataObject(gs1DotCodePathId) as BooleanParameter;
            paternMatchDotCodeParameter = mManager.SetupContainer.MainSetup.ContentDataObject(patternMatchDotCodePathId) as BooleanParameter;
            matchStringValidationDotCodeParameter = mManager.SetupContainer.MainSetup.ContentDataObject(matchStringValidationDotCodePathId) as BooleanParameter;

            dodUidQRParameter = mManager.SetupContainer.MainSetup.ContentDataObject(dodUidQRPathId) as BooleanParameter;
            isoQRParameter = mManager.SetupContainer.MainSetup.ContentDataObject(isoQRPathId) as BooleanParameter;
            gs1QRParameter = mManager.SetupContainer.MainSetup.ContentDataObject(gs1QRPathId) as BooleanParameter;
            paternMatchQRParameter = mManager.SetupContainer.MainSetup.ContentDataObject(patternMatchQRPathId) as BooleanParameter;
            matchStringValidationQRParameter = mManager.SetupContainer.MainSetup.ContentDataObject(matchStringValidationQRPathId) as BooleanParameter;

            dodUid1DParameter = mManager.SetupContainer.MainSetup.ContentDataObject(dodUid1DPathId) as BooleanParameter;
            iso1DParameter = mManager.SetupContainer.MainSetup.ContentDataObject(iso1DPathId) as BooleanParameter;
            gs11DParameter = mManager.SetupContainer.MainSetup.ContentDataObject(gs11DPathId) as BooleanParameter;
            paternMatch1DParameter = mManager.SetupContainer.MainSetup.ContentDataObject(patternMatch1DPathId) as BooleanParameter;
            matchStringValidation1DParameter = mManager.SetupContainer.MainSetup.ContentDataObject(matchStringValidation1DPathId) as BooleanParameter;

            codeQualityEnabledParameter = mManager.SetupContainer.MainSetup.ContentDataObject(codeQualityEnabledPathId) as BooleanParameter;
            learnedInfoParameter = mManager.SetupContainer.MainSetup.ContentDataObject(learnedInfoPathId) as TextParameter;
            learnedSymbologyParameter = mManager.SetupContainer.MainSetup.ContentDataObject(learnedSymbologyPathId) as EnumerationParameter;
            // A local value, not a field, used only by the two connection branches below. It is a
            // DisplayParameter, unlike the TextParameter read from "/Info/Device name" in the
            // serial branch.
            DisplayParameter deviceNameParam = mManager.SetupContainer.MainSetup.ContentDataObject("/Info/Device") as DisplayParameter;
            batteryLevelParameter = mManager.SetupContainer.MainSetup.ContentDataObject(batteryLevelPathId) as IntegerParameter;
            wifiReaderChargingParameter = mManager.SetupContainer.MainSetup.ContentDataObject(wifiReaderChargingPathId) as BooleanParameter;
            signalStrengthParameter = mManager.SetupContainer.MainSetup.ContentDataObject(signalStrengthPathId) as IntegerParameter;

            // Only the Network and Serial methods have a case. Any other connection method skips
            // device naming and the buffer sizing below.
            switch (mManager.ConnectionParameters.ConnectionMethod)
            {
                case ConnectionMethod.Network:
                    // Network devices are named from their own interface settings only when the
                    // device details ask for it. Otherwise the connection pane keeps whatever it
                    // already shows.
                    if (mManager.DeviceDetails.UseNetworkSettingsForDisplay)
                    {
                        TextParameter ipParam = mManager.SetupContainer.MainSetup.ContentDataObject("/Communication/Interfaces/EN0/IP address") as TextParameter;
                        TextParameter macParam = mManager.SetupContainer.MainSetup.ContentDataObject("/Communication/Interfaces/EN0/MAC address") as TextParameter;
                        IntegerParameter httpPortParm = mManager.SetupContainer.MainSetup.ContentDataObject("/Communication/Protocols/HTTP/Port") as IntegerParameter;
                        IntegerParameter telnetPortParm = mManager.SetupContainer.MainSetup.ContentDataObject("/Communication/Protocols/Telnet/Port") as IntegerParameter;

                        // The IP address and MAC address must both exist. Without either one,
                        // nothing in this branch runs and no error is logged.
                        if (ipParam != null && macParam != null)
                        {
                            try
                            {
                                // IPAddress.Parse throws FormatException for text that is not an
                                // address. That lands in the catch below, so SetDeviceName and the
                                // discovery update are skipped.
                                IPAddress ipAddress = IPAddress.Parse(ipParam.ValueString);

                                String rawMacAddress = macParam.ValueString;
                                // The value is upper-cased before the separator checks and
                                // parsing, so the text shown is always upper case.
                                String displayedMacAddress = rawMacAddress.ToUpper();

                                Match dashMatch = System.Text.RegularExpressions.Regex.Match(displayedMacAddress, "([^\\-]{1,2}\\-){1,}");
                                if (dashMatch.Groups.Count > 1)
                                {
                                    if (dashMatch.Groups[1].Captures.Count != 5)
                                    {
                                        // A FormatException thrown here is caught by the outer
                                        // handler. The handler logs the message at DiagInfo
                                        // verbosity and skips naming the device. It does not fall
                                        // back to PhysicalAddress.None.
                                        throw new FormatException("MAC address has at least one but not five dashes (-).");
                                    }
                                }
                                else
                                {
                                    Match colonMatch = System.Text.RegularExpressions.Regex.Match(displayedMacAddress, "([^\\:]{1,2}\\:){1,}");
                                    if (colonMatch.Groups.Count > 1)
                                    {
                                        if (colonMatch.Groups[1].Captures.Count == 5)
                                        {
                                            displayedMacAddress = System.Text.RegularExpressions.Regex.Replace(displayedMacAddress, ":", "-");
                                        }
                                        else
                                        {
                                            throw new FormatException("MAC address has at least one but not five colons (:).");
                                        }
                                    }
                                }

                                // Once the separator checks pass, any parse failure is absorbed
                                // here. The device is then still named, with PhysicalAddress.None
                                // in place of a MAC.
                                PhysicalAddress macAddress = PhysicalAddress.None;
                                try
                                {
                                    macAddress = PhysicalAddress.Parse(displayedMacAddress);
                                }
                                catch (Exception) { macAddress = PhysicalAddress.None; }

                                // -1 stands for a port that could not be read. It is the value
                                // passed on when the parameter supplying the port is missing.
                                int httpPort = -1;


                                BooleanParameter activeMasterParam = mManager.SetupContainer.MainSetup.ContentDataObject("/Communication/Base station/Assigned") as BooleanParameter;
                                // When the reader is assigned to a base station, the HTTP port
                                // shown is the base station's port, not the reader's own. Like
                                // the other port lookups, a missing base-station port parameter
                                // gives -1.
                                if (activeMasterParam != null && activeMasterParam.Value)
                                {
                                    // The base-station HTTP port is only read when the Assigned
                                    // flag exists and is true. A missing or false flag falls
                                    // through to the reader's own HTTP port.
                                    IntegerParameter bsHttpPort = mManager.SetupContainer.MainSetup.ContentDataObject("/Communication/Base station/Http port") as IntegerParameter;
                                    httpPort = (bsHttpPort != null) ? bsHttpPort.Value : -1;
                                }
                                else
                                {
                                    httpPort = (httpPortParm != null) ? httpPortParm.Value : -1;
                                }

                                // The Telnet port never depends on base-station assignment.
                                int telnetPort = (telnetPortParm != null) ? telnetPortParm.Value : -1;
                            
                                if (deviceNameParam != null)
                                {
                                    // The pane is named from the parsed IP, the device display
                                    // name, the MAC and both ports. The discovery manager is
                                    // updated right after, and only when the name parameter
                                    // exists.
                                    PaneManager.ConnectionPane.SetDeviceName(ipAddress, deviceNameParam.ValueString, macAddress, httpPort, telnetPort);
                                    mMainGuiManager.DiscoveryManager.UpdateConnectedDeviceInfo(mManager);
                                }
                            }
                            catch (FormatException exception)
                            {
                                // Format problems with the IP or MAC only produce a diagnostic log
                                // line. The setups-arrived flow continues normally.
                                Debug.print(this, Debug.Verbosity.DiagInfo, exception.Message);
                            }
                        }
                    }
                    break;
                case ConnectionMethod.Serial:
                    // Starts empty so the checks below can fall back to the serial port name.
                    string name = "";

                    // "/Info/Device name" is a text parameter, separate from the "/Info/Device"
                    // display parameter read earlier.
                    TextParameter deviceNameParameter = mManager.SetupContainer.MainSetup.ContentDataObject("/Info/Device name") as TextParameter;
                    if (deviceNameParameter != null)
                    {
                        TextParameter deviceName = deviceNameParameter as TextParameter;
                        if (deviceName != null)
                        {
                            name = deviceName.ValueString;
                        }
                    }

                    // A missing or blank device name falls back to the port, so the pane always
                    // gets a non-empty label while PortName is set.
                    if (String.IsNullOrEmpty(name))
                    {
                        name = mManager.ConnectionParameters.PortName;
                    }
                    if (deviceNameParam != null)
                    {
                        // Passes the port name, the raw value of the "/Info/Device" parameter and
                        // the name resolved above. The call is skipped when that display parameter
                        // is missing, even if a name was found.
                        PaneManager.ConnectionPane.SetDeviceName(mManager.ConnectionParameters.PortName, deviceNameParam.Value, name);
                    }
                    Size mImageSize = mManager.ImagerSize;
                    // The input buffer is sized as one byte per image pixel plus 16384. For a 1280
                    // x 1024 imager that is 1310720 + 16384 = 1327104 bytes.
                    mManager.GModemInputBufferSize = (mImageSize.Width * mImageSize.Height) + 16384;
                    break;
            }

            // The setup pane is sized to 95% of the main panel after 10 pixels are taken off. A
            // 1010-pixel panel gives (1010 - 10) * .95 = 950.
            if (panes.ContainsKey(UIResources.GetString("SetupPaneName")))
            {
                ((SetupSettingsPane)panes[UIResources.GetString("SetupPaneName")]).Width = (int)((panelMain.Width - 10) * .95);
            }

            // About to show pane tree. Clear anything that may have attached to the pane icons
            while (imageListTreeViewIcons.Images.Count > 1)
            {
                // Each of these four loops removes every image except the one at index 0. Icons
                // added by an earlier connection are dropped before AddSubPaneIcons fills the
                // lists again.
                imageListTreeViewIcons.Images.RemoveAt(1);
            }

            while (imageListTreeViewIconsGr.Images.Count > 1)
            {
                imageListTreeViewIconsGr.Images.RemoveAt(1);
            }

            while (imageListTreeViewIconsGrForProcessMonitor.Images.Count > 1)
            {
                imageListTreeViewIconsGrForProcessMonitor.Images.RemoveAt(1);
            }

            while (imageListTreeViewIconsGrForLiveMode.Images.Count > 1)
            {
                imageListTreeViewIconsGrForLiveMode.Images.RemoveAt(1);
            }

            // Reads the license list used both to choose the pane set and to show the code-quality
            // toolbar.
            enabledLicensesParameter = mManager.SetupContainer.MainSetup.ContentDataObject(enabledLicensesPathId) as DisplayParameter;
            // Matches HHMQA or HHVerification, but not when the token has "(" right before it or
            // ")" right after it. For example, "X,HHMQA" matches, while "(HHMQA)" does not.
            Regex hhQAmopRex = new Regex("(?<!\\()(HHMQA|HHVerification)(?!\\))");

            PaneBase[] paneList;
            // With AllPanes set, every pane is built whatever the device is. Otherwise the
            // branches below are tested in order and the first match wins.
            if (!mMainGuiManager.AllPanes)
            {
                // The process-monitor check comes before every device-ID check, so a
                // process-monitor connection gets that pane set on any device.
                if (mManager.ConnectionParameters.ProcessMonitor)
                {
                    paneList = PaneManager.GetPanesForProcessMonitor(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.DeviceID == DeviceID.DM50_200)
                {
                    paneList = PaneManager.GetPanes(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.DeviceID == DeviceID.DM100)
                {
                    // For this device the license pattern picks between two pane sets. A missing
                    // license parameter means the plain set.
                    if (enabledLicensesParameter != null && hhQAmopRex.IsMatch(enabledLicensesParameter.Value))
                    {
                        paneList = PaneManager.GetPanesForDM100_CQ(mMainGuiManager, mReadSetupManager);
                    }
                    else
                    {
                        paneList = PaneManager.GetPanesForDM100(mMainGuiManager, mReadSetupManager);
                    }
                }
                else if (mManager.DeviceID == DeviceID.DM700)
                {
                    paneList = PaneManager.GetPanesForDM700(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.DeviceID == DeviceID.DM200)
                {
                    paneList = PaneManager.GetPanesForDM200(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.DeviceID == DeviceID.DM300)
                {
                    paneList = PaneManager.GetPanesForDM300(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM500))
                {
                    paneList = PaneManager.GetPanesForDM500(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM530))
                {
                    paneList = PaneManager.GetPanesForDM503(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.DeviceID == DeviceID.TI6437EVM_200)
                {
                    paneList = PaneManager.GetPanesForTI6437EVM(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM8100, DeviceID.DM8120, DeviceID.DM8125))
                {
                    paneList = PaneManager.GetPanesForDM81x0(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM8510, DeviceID.DM8520, DeviceID.DM8520R))
                {
                    paneList = PaneManager.GetPanesForDM85x0(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM8900))
                {
                    paneList = PaneManager.GetPanesForDM9500(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.DeviceID == DeviceID.DM8000_Base)
                {
                    paneList = PaneManager.GetPanesForDM8000Base(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM3000))
                {
                    paneList = PaneManager.GetPanesForDMAE50(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DMAT70))
                {
                    paneList = PaneManager.GetPanesForAT70(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM50Ind_V2))
                {
                    paneList = PaneManager.GetPanesForDM50(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM60Ind_V2))
                {
                    paneList = PaneManager.GetPanesForDM60(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM860,
                                                  DeviceID.DM861,
                                                  DeviceID.DM861R,
                                                  DeviceID.DM8001))
                {
                    paneList = PaneManager.GetPanesForDM8050(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM8102,
                                                  DeviceID.DM8102v2,
                                                  DeviceID.DM8102v3,
                                                  DeviceID.DM8031))
                {
                    paneList = PaneManager.GetPanesForDM8020(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.DeviceID == DeviceID.DM8050_BT_Base)
                {
                    paneList = PaneManager.GetPanesForDM8000BaseBT(mMainGuiManager, mReadSetupManager);
                }
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM8400,
                                                  DeviceID.DM8401,
                                                  DeviceID.DM8300,
                                                  DeviceID.DM8402))
                {
                    paneList = PaneManager.GetPanesForDM8600(mMainGuiManager, mReadSetupManager);
                }
                else if (enabledLicensesParameter != null && hhQAmopRex.IsMatch(enabledLicensesParameter.Value))
                {
                    paneList = PaneManager.GetPanesForDM75x0_CQ(mMainGuiManager, mReadSetupManager);
                }
                else
                {
                    paneList = PaneManager.GetPanes(mMainGuiManager, mReadSetupManager);
                }
            }
            else
            {
                paneList = PaneManager.GetPanesAll(mMainGuiManager, mReadSetupManager);
            }

            // Second cancel point. The pane list has been chosen but not added, so a cancel here
            // leaves the previous panels in place.
            if (monitor.Cancel)
            {
                monitor.State = TaskState.Cancelled;
                return;
            }

            // TableViewResources gets the manager, a resource-string lookup and an enumeration
            // initializer before the panels are added and initialized. Whatever those calls create
            // through it therefore sees the current settings.
            TableViewResources.SetManager(mManager);
            TableViewResources.SetStringResourceGetter(delegate(string key)
            {
                return UIResources.GetString(key);
            });
            TableViewResources.SetInitEnumerationDelegate(delegate(EnumerationParameter parameter)
            {
                PaneUtils.InitEnumeration(parameter);
            });

            // Adds the chosen panes and then initializes them. InitDynamicPanels expects the add
            // to have already happened.
            AddDynamicPanels(paneList);
            InitDynamicPanels();

            // Panel building can take long enough for the link to drop. A null or disconnected
            // manager ends the handler as cancelled, before preferences, toolbars and handlers are
            // touched.
            if (mManager == null || !mManager.Connected)
            {
                monitor.State = TaskState.Cancelled;
                return;
            }
            LoadStoredPreferencesSetting();

            // The In1 toolbar button is shown or hidden on every arrival, so switching to a device
            // without the feature hides it again.
            if (mManager.DeviceDetails.Supports(ApplicationFeature.In1))
            {
                SetIn1ToolbarButtonVisibility(true);
            }
            else
            {
                SetIn1ToolbarButtonVisibility(false);
            }

            // The general and setups toolbar menu items become visible. Each toolbar's own
            // visibility then follows the check mark already on its menu item, so the user's
            // choice is kept.
            SetTuneToolbarButtonVisibility(true);
            this.menuButtonItemViewGeneralToolBar.Visible = true;
            SetGeneralToolBarVisibility(this.menuButtonItemViewGeneralToolBar.Checked);
            this.menuButtonItemViewSetupsToolBar.Visible = true;
            SetSetupsToolBarVisibility(this.menuButtonItemViewSetupsToolBar.Checked);

            // The tree views are built after the panes were added and initialized, and sub-pane
            // icons are added after the image lists were cleared above.
            InitTreeViews(mMainGuiManager.AllPanes);
            AddSubPaneIcons();

            // Set language - since we restart the reader and reload all of the panes, we also need to repopulate the values of the languages
            SetLanguage();

            // The table view and read-setups panes are left out here and handled separately just
            // below. Inactive panes are skipped. A failure in one pane's SetLanguage is logged
            // with the exception text and does not stop the remaining panes.
            foreach (PaneBase pane in paneList)
            {
                if (!(pane is TableViewPane) && !(pane is ReadSetupsPane) && pane.Active)
                {
                    try
                    {
                        pane.SetLanguage();
                    }
                    catch (Exception exception)
                    {
                        Debug.print(pane, Debug.Verbosity.Info, String.Format("*** Error: SetLanguage function of pane failed:\r\n{0}", exception.ToString()));
                    }
                }
            }

            // These two panes get SetLanguage whenever they exist, whether active or not, and
            // without the per-pane exception guard used in the loop.
            if (PaneManager.TableViewPane != null)
            {
                PaneManager.TableViewPane.SetLanguage();
            }

            if (PaneManager.ReadSetupsPane != null)
            {
                PaneManager.ReadSetupsPane.SetLanguage();
            }

            // The flag is only raised when the device ID differs from the previous arrival's.
            // lastDeviceId is updated after the comparison, so a reconnect to the same device
            // leaves the flag as it was.
            if (mManager.DeviceID != lastDeviceId)
            {
                openupdatefirmwaredialogonlyoncestartingwithcorrectfirmwarefolder = true;
            }

            lastDeviceId = mManager.DeviceID;

            // The code-quality toolbar is made visible when the license pattern matches. Nothing
            // here hides it when the pattern does not match.
            if (enabledLicensesParameter != null && hhQAmopRex.IsMatch(enabledLicensesParameter.Value))
            {
                toolBarCodeQuality.Visible = true;
            }
            
            ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).Visible = false;

            //Set the dock style of the secret tab AFTER we set it to invisible so that it doesn't cover everything up it's kind of a hack - too bad.
            ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).Dock = ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).RecommendedDockStyle;

            ((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]).ProgressChanged += new ProgressReportHandler(pane_ProgressChanged);
            // The hidden advanced pane is added to the main panel only once. Later arrivals find
            // it already among the controls.
            if (!panelMain.Controls.Contains((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]))
            {
                panelMain.Controls.Add((AdvancedPane)viewModes[UIResources.GetString("MenuButtonItemViewSecret")]);
            }
            // The results pane is pointed at the current manager on every arrival.
            raResultsPane.Manager = mManager;
            if (panes.ContainsKey(UIResources.GetString("SetupPaneName")))
            {
                ((SetupSettingsPane)panes[UIResources.GetString("SetupPaneName")]).ResetTabControlIndex();
            }

            // Make sure the Process Monitor items are black until we enter process monitor mode
            this.ChangeTreeNodeColor(Color.Black);

            // Subscribes to freeze-image changes and sets the Disable Grabber menu check from the
            // current value.
            if (freezeImageParameter != null)
            {
                freezeImageParameter.ValueChanged += new ParameterValueChangedHandler(freezeImageParameter_ValueChanged);
                this.menuButtonItemDisableGrabber.Checked = freezeImageParameter.Value;
            }

            if (singleStepParameter != null)
            {
                singleStepParameter.ValueChanged += new ParameterValueChangedHandler(singleStepParameter_ValueChanged);
            }

            // Besides subscribing, HandleLiveMode is applied at once with the current value, so
            // the GUI matches the device before any change event arrives.
            if (liveDisplayEnabledParameter != null)
            {
                liveDisplayEnabledParameter.ValueChanged += new ParameterValueChangedHandler(liveDisplayEnabledParameter_ValueChanged);
                HandleLiveMode(liveDisplayEnabledParameter.Value);
            }

            // When the trigger-mode parameter exists, the In1 toolbar button's enabled state is
            // set to true after subscribing.
            if (triggerModeParameter != null)
            {
                triggerModeParameter.ValueChanged += new ParameterValueChangedHandler(triggerModeParameter_ValueChanged);
                SetIn1ToolbarButtonEnabledState(true);
            }

            if (triggerTypeParameter != null)
            {
                triggerTypeParameter.ValueChanged += new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
            }

            if (codeQualityEnabledParameter != null)
            {
                // Code-quality mode is tracked in mContentParameters as well as subscribed to. The
                // toolbar check and its on/off icon are set from the current value before the
                // handler is attached, so the first change event starts from a matching GUI.
                mContentParameters.Add(codeQualityEnabledParameter);
                bool state = codeQualityEnabledParameter.Value;
                this.buttonItemCodeQuality.Checked = state;
                if (state)
                {
                    this.buttonItemCodeQuality.Icon = this.buttonItemCodeQualityOn.Icon;
                    if (state)
                    {
                        // When code quality is on at connect time, tree nodes are drawn gray.
                        ChangeTreeNodeColorForCodeQualityMode(System.Drawing.Color.Gray);
                    }
                    else
                    {
                        ChangeTreeNodeColorForCodeQualityMode(System.Drawing.Color.Black);
                    }

                }
                else
                {
                    this.buttonItemCodeQuality.Icon = this.buttonItemCodeQualityOff.Icon;
                }
                codeQualityEnabledParameter.ValueChanged += new ParameterValueChangedHandler(codeQualityEnabledParameter_ValueChanged);
            }
            // Subscribes the form to trained-state changes on the manager.
            mManager.TrainedStateChanged += new TrainedStateChangedEventHandler(mManager_TrainedStateChanged);

            // All twenty validation flags share dataValidationParameter_ValueChanged. Flags the
            // device lacks are skipped one by one, so any subset of them works.
            if (dodUid1DParameter != null) { dodUid1DParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (dodUidDMParameter != null) { dodUidDMParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (dodUidDotCodeParameter != null) { dodUidDotCodeParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (dodUidQRParameter != null) { dodUidQRParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }

            if (iso1DParameter != null) { iso1DParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (isoDMParameter != null) { isoDMParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (isoDotCodeParameter != null) { isoDotCodeParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (isoQRParameter != null) { isoQRParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }

            if (gs11DParameter != null) { gs11DParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (gs1DMParameter != null) { gs1DMParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (gs1DotCodeParameter != null) { gs1DotCodeParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (gs1QRParameter != null) { gs1QRParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }

            if (paternMatch1DParameter != null) { paternMatch1DParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (paternMatchDMParameter != null) { paternMatchDMParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (paternMatchDotCodeParameter != null) { paternMatchDotCodeParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (paternMatchQRParameter != null) { paternMatchQRParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }

            if (matchStringValidation1DParameter != null) { matchStringValidation1DParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (matchStringValidationDMParameter != null) { matchStringValidationDMParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (matchStringValidationDotCodeParameter != null) { matchStringValidationDotCodeParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }
            if (matchStringValidationQRParameter != null) { matchStringValidationQRParameter.ValueChanged += new ParameterValueChangedHandler(dataValidationParameter_ValueChanged); }

            // Sets the learn-code status after the validation handlers are attached.
            SetLearnCodeStatus();

            // The battery bar takes its range from the parameter. Its critical threshold is a
            // quarter of the maximum, truncated. With Max 100, CriticalValue is 25.
            if (batteryLevelParameter != null)
            {
                toolStripProgressBarBattery.Minimum = batteryLevelParameter.Min;
                toolStripProgressBarBattery.Maximum = batteryLevelParameter.Max;
                toolStripProgressBarBattery.CriticalValue = (int)(batteryLevelParameter.Max * 0.25);
                toolStripProgressBarBattery.Value = batteryLevelParameter.Value;

                batteryLevelParameter.ValueChanged += new ParameterValueChangedHandler(batteryLevelParameter_ValueChanged);
            }

            if (signalStrengthParameter != null)
            {
                // Same scheme for signal strength, but with integer division. Max 100 gives 25 and
                // Max 99 gives 24.
                toolStripProgressBarProgress.Minimum = signalStrengthParameter.Min;
                toolStripProgressBarProgress.Maximum = signalStrengthParameter.Max;
                toolStripProgressBarProgress.Value = signalStrengthParameter.Value;
                toolStripProgressBarProgress.CriticalValue = (int)(signalStrengthParameter.Max / 4);

                // If the device is disconnecting or disconnected the Signal Strength parameter will be set to 0 - we don't want to display a
                // signal strength of zero, as the reader will usually have just disconnected.
                if (signalStrengthParameter.Value == 0)
                {
                    ShowSignalStrengthLabel(false);
                }
                else
                {
                    ShowSignalStrengthLabel(true);
                }

                signalStrengthParameter.ValueChanged += new ParameterValueChangedHandler(signalStrengthParameter_ValueChanged);

                // A one-second timer is started, but only for devices that have a signal-strength
                // parameter.
                this.timerUpdateSignalStrength.Interval = 1000;
                this.timerUpdateSignalStrength.Tick += new System.EventHandler(this.timerUpdateSignalStrength_Tick);
                this.timerUpdateSignalStrength.Start();
            }
            else
            {
                // Devices without signal strength never show the label.
                ShowSignalStrengthLabel(false);
            }

            if (wifiReaderChargingParameter != null)
            {
                // The charging flag drives the Marquee property. While charging, the critical fore
                // color is LimeGreen, otherwise Red.
                toolStripProgressBarBattery.Marquee = wifiReaderChargingParameter.Value;

                // NOTE: We display battery strength on the progress bar in two ways - as a level, and in colors. On the IOTBOX
                //       if it's charging we want to display the battery status in green. To accomplish this, we'll use the Marquee
                //       parameter to change the color of the progress bar into the critical color when the IOT box is charging.
                toolStripProgressBarBattery.ForeColorCritical = toolStripProgressBarBattery.Marquee ? Color.LimeGreen : Color.Red;

                wifiReaderChargingParameter.ValueChanged += new ParameterValueChangedHandler(wifiReaderChargingParameter_ValueChanged);
            }

            // Test mode is optional. Without the parameter, the button is hidden and the GUI shows
            // test mode off. With it, the button shows the device's state, the parameter is
            // tracked in mContentParameters, the In1 button is enabled and changes are followed.
            testModeActiveParameter = mManager.SetupContainer.MainSetup.ContentDataObject(testModeActivePathId) as BooleanParameter;
            if (testModeActiveParameter == null)
            {
                this.buttonItemTestMode.Visible = false;
                SetTestModeStatusOnGui(false);
            }
            else
            {
                this.buttonItemTestMode.Visible = true;
                SetTestModeStatusOnGuiFromParam();
                mContentParameters.Add(testModeActiveParameter);
                SetIn1ToolbarButtonEnabledState(true);
                testModeActiveParameter.ValueChanged += new ParameterValueChangedHandler(testModeActiveParameter_ValueChanged);
            }

            // The inputs-enabled flag is tracked and subscribed to only when the device has it.
            enableInputsParameter = mManager.SetupContainer.MainSetup.ContentDataObject(enableInputsPathId) as BooleanParameter;
            if (enableInputsParameter != null)
            {
                mContentParameters.Add(enableInputsParameter);
                enableInputsParameter.ValueChanged += new ParameterValueChangedHandler(enableInputsParameter_ValueChanged);
            }

            // Clears the manager's unsaved-change flag after all the reads and GUI syncing above,
            // so none of that counts as a user edit.
            mManager.AnyParameterChanges = false;

            this.menuButtonItemFirmwareUpdate.Enabled = true;

            // The Vericode license menu is only shown for the three listed device IDs when the
            // Vericode feature key is present. Nothing here hides it otherwise.
            if (mManager.IsDeviceIDOneOf(DeviceID.DM100, DeviceID.DM700, DeviceID.DM200) &&
                mManager.HasFeatureKeys(FeatureKey.Vericode))
            {
                this.menuButtonItemVericodeLicense.Visible = true;
                this.menuButtonItemVericodeLicense.Enabled = true;
            }

            // These chained assignments give each of the seven menu items the value true. They
            // only run while the secret view button is visible.
            if (this.buttonItemViewSecret.Visible)
            {
                this.menuButtonItemTriggerOn.Enabled =
                this.menuButtonItemTriggerOff.Enabled =
                this.menuButtonItemGetAll.Enabled =
                this.menuButtonItemLoadImage.Enabled =
                this.menuButtonItemGetAndSaveImage.Enabled =
                this.menuButtonItemGetDebugLog.Enabled =
                this.menuButtonItemFeatureKeyWizard.Enabled = true;
            }

            // The trigger, tune and test-mode buttons follow the device details. The code-quality
            // button is disabled here whatever the mode is.
            this.buttonItemTrigger.Enabled = mManager.DeviceDetails.IsActiveImager;
            this.buttonItemTune.Enabled = mManager.DeviceDetails.IsTuningSupported;
            this.buttonItemTestMode.Enabled = mManager.DeviceDetails.Supports(ApplicationFeature.TestMode);
            this.buttonItemCodeQuality.Enabled = false;

            this.menuButtonItemOpenConfig.Enabled =
            this.menuButtonItemSaveConfig.Enabled =
            this.menuButtonItemBackupDevice.Enabled =
            this.menuButtonItemExportParameters.Enabled =
            this.menuButtonItemRestoreDevice.Enabled =
            this.menuButtonItemApply.Enabled = true;

            // Save Burst Images is placed right after Save Image only when the trigger type offers
            // "Burst (external)", that item is marked to be shown and the Burst feature key is
            // present. In every other case it is removed if present.
            if (triggerTypeParameter != null && triggerTypeParameter.Items.Contains("Burst (external)") && triggerTypeParameter.Item2Show["Burst (external)"] && mManager.HasFeatureKeys(FeatureKey.Burst))
            {
                if (!this.menuBarItemFile.Items.Contains(this.menuButtonItemSaveBurstImages))
                {
                    int index = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemSaveImage);
                    this.menuBarItemFile.Items.Insert(index + 1, this.menuButtonItemSaveBurstImages);
                }
            }
            else if (this.menuBarItemFile.Items.Contains(this.menuButtonItemSaveBurstImages))
            {
                this.menuBarItemFile.Items.Remove(this.menuButtonItemSaveBurstImages);
            }

            // For the InSight_iv2 mount type, Load Image goes directly before Save Image and
            // starts the menu group in its place. For other mount types, removing it gives the
            // group start back to Save Image.
            if (mManager.DeviceDetails.MountType == DataManDeviceDetails.DeviceMountType.InSight_iv2)
            {
                if (!this.menuBarItemFile.Items.Contains(this.menuButtonItemFileLoadImage))
                {
                    int loadImageIndex = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemSaveImage);
                    this.menuBarItemFile.Items.Insert(loadImageIndex, this.menuButtonItemFileLoadImage);
                    this.menuButtonItemSaveImage.BeginGroup = false;
                    this.menuButtonItemFileLoadImage.BeginGroup = true;
                }
            }
            else
            {
                if (this.menuBarItemFile.Items.Contains(this.menuButtonItemFileLoadImage))
                {
                    this.menuBarItemFile.Items.Remove(this.menuButtonItemFileLoadImage);
                    this.menuButtonItemSaveImage.BeginGroup = true;
                }
            }

            if (mManager.DeviceDetails.MountType == DataManDeviceDetails.DeviceMountType.InSight_iv2)
            {
                // insert onto File menu
                this.menuButtonItemTrainImage.Visible = true;
                // Train Image goes after Save Burst Images when that item exists, and otherwise
                // after Save Image. The burst item was placed above, which is why that block has
                // to run before this one.
                if (!this.menuBarItemFile.Items.Contains(this.menuButtonItemTrainImage))
                {
                    int index = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemSaveBurstImages);
                    if (index == -1)
                    {
                        index = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemSaveImage);
                    }
                    this.menuBarItemFile.Items.Insert(index + 1, this.menuButtonItemTrainImage);
                }
            }
            else
            {
                if (this.menuBarItemFile.Items.Contains(this.menuButtonItemTrainImage))
                {
                    this.menuBarItemFile.Items.Remove(this.menuButtonItemTrainImage);
                }
            }

            // Both script items appear only when the device has a code-parsing type. Open Script
            // goes after the last of Train Image, Save Burst Images and Save Image found, and Save
            // Script goes right after Open Script.
            if (mManager.SetupContainer.MainSetup.ContentDataObject("/Decoder/Code parsing/Parsing type") != null)
            {
                if (!this.menuBarItemFile.Items.Contains(this.menuButtonItemOpenScript))
                {
                    int index = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemTrainImage);
                    if (index == -1)
                    {
                        index = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemSaveBurstImages);
                    }
                    if (index == -1)
                    {
                        index = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemSaveImage);
                    }
                    // IndexOf gives -1 for a missing item, so if none of the three were present
                    // the insert would land at position 0.
                    this.menuBarItemFile.Items.Insert(index + 1, this.menuButtonItemOpenScript);
                }

                if (!this.menuBarItemFile.Items.Contains(this.menuButtonItemSaveScript))
                {
                    int index = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemOpenScript);
                    this.menuBarItemFile.Items.Insert(index + 1, this.menuButtonItemSaveScript);
                }
            }
            else
            {
                if (this.menuBarItemFile.Items.Contains(this.menuButtonItemOpenScript))
                {
                    this.menuBarItemFile.Items.Remove(this.menuButtonItemOpenScript);
                }

                if (this.menuBarItemFile.Items.Contains(this.menuButtonItemSaveScript))
                {
                    this.menuBarItemFile.Items.Remove(this.menuButtonItemSaveScript);
                }
            }

            // License upload is removed and disabled for devices without that feature. Otherwise
            // it is inserted just before Firmware Update if missing.
            if (!mManager.DeviceDetails.Supports(ApplicationFeature.LicensieFileUpload))
            {
                if (this.menuBarItemSystem.Items.Contains(this.menuButtonItemUploadLicenseFile))
                {
                    this.menuBarItemSystem.Items.Remove(this.menuButtonItemUploadLicenseFile);
                }
                this.menuButtonItemUploadLicenseFile.Enabled = false;
            }
            else
            {
                if (!this.menuBarItemSystem.Items.Contains(this.menuButtonItemUploadLicenseFile))
                {
                    int index = this.menuBarItemSystem.Items.IndexOf(this.menuButtonItemFirmwareUpdate);
                    this.menuBarItemSystem.Items.Insert(index, this.menuButtonItemUploadLicenseFile);
                }
                this.menuButtonItemUploadLicenseFile.Enabled = true;
            }

            // The results menu item exists only for active imagers, inserted before the General
            // Toolbar item. Its checked state is then restored from preferences.
            if (!mManager.DeviceDetails.IsActiveImager)
            {
                if (this.menuBarItemView.Items.Contains(this.menuButtonItemRAResults))
                {
                    this.menuBarItemView.Items.Remove(this.menuButtonItemRAResults);
                }
                this.menuButtonItemRAResults.Enabled = false;
            }
            else
            {
                if (!this.menuBarItemView.Items.Contains(this.menuButtonItemRAResults))
                {
                    int index = this.menuBarItemView.Items.IndexOf(this.menuButtonItemViewGeneralToolBar);
                    this.menuBarItemView.Items.Insert(index, this.menuButtonItemRAResults);
                }
                this.menuButtonItemRAResults.Enabled = true;
            }
            SetDetailsResultsChecked(preferencesSettings.DetailedResultsPaneChecked, false);

            // The image window item is also for active imagers only, inserted before System Info.
            // It is enabled only when the connection pane exists and is not in direct
            // process-monitor mode.
            if (!mManager.DeviceDetails.IsActiveImager)
            {
                if (this.menuBarItemView.Items.Contains(this.menuButtonItemImageWindow))
                {
                    this.menuBarItemView.Items.Remove(this.menuButtonItemImageWindow);
                }
                this.menuButtonItemImageWindow.Enabled = false;
            }
            else
            {
                if (!this.menuBarItemView.Items.Contains(this.menuButtonItemImageWindow))
                {
                    int index = this.menuBarItemView.Items.IndexOf(this.menuButtonItemSystemInfo);
                    this.menuBarItemView.Items.Insert(index, this.menuButtonItemImageWindow);
                }
                this.menuButtonItemImageWindow.Enabled = (PaneManager.ConnectionPane != null ? !PaneManager.ConnectionPane.DirectProcessMonitor : false);
            }

            // The tasks panel is collapsed for devices that are not active imagers and for
            // process-monitor connections.
            if (!mManager.DeviceDetails.IsActiveImager || (mManager.ConnectionParameters.ProcessMonitor))
            {
                splitContainerTasks.Panel1Collapsed = true;
            }
            else
            {
                splitContainerTasks.Panel1Collapsed = false;
            }

            this.menuButtonItemDefaultAll.Enabled = true;
            this.menuButtonItemNoAliveTimeout.Enabled =
            this.menuButtonItemDisableGrabber.Enabled = true;
            // System Info is disabled on process-monitor connections.
            this.menuButtonItemSystemInfo.Enabled = !mManager.ConnectionParameters.ProcessMonitor;
            this.menuButtonItemSaveDeviceInfo.Enabled = true;

            SetLoadImageMenuItem();

            // Set only after all the GUI work above, so code checking mInitialized does not see a
            // half-built form.
            mInitialized = true;

            if (developerMode)
            {
                InitPaneAccessMethod();
            }

            // The right-hand result panel is shown when the current state produces detailed
            // results.
            RightHandPanelResultVisible = DoesCurrentStateCreateDetailedResults();

            PublicDeviceInfoCollection infocollection;
            // Collects the public device information once. The version, epilogue and feature-key
            // steps below all read from this collection.
            PublicDeviceInfoCollection.GetInfo(mManager, developerMode, out infocollection);

            // The "development" check ignores case here. The similar check at the version warning
            // below matches case.
            bool versionStringHasDevelopmentMonkey = (infocollection[PublicDeviceInfoItem.FirmwareVersion] != null && infocollection[PublicDeviceInfoItem.FirmwareVersion].ToLowerInvariant().Contains("development"));

            PaneManager.ConnectionPane.FirmwareVersion = new DeviceVersion(infocollection[PublicDeviceInfoItem.FirmwareVersion]);
            PaneManager.ConnectionPane.StartupVersion = new DeviceVersion(infocollection[PublicDeviceInfoItem.StartupVersion]);

            // The device-log menu items are shown and enabled when the firmware is 4.4 or later,
            // or when the firmware version string contains "development".
            this.menuButtonItemShowDeviceLog.Visible = this.menuButtonItemDeleteDeviceLog.Visible = this.menuButtonItemShowDeviceLog.Enabled = this.menuButtonItemDeleteDeviceLog.Enabled = (PaneManager.ConnectionPane.FirmwareVersion >= new DeviceVersion("4.4") ? true : versionStringHasDevelopmentMonkey);


            // The progress dialog is only finished here when it is still open. It uses the reboot
            // reason recorded before the restart.
            if (progressDialog.Visible)
            {
                if (ManagerBase.LastRebootReason == ManagerBase.RebootReason.FirmwareUpgrade)
                {
                    progressDialog.SetButtonState(true, UIResources.GetString("ProgressBarCancelButtonOkText"));

                    string comPort = PaneManager.ConnectionPane.SelectedDeviceName();
                    // The COM-port warning needs both the old and new names to be non-empty and
                    // different, and the selected connection node to be a COM port.
                    if (comPort != comPortPriorToFirmwareUpdate && comPort != "" && comPortPriorToFirmwareUpdate != "" && PaneManager.ConnectionPane.IsSelectedNodeComPort())
                    {
                        string warning = string.Format(UIResources.GetString("lblWarningCOMPortChanged"), comPortPriorToFirmwareUpdate, comPort);
                        progressDialog.SetWarningState(true, warning);
                    }

                    mMainGuiManager.ShowMessageBoxesEnabled = true;
                    // Each epilogue entry pairs an info item with a resource key. Items with an
                    // empty or missing value add no line, so the dialog lists only what the device
                    // reported.
                    foreach (KeyValuePair<PublicDeviceInfoItem, string> kvp in FirmwareUpdateEpilogItems)
                    {
                        PublicDeviceInfoItem item = kvp.Key;
                        string value = infocollection[item];
                        if (!String.IsNullOrEmpty(value))
                        {
                            string keystring = kvp.Value;
                            progressDialog.AddMessage(UIResources.GetString(keystring) + " " + value);
                        }
                    }

                    progressDialog.SetProgressState(0, 100, 100);
                    progressDialog.AddMessage(Environment.NewLine + UIResources.GetString("ProgressDialogFinishedMessage"));
                }
                else if (ManagerBase.LastRebootReason == ManagerBase.RebootReason.LicenseUpgrade)
                {
                    // When license bits are being uploaded, the dialog is closed without the
                    // summary. Otherwise it gets an OK button and a list of feature keys.
                    if (doUploadLicenseBits)
                    {
                        progressDialog.ForceClose();
                    }
                    else
                    {
                        progressDialog.SetButtonState(true, UIResources.GetString("ProgressBarCancelButtonOkText"));
                        mMainGuiManager.ShowMessageBoxesEnabled = true;

                        string displayString = "";
                        if (enabledLicensesParameter != null)
                        {
                            displayString += UIResources.GetString("ProgressDialogNewFeatureKey") + " ";
                            // The comma-separated FeatureKeys text is split. Empty entries are
                            // skipped.
                            string[] features = infocollection[PublicDeviceInfoItem.FeatureKeys].Split(new char[] { ',' });

                            Regex regex = new Regex("[A-Za-z0-9]*");

                            int commaCount = 0;
                            if (features.Length > 0)
                            {
                                foreach (string s in features)
                                {
                                    if (s != null && !s.Equals(""))
                                    {
                                        // Joining every match of the letter-and-digit pattern
                                        // keeps only ASCII letters and digits. For example,
                                        // "Foo-Bar 2" becomes "FooBar2", which is then used as a
                                        // resource key.
                                        MatchCollection myMatchCollectionNeu = regex.Matches(s);
                                        string matchStr = "";
                                        for (int i = 0; i < myMatchCollectionNeu.Count; i++)
                                        {
                                            matchStr += myMatchCollectionNeu[i].Value;
                                        }

                                        string displayName = UIResources.GetString(matchStr);
                                        // When the resource lookup gives null, the raw entry from
                                        // the device is shown instead.
                                        if (displayName == null)
                                        {
                                            displayName = s;
                                        }
                                        // The post-increment leaves the first shown feature
                                        // without a prefix, and each later one gets ", " in front.
                                        // Two keys give "A, B".
                                        if (commaCount++ != 0)
                                        {
                                            displayName = ", " + displayName;
                                        }
                                        displayString += displayName;
                                    }
                                }
                            }
                        }

                        progressDialog.AddMessage(displayString);
                        progressDialog.AddMessage(Environment.NewLine + UIResources.GetString("ProgressDialogFinishedFeatureKeys"));
                    }
                }
            }


            // The two print-code menu items share one enabled state. When enabled, the device
            // backup code goes before Export Parameters and the configuration code before Restore
            // Device, and each is added only if missing.
            bool printCodeMenusEnabled = GetPrintCodeMenusEnabled();
            menuButtonItemPrintConfigurationCode.Enabled = printCodeMenusEnabled;
            menuButtonItemPrintDeviceBackupCode.Enabled = printCodeMenusEnabled;

            if (printCodeMenusEnabled)
            {
                if (!this.menuBarItemFile.Items.Contains(this.menuButtonItemPrintDeviceBackupCode))
                {
                    int srcIndex = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemExportParameters);
                    this.menuBarItemFile.Items.Insert(srcIndex, this.menuButtonItemPrintDeviceBackupCode);
                }
                if (!this.menuBarItemFile.Items.Contains(this.menuButtonItemPrintConfigurationCode))
                {
                    int srcIndex = this.menuBarItemFile.Items.IndexOf(this.menuButtonItemRestoreDevice);
                    this.menuBarItemFile.Items.Insert(srcIndex, this.menuButtonItemPrintConfigurationCode);
                }
            }
            else
            {
                if (this.menuBarItemFile.Items.Contains(this.menuButtonItemPrintDeviceBackupCode))
                {
                    this.menuBarItemFile.Items.Remove(this.menuButtonItemPrintDeviceBackupCode);
                }
                if (this.menuBarItemFile.Items.Contains(this.menuButtonItemPrintConfigurationCode))
                {
                    this.menuBarItemFile.Items.Remove(this.menuButtonItemPrintConfigurationCode);
                }
            }

            // The reboot reason and the reader-initiated flag are reset only after the
            // progress-dialog branch has read them, so a later arrival without a reboot does not
            // repeat the epilogue.
            ManagerBase.LastRebootReason = ManagerBase.RebootReason.Unknown;
            readerInitiatedReboot = false;
            mReadSetupManager.RefreshSetupSelectorGui();

            //if we're on for updates, switch the helppane to contents of updates
            if (this.currentPane.TitleText.Equals(UIResources.GetString("ConnectionPaneName")))
            {
                string tabName = TabNameFromTabPage(this.currentPane.CurrentTabPage);
                this.UpdateHelpPanel(this.currentPane.Name, this.currentPane.TitleText, tabName, true);
            }

            // Dependent parameter subscriptions are made after all the direct subscriptions above.
            SubscribeDependentParams();

            // Third cancel point. Menus and handlers are already in place, but the license-bit
            // timer, the current pane and the buffered results are skipped.
            if (monitor.Cancel)
            {
                monitor.State = TaskState.Cancelled;
                return;
            }

            if (doCreateLicenseBits)
            {
                timerLicenseBitUpload.Start();
            }

            // Process-monitor connections open the process monitor pane. Other connections open
            // the quick setup pane when it exists. The boolean passed differs between the two
            // calls.
            if (mManager.ConnectionParameters.ProcessMonitor)
            {
                SetCurrentPane(PaneManager.ProcessMonitorPane, true);
            }
            else
            {
                if (PaneManager.QuickSetupPane != null)
                {
                    SetCurrentPane(PaneManager.QuickSetupPane, false);
                }
            }

            // An active process monitor pane is told whether this connection is a process-monitor
            // one.
            if (PaneManager.ProcessMonitorPane != null && PaneManager.ProcessMonitorPane.Active)
            {
                PaneManager.ProcessMonitorPane.SetProcessMonitorState(mManager.ConnectionParameters.ProcessMonitor);
            }

            //set the setupgui table view to reflect results in buffer
            mManager.DisplayBufferedReadResults();

            /*****************WARN USER ABOUT OLDER SETUP TOOL ****************/
            if (preferencesSettings.DisplaySetupToolOlderThanFirmware)
            {
                DeviceVersion setupToolVersion;
                bool isdevelopment = versionString.Contains("Development");
                bool isDevice5XAndFDevelopment = infocollection[PublicDeviceInfoItem.FirmwareVersion] != null && infocollection[PublicDeviceInfoItem.FirmwareVersion].Contains("Development");
                // Removing every character that is not a digit, '.' or '|' turns a string like
                // "5.2.0 Development" into "5.2.0" before it is parsed.
                if (isdevelopment)//this is a 5.X Development release version Setup Tool
                {
                    string withoutDevelopment = Regex.Replace(versionString, @"[^\d|.]", "");
                    setupToolVersion = new DeviceVersion(withoutDevelopment);
                }
                else
                {
                    setupToolVersion = new DeviceVersion(versionString);
                }


                DeviceVersion deviceFirmwareVersion;
                if (isDevice5XAndFDevelopment)
                {
                    // For development firmware, the base firmware version is compared instead of
                    // the full version string.
                    deviceFirmwareVersion = new DeviceVersion(infocollection[PublicDeviceInfoItem.FirmwareBaseVersion]);//get the base version of the firmware (this release version of the Setup Tool will use the base version)
                }
                else
                {
                    deviceFirmwareVersion = PaneManager.ConnectionPane.FirmwareVersion;
                }

                // When either version parses to 0.0.0, both are replaced. The setup tool's version
                // is built from its executable's last-write time: the year without its first two
                // digits, then month and day with no padding.
                if (setupToolVersion == new DeviceVersion("0.0.0") || deviceFirmwareVersion == new DeviceVersion("0.0.0"))
                {//if this is an unreleased version of the Setup Tool, convert the build date of the Setup Tool to a version string to use for comparison
                    FileInfo fileInfoSetupTool = new FileInfo(Application.ExecutablePath);
                    DateTime SetupToolDateTime = fileInfoSetupTool.LastWriteTime;
                    setupToolVersion = new DeviceVersion((SetupToolDateTime.Year.ToString()).Substring(2) + "." + SetupToolDateTime.Month.ToString() + "." + SetupToolDateTime.Day.ToString());

                    string fw = infocollection[PublicDeviceInfoItem.FirmwareVersion];
                    // The first run of three slash-separated numbers in the firmware string
                    // becomes a dotted version. "14/3/7" becomes "14.3.7".
                    Regex regex = new Regex(@"\d+/\d+\/\d+");
                    Match matches = regex.Match(fw);
                    if (matches.Groups.Count > 0)
                    {
                        deviceFirmwareVersion = new DeviceVersion(matches.Value.Replace("/", "."));
                    }
                    else
                    {
                        deviceFirmwareVersion = new DeviceVersion("0.0.0");
                    }
                }

                // The warning is only shown when the setup tool's version compares lower than the
                // device firmware's. Equal versions give no message.
                if (setupToolVersion < deviceFirmwareVersion)
                {
                    string message = string.Format(UIResources.GetString("mbSetupToolOlder"), setupToolVersion.ToString(), deviceFirmwareVersion.ToString());
                    bool dontShow = false;
                    Cognex.GalnoRia.DataMan.UI.MessageBoxEx.Show(this, message, UIResources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning, out dontShow);

                    preferencesSettings.DisplaySetupToolOlderThanFirmware = !dontShow;

                    //save
                    SavePreferencesSetting();
                }
            }

            // The form's tab order is set across first, at the end, after all the panes and
            // controls above have been added.
            TabOrderManager.TabScheme t = TabOrderManager.TabScheme.AcrossFirst;

            TabOrderManager tom = new TabOrderManager(this);
            tom.SetTabOrder(t);
        }

    }
}
