/*
 * Runs a tuning pane: it binds tuner and camera parameters to checkboxes, a combo or text box and
 * a light control, starts and cancels tuning through manager workers, and shows the results in an
 * image viewer, a history chart and a grid of best results. The Manager setter drives the
 * lifecycle: a non-null manager with a setup container runs Init, which looks up parameters and
 * subscribes to them and to manager events, and setting null runs UnInit, which removes those
 * subscriptions. Tuning code reads flow into the nested TuneDisplay, which holds state, top
 * samples and history; the pane then refreshes the status label, progress, grid and chart from it.
 * Clicking a grid row writes that sample's lighting, exposure, gain and focus back to the device.
 * TuneDisplay is the shared state that grid and chart code lock on, and Reset or Init replace it
 * with a new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    #region TuningPane
    public partial class TuningPane : PaneBase, IDeveloperMode, ISnapshotViewer
    {

        // ParameterPathIds
        private string tunerTrainCodePathId = @"/Tuner/Train Code";
        /// <summary>
        /// Init resolves each of these path ids with mManager.CurrentParameter; a null result hides
        /// the bound control and leaves the matching field null, so every later use checks for null
        /// first.
        /// </summary>
        private string tunerTuneLightBanksPathId = @"/Tuner/Tune Light Banks";
        private string tunerAdjustFocusPathId = @"/Tuner/Adjust Focus";
        private string maxExposurePathId = @"/Camera/Upper exposure limit";
        private string maxExposurePathId_us = @"/Camera/Upper exposure limit [us]";
        private string liveDisplayEnabledPathId = @"/Communication/Interfaces/Input/Live image display";
        private string focusFeedbackPathId = @"/Decoder/Focus feedback";
        private string exposurePathId_us = @"/Camera/Exposure [us]";
        private string gainPathId = @"/Camera/Gain";
        private string maxBrightnessPathId = @"/Tuner/Parameters/Brightness max";
        private string weightTimePathId = @"/Tuner/Metrics/Time weight";
        private string weightUECPathId = @"/Tuner/Metrics/UEC weight";
        private string weightContrastPathId = @"/Tuner/Metrics/Contrast weight";
        private string weightBrightnessPathId = @"/Tuner/Metrics/Brightness weight";
        private string sweepRangeLowPathId = @"/Camera/Liquid Lens/Sweep/Range Low";
        private string sweepRangeHighPathId = @"/Camera/Liquid Lens/Sweep/Range High";
        /// <summary>
        /// Only this parameter's ValueString is used, passed as the illuminator color to
        /// lightControl.Initialize; an empty string is passed when the parameter is missing.
        /// </summary>
        private string illuminationColorPathId = @"/Info/Hardware/Attiny (Illumination)";
        private string internalIntensityPathId = @"/Camera/Intensity";
        //lighting segments path ids
        //indexes: 0 source: 0 = inner, 1 = outer
        //         1 direction: 0 = south, 1 = west, 2 = north, 3 = east
        private string[,] segmentedLightPathId = new string[2, 4]{{@"/Camera/Brightfield Inside South",
                                                                        @"/Camera/Brightfield Inside West",
                                                                        @"/Camera/Brightfield Inside North",
                                                                        @"/Camera/Brightfield Inside East"},
                                                                       {@"/Camera/Brightfield Outside South",
                                                                        @"/Camera/Brightfield Outside West",
                                                                        @"/Camera/Brightfield Outside North",
                                                                        @"/Camera/Brightfield Outside East"}};
        // glyph images
        private Bitmap[,] segmentedLightGlyph = new Bitmap[2, 4];
        /// <summary>
        /// Base glyph drawn first for every light cell; UpdateTopResultsLightingGlyph copies it and
        /// paints the lit segments from segmentedLightGlyph over the copy, both arrays being
        /// indexed [source, direction] like segmentedLightPathId.
        /// </summary>
        private Bitmap segmentedLightGlyphTemplate;

        /// <summary>
        /// DoesParamMatchCurrentBestThreeSelection reads this parameter only to recognise its path
        /// id, so a change to it is treated as tuned and as matching the selection.
        /// </summary>
        private string autoRegulationPathId = @"/Camera/Auto regulation";

        // General Variables
        private ManagerBase mManager;

        /// <summary>
        /// Static, so every TuningPane instance shares and advances one position in the colors list
        /// below; buttonShowColors_Click wraps it back to 0 after the last entry.
        /// </summary>
        private static int colorIndex = 0;
        private static readonly string[] colors = new string[]{ "0x06 (red)",
                                                    "0x06 (blue)",
                                                    "0x06 (green)",
                                                    "0x06 (warm white)",
                                                    "0x06 (cool white)",
                                                    "0x06 (UV)",
                                                    "0x06 (IR)",
                                                    "0x06 (unknown)"};

        // Snapshot Variables
        private Snapshot latestSnapshot;
        /// <summary>
        /// Set by UpdateViewerImage even while the pane is hidden, so TuningPane_VisibleChanged can
        /// show the stored snapshot once the pane becomes visible; only Reset clears it.
        /// </summary>
        private bool latestSnapshotChanged = false;

        // Tuning Variables
        private TuneDisplay tuneDisp;
        /// <summary>
        /// Set by AddSecret and RemoveSecret, which also toggle the color button and label together
        /// with it.
        /// </summary>
        private bool developerMode = false;

        // Trigger Variables
        private bool currentTriggerState = false;
        /// <summary>
        /// Tracks whether the trigger button is held with the mouse, unlike currentTriggerState,
        /// which records the last state actually sent; MouseLeave only releases the trigger when
        /// this is set.
        /// </summary>
        private bool triggerOn = false;

        // Responsive GUI Variables
        private int originalDistanceLightControlFromBottom;
        /// <summary>
        /// Kept between calls so TuningStart and TuningCancel start no second transmission while
        /// one is still working; a finished worker is dropped and rebuilt on the next request.
        /// </summary>
        private ManagerBase.TransmitTuningStartWorker transmitTuningStartWorker = null;
        private ManagerBase.TransmitTuningStartWorker transmitTuningCancelWorker = null;

        // Parameter update workers and their locks
        private ManagerBase.ParameterValueUpdateWorkerM expGainFocusUpdateWorker;
        /// <summary>
        /// Created lazily from the first parameter collection and then reused by every later update
        /// call.
        /// </summary>
        private ManagerBase.ParameterValueUpdateWorkerM illuminationUpdateWorker;
        /// <summary>
        /// Three separate locks, so exposure/gain/focus updates, full illumination updates and
        /// single-segment changes each run one at a time without blocking the other two kinds.
        /// </summary>
        private object expGainFocusUpdateLock = new object();
        private object illuminationUpdateLock = new object();
        private object illuminationUpdateOneLock = new object();

        // Light Control Resources
        DeviceUtils.LightControlResourceParameters _lightControlResources;
        /// <summary>
        /// Filled in Init from the light control resources; Init, UnInit and
        /// paramToSubscribe_ValueChanged all walk this list to reach the light BooleanParameters by
        /// name.
        /// </summary>
        List<String> _lightControlParameterNames;

        // Parameter objects supporting PaneBase enabled/disabled for genicam
        BooleanParameter tunerTrainCodeParameter;
        /// <summary>
        /// Those of these that exist are added to mContentParameters in Init, which is how the base
        /// class tracks them and how Active finds a parameter under /Tuner/.
        /// </summary>
        BooleanParameter tunerTuneLightBanksParameter;
        BooleanParameter tunerAdjustFocusParameter;
        EnumerationParameter maxExposureParameter;
        IntegerParameter maxExposureParameter_us;
        BooleanParameter liveDisplayEnabledParameter;
        // Parameter objects necessary to change
        BooleanParameter focusFeedbackParameter;
        /// <summary>
        /// These three are compared with a selected top result in
        /// DoesParamMatchCurrentBestThreeSelection and written by UpdateExpGainFocus when a row is
        /// clicked.
        /// </summary>
        IntegerParameter exposureParameter_us;
        IntegerParameter gainParameter;
        // Parameter objects needed for score weighting
        IntegerParameter maxBrightnessParameter;
        /// <summary>
        /// Copied into TuneDisplay in Init and kept in sync by their ValueChanged handlers; the
        /// chart uses the weights for its threshold line and maxBrightness to scale X.
        /// </summary>
        IntegerParameter weightTimeParameter;
        IntegerParameter weightUECParameter;
        IntegerParameter weightContrastParameter;
        IntegerParameter weightBrightnessParameter;
        // Parameter objects needed for focus distance information
        IntegerParameter sweepRangeLowParameter;
        /// <summary>
        /// Only the high end of the sweep range receives the focus value in UpdateExpGainFocus;
        /// both ends count as tuned in DoesParamMatchCurrentBestThreeSelection.
        /// </summary>
        IntegerParameter sweepRangeHighParameter;
        // Parameter objects needed for light control illuminator color display
        DisplayParameter illuminationColorParameter;
        // Parameter object needed for light control intensity
        IntegerParameter internalIntensityParameter;
        // Parameter object needed for auto/manual mode
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter autoRegulationParameter;

        /// <summary>
        /// Disposes the block.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            // The base Dispose runs in the finally block, so it still runs if releasing the
            // components or removing the handlers throws.
            try
            {
                if (disposing)
                {
                    if (components != null) { components.Dispose(); }

                    // Removing a newly built delegate works because delegate equality compares
                    // target and method, so this removes the handler the designer attached.
                    dataGridViewBestThree.CellClick -= new DataGridViewCellEventHandler(dataGridViewBestThree_CellClick);
                    dataGridViewBestThree.Resize -= new EventHandler(dataGridViewBestThree_Resize);
                }
            }
            finally { base.Dispose(disposing); }
        }

        //***********************************************************************
        /// <summary>
        /// initializes the window
        /// </summary>
        /// <param name="mainGuiManager"></param>
        public TuningPane(IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            //***************************************
            // required for Windows Form Designer support
            //
            InitializeComponent();

            // Remembers the light control's distance from the bottom of the parameter group (450 -
            // 303 = 147 with the designer layout) so splitContainerBestThreeBottom_Layout can keep
            // that gap when the group resizes.
            originalDistanceLightControlFromBottom = groupBoxTuneParams.Bottom - lightControl.Top;
            // Keeps the top area tall enough for the status label plus the light control and a 10
            // pixel margin; with the designer values that is 199 + 98 + 10 = 307 pixels.
            splitContainerBestThreeBottom.Panel1MinSize = labelStatusInfo.Bottom + lightControl.Height + 10;

            // Set name in manager
            this.Text = this.TitleText = UIResources.GetString("TuningPaneName");
            // Name takes the English pane name while Text and TitleText take the localized one, so
            // Name stays the same in every language.
            this.Name = UIResources.GetString("TuningPaneNameEnglish");

            // The trigger icon is added first and the monitor icon second, which is why the
            // trigger button uses index 0 and the live display checkbox index 1.
            Icon icon = ImageListUtils.IconFromResource("Cognex.GalnoRia.DataMan.UI.Images.Icons.taskbar.trigger.ico");
            ImageListUtils.AddIconImageToImageList(imageListButtons, icon);
            buttonTrigger.ImageIndex = 0;
            icon = ImageListUtils.IconFromResource("Cognex.GalnoRia.DataMan.UI.Images.Icons.taskbar.Monitor.ico");
            ImageListUtils.AddIconImageToImageList(imageListButtons, icon);
            checkBoxLiveDisplay.ImageIndex = 1;

            // The template holds the base glyph; the eight overlays below fill segmentedLightGlyph
            // at [source, direction], with source 0 inner and 1 outer, and the direction indexes
            // following the south, west, north, east order of segmentedLightPathId.
            segmentedLightGlyphTemplate = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntoff.png", true);
            segmentedLightGlyph[0, 2] = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntin1.png", true);
            segmentedLightGlyph[0, 3] = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntin2.png", true);
            segmentedLightGlyph[0, 0] = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntin3.png", true);
            segmentedLightGlyph[0, 1] = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntin4.png", true);
            segmentedLightGlyph[1, 2] = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntout1.png", true);
            segmentedLightGlyph[1, 3] = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntout2.png", true);
            segmentedLightGlyph[1, 0] = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntout3.png", true);
            segmentedLightGlyph[1, 1] = ImageListUtils.ImageFromResourceBitmap("Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.ltsgmntout4.png", true);
        }

        /// <summary>
        /// Maps a status text from the device to a localized string by using only its letters and
        /// digits as the resource key, falling back to the original text when no resource exists.
        /// For example, "Low contrast!" gives the key "Lowcontrast"; null and the empty string are
        /// returned unchanged.
        /// </summary>
        private static string GetUIResourcesString(string fromFirmware)
        {
            // The pattern can also match empty runs, but concatenating the matches still yields
            // just the ASCII letters and digits in order.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"[A-Za-z0-9]*");

            if ((fromFirmware == null) || fromFirmware.Equals(""))
            {
                return fromFirmware;
            }
            else
            {
                System.Text.RegularExpressions.MatchCollection matches = r.Matches(fromFirmware);

                string key = "";
                for (int i = 0; i < matches.Count; i++)
                {
                    key += matches[i].Value;
                }

                // A missing key gives null here, which the next check replaces with the raw device
                // text, so the label never goes empty because a translation is missing.
                string uiString = UIResources.GetString(key);

                if (uiString == null)
                {
                    uiString = fromFirmware;
                }

                return uiString;
            }
        }

        //***********************************************************************
        /// <summary>
        /// Updates all of the displayed text to the current language
        /// </summary>
        public override void SetLanguage()
        {
            // Set the name of the pane
            this.Text = this.TitleText = UIResources.GetString("TuningPaneName");

            // Set the resource strings of the ui
            groupBoxTuneParams.Text = UIResources.GetString("gbTune");
            checkBoxTrainCode.Text = UIResources.GetString("cbTuneCode");
            checkBoxTuneLightBanks.Text = UIResources.GetString("cbTuneLightBanks");
            checkBoxOptimizeFocus.Text = UIResources.GetString("cbTuneFocus");

            // The label takes the enumeration wording when the combo is in use and the microsecond
            // wording when only the integer parameter exists; with neither, the label text is left
            // as it was.
            if (maxExposureParameter != null)
            {
                labelMaxExposure.Text = UIResources.GetString("lblMaxExposure");
                PaneUtils.InitEnumerationCombo(comboBoxMaxExposure, maxExposureParameter);
            }
            else
            {
                if (maxExposureParameter_us != null)
                {
                    labelMaxExposure.Text = UIResources.GetString("lblMaxExposure_us");
                }
            }

            // The tune button doubles as the cancel button, so its caption follows
            // mManager.TuningActive, as in UpdateUIForTuningState.
            buttonTune.Text = mManager.TuningActive ? UIResources.GetString("Cancel") : UIResources.GetString("btnTune");
            groupBoxImage.Text = UIResources.GetString("gbImageDisplay");
            buttonTrigger.Text = UIResources.GetString("tbTrigger");
            checkBoxLiveDisplay.Text = UIResources.GetString("cbLiveDisplayEnabled");
            groupBoxBestThree.Text = UIResources.GetString("gbBestResults");


            //**** update labelStatusInfo
            UpdateStatusMessage();

            //**** update dataGridViewBestThree ****
            // preserve selection
            TuneState lastTuneState = tuneDisp.State;
            // The row selection is captured before the grid is refilled and put back at the end of
            // the method, so a language change keeps the selected top result.
            int lastDataGridViewIndex = dataGridViewBestThree.SelectedRows.Count > 0 ? dataGridViewBestThree.SelectedRows[0].Index : -1;
            // UpdateTopResults only fills rows in the Finished state, so the state is set to
            // Finished for the call and restored after, to rebuild the status texts in the new
            // language whatever the real state is.
            tuneDisp.State = TuneState.Finished; // need to force an update of the results
            UpdateTopResults();
            tuneDisp.State = lastTuneState; // put back last state.
            dataGridViewBestThree.Columns["colResultNumber"].HeaderText = "";
            dataGridViewBestThree.Columns["colResult"].HeaderText = UIResources.GetString("lblResult");
            dataGridViewBestThree.Columns["colImage"].HeaderText = UIResources.GetString("colImage");
            // The light header is only set when lighting tuning is supported, because Init removes
            // that column otherwise and the indexer would find no column.
            if (mManager.DeviceDetails.IsLightingTuningSupported)
                dataGridViewBestThree.Columns["colLight"].HeaderText = UIResources.GetString("colLight");
            dataGridViewBestThree.Columns["colExposure"].HeaderText = UIResources.GetString("lblExposure_us");
            dataGridViewBestThree.Columns["colGain"].HeaderText = UIResources.GetString("lblGain");
            dataGridViewBestThree.Columns["colFocus"].HeaderText = UIResources.GetString("lblFocusNoUnits");
            dataGridViewBestThree.Columns["colDecodeTime"].HeaderText = UIResources.GetString("DecodeTime");
            dataGridViewBestThree.Columns["colStatus"].HeaderText = UIResources.GetString("GBStatus");

            // automatic adjust header sizes
            if (dataGridViewBestThree.Width > 0)
            {
                // Header wrapping and width measurement are handled differently for ja, ko and zh-CHS.
                string cultureCode = this._MainGuiManager.CurrentResourceBase.Substring(this._MainGuiManager.CurrentResourceBase.IndexOf('_') + 1);
                // The culture code is the part of CurrentResourceBase after the first underscore,
                // e.g. "xx_ja" gives "ja"; with no underscore IndexOf returns -1, so the whole
                // string is used.
                bool fCultureComplex = (cultureCode == "ja" || cultureCode == "ko" || cultureCode == "zh-CHS");
                // Headers wrap only for other cultures; for ja, ko and zh-CHS wrapping is turned
                // off and the loop below measures the whole header text instead of its two halves.
                dataGridViewBestThree.ColumnHeadersDefaultCellStyle.WrapMode = (fCultureComplex ? DataGridViewTriState.False : DataGridViewTriState.True);

                using (Graphics g = this.dataGridViewBestThree.CreateGraphics())
                {
                    foreach (DataGridViewColumn column in dataGridViewBestThree.Columns)
                    {
                        int nWordWrapPos;
                        String curColFirstWord = column.HeaderText;
                        String curColRemainderWord = column.HeaderText;

                        // Firstly look for a space and check firstword and remainderword
                        nWordWrapPos = curColFirstWord.LastIndexOf(' ');
                        // Splits the header at its last space, or failing that just after its last
                        // hyphen; e.g. "exposure (us)" splits at index 8 into "exposure" and "
                        // (us)".
                        if (nWordWrapPos == -1)
                        {
                            //if not found space then look for a '-'
                            nWordWrapPos = curColFirstWord.LastIndexOf('-');
                            if (nWordWrapPos != -1)
                            {
                                //if '-' is found then add a space
                                curColFirstWord = curColFirstWord.Insert(++nWordWrapPos, " ");
                                // The space inserted after the hyphen is written back into the
                                // header, so the hyphenated header can also wrap there, e.g. "a-b"
                                // becomes "a- b".
                                column.HeaderText = curColRemainderWord = curColFirstWord;
                            }
                        }

                        // For languages ja, ko, zh-CHS the whole header text is measured.
                        if (!fCultureComplex && nWordWrapPos != -1)
                        {
                            // Only the longer of the two parts has to fit, because the header
                            // wraps at this position; for the three complex cultures, or with no
                            // split point, both strings hold the whole header.
                            curColFirstWord = column.HeaderText.Substring(0, nWordWrapPos);
                            curColRemainderWord = column.HeaderText.Substring(nWordWrapPos);

                        }
                        SizeF textSize1 = g.MeasureString(curColFirstWord, dataGridViewBestThree.Font);
                        int measuredSize1 = (int)Math.Ceiling(textSize1.Width);
                        int measuredSize2 = (int)Math.Ceiling(g.MeasureString(curColRemainderWord, dataGridViewBestThree.Font).Width);
                        // Width is the wider part plus 10 pixels of padding, but never less than
                        // the column's minimum width; e.g. parts of 48 and 30 pixels with a
                        // minimum of 15 give 58.
                        column.Width = Math.Max(column.MinimumWidth, Math.Max(measuredSize1, measuredSize2) + 10);

                        // Raises the minimum to 50 after the width is set, so the measured width
                        // above still used the designer minimum on this pass.
                        if (column.MinimumWidth < 50)
                            column.MinimumWidth = 50;
                    }
                }
            }

            // Sorting is turned off for every column so the rows stay in the order
            // UpdateTopResults writes them, which matches the index into TuneDisplay.TopSamples
            // used on selection.
            foreach (DataGridViewColumn colIter in dataGridViewBestThree.Columns)
            {
                colIter.SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            // update context menu strip
            this.allOnToolStripMenuItem.Text = UIResources.GetString("btnAllOn");
            this.allOffToolStripMenuItem.Text = UIResources.GetString("btnAllOff");
            this.northsouthToolStripMenuItem.Text = UIResources.GetString("BtnNS");
            this.eastwestToolStripMenuItem.Text = UIResources.GetString("btnEW");

            // restore selection
            if ((lastDataGridViewIndex > -1) && (lastDataGridViewIndex < dataGridViewBestThree.Rows.Count))
                dataGridViewBestThree.Rows[lastDataGridViewIndex].Selected = true;

            // set language for Viewer
            viewer.SetLanguage();


        }

        /// <summary>
        /// Gets/sets the Manager
        /// </summary>
        public override ManagerBase Manager
        {
            // Setting a non-null manager calls Init only when its SetupContainer exists; setting
            // null calls UnInit and clears the field, but only if a manager was set.
            get { return mManager; }
            set
            {
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        this.Init();
                    }
                }
                else
                {
                    if (mManager != null)
                    {
                        this.UnInit();
                        mManager = null;
                    }
                }
            }
        }

        /// <summary>
        /// Property indicating if pane is active
        /// </summary>
        /// <remarks>
        /// This is typically used to determine whether there are enough contentparameters
        /// to make the pane useful or just believable.
        /// </remarks>
        #region Active
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("True if any one ContentParameter is non-null.")]
        public override bool Active
        {
            get
            {
                if (mManager == null)
                    return false;

                // Active is true only with a manager, device tuning support and at least one
                // tracked content parameter whose path starts with /Tuner/; Init adds those only
                // when the device has them.
                if ((mManager != null) && mManager.DeviceDetails.IsTuningSupported)
                {
                    foreach (ContentParameter contentParameter in mContentParameters)
                    {
                        if ((contentParameter != null) && contentParameter.ParameterPathIdentifier.StartsWith(@"/Tuner/"))
                        {
                            return true;
                        }

                    }
                }

                return false;
            }
            set
            {
                // The setter only forwards to the base class; the getter above computes the value
                // on every read and never reads what was set.
                base.Active = value;
            }
        }
        #endregion

        /// <summary>
        /// Tell MainGuiManager how I want to be docked.
        /// </summary>
        #region RecommendedDockStyle
        [Category("Layout")]
        [Description("This is the dockstyle that the dialog was designed to have")]
        [Browsable(true)]
        public override DockStyle RecommendedDockStyle
        {
            get { return DockStyle.Fill; }
        }
        #endregion

        /// <summary>
        /// Tells the GuiManager that the live display is supported
        /// </summary>
        #region SupportsLiveDisplay
        [Description("This indicates if the pane supports live display")]
        public override bool SupportsLiveDisplay
        {
            get { return true; }
        }
        #endregion

        //**************************************************************************
        public bool DeveloperMode
        {
            get
            {
                return this.developerMode;
            }
            set
            {
                this.developerMode = value;
            }
        }

        //***********************************************************************
        /// <summary>
        /// Handles developer mode additions
        /// </summary>
        public void AddSecret()
        {
            this.DeveloperMode = true;
            // Both developer controls are shown or hidden together with the mode flag.
            this.buttonShowColors.Visible = this.labelColor.Visible = this.DeveloperMode;
            if (this.mManager != null)
            {
                // Passing the manager as the sender makes buttonShowColors_Click show the current
                // color without advancing the shared color index, which it only does for real
                // button clicks.
                this.buttonShowColors_Click(this.mManager, new EventArgs());
            }
        }

        //***********************************************************************
        /// <summary>
        /// Handles developer mode subtractions
        /// </summary>
        public void RemoveSecret()
        {
            this.DeveloperMode = false;
            this.buttonShowColors.Visible = this.labelColor.Visible = this.DeveloperMode;
            // Clears the chart bitmap that ShowColors drew the palette on.
            this.tuneDisp.HideColors();
        }

        //***********************************************************************
        /// <summary>
        /// This function takes care of activation of the object.
        /// It sets the contentParameters and hooks all the property handles
        /// as well as initializes all the controls.  
        /// </summary>
        #region Init & related functions
        public void Init()
        {

            // init the viewer
            viewer.Manager = mManager;
            // Each Init starts from a fresh TuneDisplay with the default weights, before the
            // weight parameters below overwrite them.
            this.tuneDisp = new TuneDisplay();
            // **** create and init all ContentParameters ****
            this.mContentParameters.Clear();
            // Table view nodes and content parameters are rebuilt from scratch, so calling Init
            // again for a new manager does not keep entries from the last one.
            this.ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 0));

            // The cast is direct, so a parameter of another type at this path would throw here; a
            // missing parameter returns null and only hides the checkbox.
            this.tunerTrainCodeParameter = (BooleanParameter)mManager.CurrentParameter(tunerTrainCodePathId);
            if (tunerTrainCodeParameter == null)
            {
                this.checkBoxTrainCode.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(tunerTrainCodeParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxTrainCode, tunerTrainCodeParameter));
                this.checkBoxTrainCode.Visible = true;
                this.checkBoxTrainCode.Checked = tunerTrainCodeParameter.Value;
                // The handler is attached after the checkbox is set, so that initial assignment
                // triggers the checkbox handler, which writes the same value back to the
                // parameter.
                this.tunerTrainCodeParameter.ValueChanged += this.tunerTrainCodeParameter_ValueChanged;
            }

            this.tunerTuneLightBanksParameter = (BooleanParameter)mManager.CurrentParameter(tunerTuneLightBanksPathId);
            if (this.tunerTuneLightBanksParameter == null)
            {
                this.checkBoxTuneLightBanks.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(tunerTuneLightBanksParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxTuneLightBanks, tunerTuneLightBanksParameter));
                this.checkBoxTuneLightBanks.Visible = true;
                this.checkBoxTuneLightBanks.Checked = tunerTuneLightBanksParameter.Value;
                this.tunerTuneLightBanksParameter.ValueChanged += this.tunerTuneLightBanksParameter_ValueChanged;
            }

            this.tunerAdjustFocusParameter = (BooleanParameter)mManager.CurrentParameter(tunerAdjustFocusPathId);
            if (this.tunerAdjustFocusParameter == null)
            {
                this.checkBoxOptimizeFocus.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(tunerAdjustFocusParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxOptimizeFocus, tunerAdjustFocusParameter));
                this.checkBoxOptimizeFocus.Visible = true;
                this.checkBoxOptimizeFocus.Checked = tunerAdjustFocusParameter.Value;
                this.tunerAdjustFocusParameter.ValueChanged += this.tunerAdjustFocusParameter_ValueChanged;
            }

            // The max-exposure label is shown if either the enumeration or the microsecond
            // parameter exists; the combo and the text box occupy the same spot in the designer
            // layout.
            bool labelMaxExposureVisible = false;
            this.maxExposureParameter = (EnumerationParameter)mManager.CurrentParameter(maxExposurePathId);
            if (this.maxExposureParameter == null)
            {
                this.comboBoxMaxExposure.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(maxExposureParameter);
                this.comboBoxMaxExposure.Visible = true;
                labelMaxExposureVisible = true;
                PaneUtils.InitEnumerationCombo(comboBoxMaxExposure, maxExposureParameter);
                this.maxExposureParameter.ValueChanged += this.maxExposureParameter_ValueChanged;
            }

            this.maxExposureParameter_us = (IntegerParameter)mManager.CurrentParameter(maxExposurePathId_us);
            if (this.maxExposureParameter_us == null)
            {
                this.textBoxMaxExposure.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(maxExposureParameter_us);
                this.textBoxMaxExposure.Visible = true;
                labelMaxExposureVisible = true;
                this.textBoxMaxExposure.Text = maxExposureParameter_us.ValueString;
                this.maxExposureParameter_us.ValueChanged += this.maxExposureParameter_us_ValueChanged;
            }
            // Set once after both lookups, so it stays visible if only one of the two max-exposure
            // parameters exists.
            this.labelMaxExposure.Visible = labelMaxExposureVisible;

            this.liveDisplayEnabledParameter = (BooleanParameter)mManager.CurrentParameter(liveDisplayEnabledPathId);
            if (this.liveDisplayEnabledParameter == null)
            {
                this.checkBoxLiveDisplay.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(liveDisplayEnabledParameter);
                this.checkBoxLiveDisplay.Visible = true;
                this.checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;
                this.liveDisplayEnabledParameter.ValueChanged += liveDisplayEnabledParameter_ValueChanged;
            }



            // These parameters get no control or subscription; they are only read, compared or
            // written by the live display, match-checking and row-click code.
            focusFeedbackParameter = (BooleanParameter)mManager.CurrentParameter(focusFeedbackPathId);
            exposureParameter_us = (IntegerParameter)mManager.CurrentParameter(exposurePathId_us);
            gainParameter = (IntegerParameter)mManager.CurrentParameter(gainPathId);

            sweepRangeLowParameter = (IntegerParameter)mManager.CurrentParameter(sweepRangeLowPathId);
            sweepRangeHighParameter = (IntegerParameter)mManager.CurrentParameter(sweepRangeHighPathId);

            // Each weight is copied into the new TuneDisplay and then tracked by its handler; if a
            // parameter is missing, the TuneDisplay default stays (e.g. 47 for max brightness, 100
            // for the time weight).
            maxBrightnessParameter = (IntegerParameter)mManager.CurrentParameter(maxBrightnessPathId);
            if (maxBrightnessParameter != null)
            {
                this.tuneDisp.MaxBrightness = maxBrightnessParameter.Value;
                maxBrightnessParameter.ValueChanged += maxBrightnessParameter_ValueChanged;
            }

            weightTimeParameter = (IntegerParameter)mManager.CurrentParameter(weightTimePathId);
            if (weightTimeParameter != null)
            {
                this.tuneDisp.WeightTime = weightTimeParameter.Value;
                weightTimeParameter.ValueChanged += weightTimeParameter_ValueChanged;
            }

            weightUECParameter = (IntegerParameter)mManager.CurrentParameter(weightUECPathId);
            if (weightUECParameter != null)
            {
                this.tuneDisp.WeightUEC = weightUECParameter.Value;
                weightUECParameter.ValueChanged += weightUECParameter_ValueChanged;
            }

            weightContrastParameter = (IntegerParameter)mManager.CurrentParameter(weightContrastPathId);
            if (weightContrastParameter != null)
            {
                this.tuneDisp.WeightContrast = weightContrastParameter.Value;
                weightContrastParameter.ValueChanged += weightContrastParameter_ValueChanged;
            }

            weightBrightnessParameter = (IntegerParameter)mManager.CurrentParameter(weightBrightnessPathId);
            if (weightBrightnessParameter != null)
            {
                this.tuneDisp.WeightBrightness = weightBrightnessParameter.Value;
                weightBrightnessParameter.ValueChanged += weightBrightnessParameter_ValueChanged;
            }

            this.illuminationColorParameter = this.mManager.CurrentParameter(illuminationColorPathId) as DisplayParameter;
            this.internalIntensityParameter = this.mManager.CurrentParameter(internalIntensityPathId) as IntegerParameter;
            // The light resources decide which light parameters exist for this device; passing
            // null to GetLightParameterNames and GetLightParameterStates is used for the full set
            // here.
            _lightControlResources = global::Cognex.GalnoRia.DataMan.UIBase.DeviceUtils.InitializeLightControl(mManager);
            _lightControlParameterNames = _lightControlResources.GetLightParameterNames(null);
            // The light control is shown only if there is at least one light parameter and each
            // one is a BooleanParameter; the first non-boolean stops the loop and hides the
            // control.
            bool showLightControl = (_lightControlParameterNames.Count > 0);
            foreach (String param_name in _lightControlParameterNames)
            {
                BooleanParameter param_iter = _lightControlResources.LightParameters[param_name] as BooleanParameter;
                if (param_iter == null)
                {
                    // The parameters added before the break stay subscribed and tracked even
                    // though the control is hidden.
                    showLightControl = false;
                    break;
                }

                mContentParameters.Add(param_iter);
                param_iter.ValueChanged += this.light_param_ValueChanged;
            }


            // **** initialize controls ****

            if (showLightControl)
            {
                this.lightControl.Visible = true;
                this.lightControl.ContextMenuStrip = this.contextMenuStrip;
                // Manual switching is turned off, so the control's states come from device
                // parameters through UpdateLightStates and the context menu rather than direct
                // clicks.
                this.lightControl.ManualLightSwitchingEnabled = false;

                // Without an intensity parameter the control gets a fixed intensity of 1 in the
                // range 0 to 1; when the parameter exists, its handler also keeps the control in
                // step afterwards.
                double curIntensity = 1;
                double minIntensity = 0;
                double maxIntensity = 1;
                if (this.internalIntensityParameter != null)
                {
                    curIntensity = this.internalIntensityParameter.Value;
                    minIntensity = this.internalIntensityParameter.Min;
                    maxIntensity = this.internalIntensityParameter.Max;
                    this.internalIntensityParameter.ValueChanged += this.internalIntensityParameter_ValueChanged;
                }
                this.lightControl.Initialize(
                    _lightControlResources.BaseImagePath,
                    null,
                    _lightControlResources.ImageResourcePaths,
                    this.illuminationColorParameter != null ? this.illuminationColorParameter.ValueString : "",
                    curIntensity,
                    minIntensity,
                    maxIntensity);

                // Sets the initial lit segments from the current parameter values; later changes
                // arrive one at a time through light_param_ValueChanged.
                Dictionary<String, bool> lightStates = _lightControlResources.GetLightParameterStates(null);
                this.lightControl.UpdateLightStates(lightStates);
            }
            else
            {
                this.lightControl.Visible = false;
            }

            this.autoRegulationParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)mManager.CurrentParameter(autoRegulationPathId);

            // These five manager subscriptions are removed in UnInit with matching delegates;
            // image display, tuning results and the train state all arrive through them.
            this.mManager.LiveStreamFrameArrived += new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
            this.mManager.SnapshotArrived += new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
            this.mManager.SnapshotArrivedTuning += new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrivedTuning);
            this.mManager.CodeReadArrivedTuning += new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrivedTuning);
            this.mManager.CanTrainChanged += new CanTrainChangedEventHandler(mManager_CanTrainChanged);
            // Starts with tuning inactive, so the button shows the tune caption and TuningStart
            // may send a start request.
            this.mManager.TuningActive = false;
            // Binds the chart to the picture box; TuneDisplay.InitHistoryGraph does nothing while
            // the box has no size, leaving the chart unbound until a later call.
            tuneDisp.InitHistoryGraph(this.pictureBoxChart);

            // The light column is put back at index 3, after number, result and image, when
            // supported, and removed otherwise, so the same grid serves both kinds of device
            // across re-inits.
            if (this.mManager.DeviceDetails.IsLightingTuningSupported)
            {
                if (!dataGridViewBestThree.Columns.Contains(colLight.Name))
                {
                    dataGridViewBestThree.Columns.Insert(3, colLight);
                }
            }
            else
            {
                if (dataGridViewBestThree.Columns.Contains(colLight.Name))
                {
                    dataGridViewBestThree.Columns.Remove(colLight.Name);
                }

            }

            // Clears any earlier results before the first tuning read arrives: state None, empty
            // grid, empty samples and history, and no image in the viewer.
            tuneDisp.State = TuneState.None;
            this.dataGridViewBestThree.Rows.Clear();
            tuneDisp.InitTuneData();
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;
            this.UpdateStatusMessage();
            // Dropping the cached workers makes the next row click build new workers against the
            // current manager and parameter objects.
            this.expGainFocusUpdateWorker = null;
            this.illuminationUpdateWorker = null;
            // Hooks the dependent parameters whose changes reach paramToSubscribe_ValueChanged,
            // which re-evaluates each control's Show and State expressions.
            this.SubscribeDependentParams();

            // ReadResultHistory is static, so this subscription outlives the manager; UnInit
            // removes it again.
            ReadResultHistory.ImageHistoryCleared += new EventHandler(ReadResultHistory_ImageHistoryCleared);
        }
        /// <summary>
        /// Keeps the light control's intensity in step with the device parameter; this handler is
        /// only attached in Init when the light control is shown.
        /// </summary>
        private void internalIntensityParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            if ((internalIntensityParameter != null) && (lightControl != null))
            {
                lightControl.Intensity = internalIntensityParameter.Value;
            }
        }

        //***********************************************************************
        /// <summary>
        /// Handles when the light parameters change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void light_param_ValueChanged(
            Object sender,
            ParameterValueChangedEventArgs e)
        {
            // The sender is the light parameter that changed; its path id serves as the light
            // control's state key, the same key used by GetLightParameterStates.
            ContentParameter contentParam = sender as ContentParameter;
            if (contentParam == null)
            {
                return;
            }

            // Only the changed segment is sent; bool.Parse turns the parameter's ValueString into
            // the lit state and throws if that string is not "True" or "False" in any casing.
            lightControl.UpdateLightStates(new Dictionary<String, bool>(){
                    {contentParam.ParameterPathIdentifier,bool.Parse(contentParam.ValueString)}});
        }

        /// <summary>
        /// When the image history is cleared, the tuning results and viewer image are cleared too.
        /// </summary>
        private void ReadResultHistory_ImageHistoryCleared(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Unintializes everything on the tuningPane
        /// </summary>
        public void UnInit()
        {
            // Manager events are removed only while a manager is still set; the parameter
            // unsubscriptions below run in any case.
            if (mManager != null)
            {
                this.mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
                this.mManager.SnapshotArrived -= new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
                this.mManager.SnapshotArrivedTuning -= new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrivedTuning);
                this.mManager.CodeReadArrivedTuning -= new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrivedTuning);
                this.mManager.CanTrainChanged -= new CanTrainChangedEventHandler(mManager_CanTrainChanged);
            }

            //****UnSubscribe from mParameters

            if (this.tunerTrainCodeParameter != null)
            {
                this.tunerTrainCodeParameter.ValueChanged -= this.tunerTrainCodeParameter_ValueChanged;
            }
            if (this.tunerTuneLightBanksParameter != null)
            {
                this.tunerTuneLightBanksParameter.ValueChanged -= this.tunerTuneLightBanksParameter_ValueChanged;
            }
            if (this.tunerAdjustFocusParameter != null)
            {
                this.tunerAdjustFocusParameter.ValueChanged -= this.tunerAdjustFocusParameter_ValueChanged;
            }

            if (this.maxExposureParameter != null)
            {
                this.maxExposureParameter.ValueChanged -= this.maxExposureParameter_ValueChanged;
            }

            if (this.maxExposureParameter_us != null)
            {
                this.maxExposureParameter_us.ValueChanged -= this.maxExposureParameter_us_ValueChanged;
            }
            // shut down & release worker objects:

            if (this.transmitTuningStartWorker != null)
            {
                // A tuning request still in flight is cancelled before its reference is dropped,
                // so it no longer runs against the pane after UnInit.
                if (this.transmitTuningStartWorker.IsWorking) { this.transmitTuningStartWorker.Cancel(); }
                this.transmitTuningStartWorker = null;
            }
            if (this.transmitTuningCancelWorker != null)
            {
                if (this.transmitTuningCancelWorker.IsWorking) { this.transmitTuningCancelWorker.Cancel(); }
                this.transmitTuningCancelWorker = null;
            }

            if (this.liveDisplayEnabledParameter != null)
            {
                this.liveDisplayEnabledParameter.ValueChanged -= this.liveDisplayEnabledParameter_ValueChanged;
            }
            if (maxBrightnessParameter != null)
            {
                maxBrightnessParameter.ValueChanged -= maxBrightnessParameter_ValueChanged;
            }
            if (weightTimeParameter != null)
            {
                weightTimeParameter.ValueChanged -= weightTimeParameter_ValueChanged;
            }
            if (weightUECParameter != null)
            {
                weightUECParameter.ValueChanged -= weightUECParameter_ValueChanged;
            }
            if (weightContrastParameter != null)
            {
                weightContrastParameter.ValueChanged -= weightContrastParameter_ValueChanged;
            }
            if (weightBrightnessParameter != null)
            {
                weightBrightnessParameter.ValueChanged -= weightBrightnessParameter_ValueChanged;
            }
            // Walks the same names as Init, so every light parameter that Init subscribed gets its
            // handler removed.
            if (_lightControlParameterNames != null)
            {
                foreach (String param_name in _lightControlParameterNames)
                {
                    BooleanParameter param = _lightControlResources.LightParameters[param_name] as BooleanParameter;
                    if (param != null)
                    {
                        param.ValueChanged -= this.light_param_ValueChanged;
                    }
                }
            }
            if (this.internalIntensityParameter != null)
            {
                this.internalIntensityParameter.ValueChanged -= this.internalIntensityParameter_ValueChanged;
            }


            // Unhooks the dependent parameters and clears the table view nodes, reversing the last
            // steps of Init.
            this.UnSubscribeDependentParams();
            this.ClearTableViewNodes();

            ReadResultHistory.ImageHistoryCleared -= new EventHandler(ReadResultHistory_ImageHistoryCleared);
            // Reset empties the viewer and replaces TuneDisplay, so no results remain before the
            // base pane is torn down.
            this.Reset();
            this.UnInitPaneBase();
        }

        #endregion

        /// <summary>
        /// Cuts the currently edited parameter
        /// </summary>
        #region Cut
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Cut()
        {
            // Clipboard commands act only on the max-exposure text box, and only when it has focus
            // and a selection; the pane must be visible.
            if (!Visible)
                return;

            if (this.textBoxMaxExposure.SelectionLength > 0 && this.textBoxMaxExposure.Focused)
                this.textBoxMaxExposure.Cut();
        }
        #endregion

        /// <summary>
        /// Copys the currently edited parameter to the clipboard
        /// </summary>
        #region Copy
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Copy()
        {
            if (!Visible)
                return;

            if (this.textBoxMaxExposure.SelectionLength > 0 && this.textBoxMaxExposure.Focused)
                this.textBoxMaxExposure.Copy();

            // The combo is a drop-down list with no editable text, so its selected item text is
            // copied directly; true keeps the data on the clipboard after the application exits.
            if (this.comboBoxMaxExposure.Focused)
                Clipboard.SetDataObject(this.comboBoxMaxExposure.Text, true);
        }
        #endregion

        /// <summary>
        /// Pastes the Parameter stored in the clipboard to the currently edited parameter
        /// </summary>
        #region Paste
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
        public override void Paste()
        {
            if (!Visible)
                return;

            // Paste is accepted only for text data into the focused max-exposure box; the new
            // value is applied on Enter or when the box loses focus.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && this.textBoxMaxExposure.Focused)
                this.textBoxMaxExposure.Paste();
        }
        #endregion
        //***********************************************************************      
        //***********************************************************************
        #region paramToSubscribe_ValueChanged

        protected override void paramToSubscribe_ValueChanged(
            object sender,
            ParameterValueChangedEventArgs e)
        {
            // Re-runs after each dependent parameter change; each control's visibility follows the
            // parameter's Show expression and its enabled state the State expression.
            if (mManager == null)
                return;

            if (tunerTrainCodeParameter != null)
            {
                checkBoxTrainCode.Visible = mManager.EvaluateExpression(tunerTrainCodeParameter.Show, tunerTrainCodeParameter);
                checkBoxTrainCode.Enabled = mManager.EvaluateExpression(tunerTrainCodeParameter.State, tunerTrainCodeParameter);
            }

            if (tunerAdjustFocusParameter != null)
            {
                checkBoxOptimizeFocus.Visible = mManager.EvaluateExpression(tunerAdjustFocusParameter.Show, tunerAdjustFocusParameter);
                checkBoxOptimizeFocus.Enabled = mManager.EvaluateExpression(tunerAdjustFocusParameter.State, tunerAdjustFocusParameter);
            }

            if (tunerTuneLightBanksParameter != null)
            {
                checkBoxTuneLightBanks.Visible = mManager.EvaluateExpression(tunerTuneLightBanksParameter.Show, tunerTuneLightBanksParameter);
                checkBoxTuneLightBanks.Enabled = mManager.EvaluateExpression(tunerTuneLightBanksParameter.State, tunerTuneLightBanksParameter);
            }

            if (maxExposureParameter != null)
            {
                // Both max-exposure branches write the shared label, so if both parameters exist
                // the microsecond parameter's result wins because it runs last.
                this.labelMaxExposure.Visible = this.comboBoxMaxExposure.Visible =
                    mManager.EvaluateExpression(maxExposureParameter.Show, maxExposureParameter);

                this.labelMaxExposure.Enabled = this.comboBoxMaxExposure.Enabled =
                    mManager.EvaluateExpression(maxExposureParameter.State, maxExposureParameter);
            }

            if (maxExposureParameter_us != null)
            {
                this.labelMaxExposure.Visible = this.textBoxMaxExposure.Visible =
                    mManager.EvaluateExpression(maxExposureParameter_us.Show, maxExposureParameter_us);

                this.labelMaxExposure.Enabled = this.textBoxMaxExposure.Enabled =
                    mManager.EvaluateExpression(maxExposureParameter_us.State, maxExposureParameter_us);
            }

            if (liveDisplayEnabledParameter != null)
            {
                checkBoxLiveDisplay.Visible = mManager.EvaluateExpression(liveDisplayEnabledParameter.Show, liveDisplayEnabledParameter);
                checkBoxLiveDisplay.Enabled = mManager.EvaluateExpression(liveDisplayEnabledParameter.State, liveDisplayEnabledParameter);
            }

            // Light control
            var lightStates = new Dictionary<String, bool>();
            // A light that is hidden or disabled by its expressions is shown as off, whatever its
            // parameter value; non-boolean entries are skipped.
            foreach (String param_name in _lightControlParameterNames)
            {
                BooleanParameter param = _lightControlResources.LightParameters[param_name] as BooleanParameter;
                if (param == null)
                {
                    continue;
                }
                bool lightState = param.Value;
                bool visible = mManager.EvaluateExpression(param.Show, param);
                bool enabled = mManager.EvaluateExpression(param.State, param);
                if ((!visible) || (!enabled))
                {
                    lightState = false;
                }
                lightStates.Add(param_name, lightState);
            }
            this.lightControl.UpdateLightStates(lightStates);
        }
        #endregion
        //***********************************************************************      
        //***********************************************************************
        #region Param event handlers
        //
        // Param event handlers
        //
        private void tunerTrainCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Assigning Checked raises checkBoxTrainCode_CheckedChanged only if the value differs,
            // and that handler writes the same value back to the parameter.
            this.checkBoxTrainCode.Checked = tunerTrainCodeParameter.Value;
        }

        private void tunerTuneLightBanksParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxTuneLightBanks.Checked = tunerTuneLightBanksParameter.Value;
        }

        private void tunerAdjustFocusParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxOptimizeFocus.Checked = tunerAdjustFocusParameter.Value;
        }

        private void maxExposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Val2ItemLocalized maps the raw enumeration value to its localized combo item, the
            // inverse of ItemLocalizedToVal used in the combo handler.
            this.comboBoxMaxExposure.SelectedItem = maxExposureParameter.Val2ItemLocalized[maxExposureParameter.Value];
        }

        private void maxExposureParameter_us_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxMaxExposure.Text = maxExposureParameter_us.ValueString;
        }

        private void liveDisplayEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;
            // Tuning is blocked while live display is on, since the tune button is disabled
            // whenever the live display value is true.
            this.buttonTune.Enabled = !liveDisplayEnabledParameter.Value;
            // Requests a live frame at once, which DoLiveStreamFrame only does when focus feedback
            // is off and the pane is visible or live display is on.
            DoLiveStreamFrame(3);
        }

        private void maxBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Each weight handler just copies the new value into TuneDisplay; the chart picks it
            // up on its next redraw.
            tuneDisp.MaxBrightness = maxBrightnessParameter.Value;
        }

        private void weightTimeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            tuneDisp.WeightTime = weightTimeParameter.Value;
        }

        private void weightUECParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            tuneDisp.WeightUEC = weightUECParameter.Value;
        }

        private void weightContrastParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            tuneDisp.WeightContrast = weightContrastParameter.Value;
        }

        private void weightBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            tuneDisp.WeightBrightness = weightBrightnessParameter.Value;
        }
        #endregion
        //***********************************************************************      
        //***********************************************************************
        #region Manager event handlers

        private void mManager_LiveStreamFrameArrived(ManagerBase.LiveStreamFrameArgs e)
        {
            // Live frames and normal snapshots both go to the viewer through UpdateViewerImage,
            // which also keeps them for later display if the pane is hidden.
            UpdateViewerImage(e.LiveStreamFrame);
        }

        private void mManager_SnapshotArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
        {
            UpdateViewerImage(e.Snapshot);
        }

        /// <summary>
        /// A tuning snapshot whose SVG groups carry the ResultID of a top sample is treated as the
        /// image for that sample; any other snapshot falls through to the viewer as a normal read.
        /// </summary>
        private void mManager_SnapshotArrivedTuning(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
        {
            // Test, see if there is an svg overlay corresponding to a result we are tracking...
            if (e.Snapshot.HasImageID)
            {
                for (int i = 0; i < tuneDisp.TopSamples.Count; i++)
                {
                    DataManTuneSample sample = tuneDisp.TopSamples[i];
                    foreach (SvgGroup group in e.Snapshot.SvgData.Groups)
                    {
                        // The first matching group wins and the method returns, so one snapshot
                        // updates at most one top result row.
                        if (group.ResultID == sample.ResultID)
                        {
                            // This may be an updated image for one of our top results...
                            sample.Snapshot = e.Snapshot;
                            UpdateTopResultsImage(i, e.Snapshot);
                            // Only the first row's image goes to the viewer, and it also ends the
                            // tuning session when tuning has finished; a failed run ends the
                            // session on a match in any row.
                            if (i == 0)
                            {
                                UpdateViewerImage(e.Snapshot);
                                if (tuneDisp.State == TuneState.Finished)
                                {
                                    this.mManager.TuningActive = false;
                                }
                            }
                            if (tuneDisp.State == TuneState.Failed)
                            {
                                this.mManager.TuningActive = false;
                            }
                            return;
                        }
                    }
                }
            }
            // Must be just a normal code read...
            UpdateViewerImage(e.Snapshot);
        }

        /// <summary>
        /// Handles one tuning progress report: it resets the display when a new run appears, feeds
        /// the data to TuneDisplay, then refreshes the label, progress, grid and chart in that
        /// order.
        /// </summary>
        private void mManager_CodeReadArrivedTuning(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            if (e.Result.TuneData != null)
            {
                DataManTuneDataStatus status = e.Result.TuneData.Status;
                TuneState initialState = tuneDisp.State;
                // A Running report while this pane is not in the Running state means a run it did
                // not track, e.g. after TuningStart set Started, or one begun elsewhere; earlier
                // results and the chart are cleared first.
                if (initialState != TuneState.Running && DataManTuneDataStatus.Running == status)
                {
                    tuneDisp.State = TuneState.None;
                    this.dataGridViewBestThree.Rows.Clear();
                    tuneDisp.InitTuneData();
                    tuneDisp.InitHistoryGraph(this.pictureBoxChart);
                }
                // ProcessTuneData must run before the refreshes below, because they all read the
                // state, progress, info and samples it updates.
                tuneDisp.ProcessTuneData(e.Result);
                UpdateStatusMessage();
                UpdateProgressBar();
                UpdateTopResults();
                tuneDisp.UpdateHistoryGraph();
                // Tuning counts as active only while reports say Running; any other status clears
                // the flag.
                this.mManager.TuningActive = (e.Result.TuneData.Status == DataManTuneDataStatus.Running);
            }
        }

        private void mManager_CanTrainChanged(object sender, CanTrainChangedEventArgs eventArgs)
        {
            // A train-state change re-applies the enabled states for the current tuning flag.
            UpdateUIForTuningState(mManager.TuningActive);
        }

        #endregion
        //***********************************************************************
        //***********************************************************************
        #region Tuning & related functions

        /// <summary>
        /// turn the trigger on or off.
        /// </summary>
        #region Tuning & Trigger Functions
        private void Trigger(bool on)
        {
            // Nothing is sent when the state is unchanged, so repeated key-down events from
            // auto-repeat send one trigger-on.
            if (on == this.currentTriggerState)
            {
                return; //no state change...
            }

            TriggerState triggerState = TriggerState.Off;
            if (on)
            {
                triggerState = TriggerState.On;
            }

            // The recorded state changes only when the command is sent; without a connection
            // currentTriggerState stays as it was, so the next call tries again.
            if ((this.mManager != null) && (this.mManager.Connected))
            {
                this.mManager.StartSerialTriggerWorker(triggerState);
                this.currentTriggerState = on;
            }
        }

        /// <summary>
        /// Starts a live frame request when focus feedback is off and the pane is visible or live
        /// display is enabled; with no manager it does nothing.
        /// </summary>
        private void DoLiveStreamFrame(int src)
        {
            if (this.mManager == null)
                return;

            bool liveDisplayOn = (this.liveDisplayEnabledParameter != null) && this.liveDisplayEnabledParameter.Value;
            bool focusFeedbackOn = (this.focusFeedbackParameter != null) && this.focusFeedbackParameter.Value;
            if (!focusFeedbackOn)
            {
                if (this.Visible || liveDisplayOn)
                {
                    ManagerBase.LiveStreamFrameWorker lsfWorker = this.mManager.GetLiveStreamFrameWorker(false, false);
                    lsfWorker.StartWorker();
                }
            }
        }

        /// <summary>
        /// Unlike DoLiveStreamFrame it ignores focus feedback and the live display value, needing
        /// only a visible pane with a manager and a live display parameter.
        /// </summary>
        private void GetLiveStreamFrameForced()
        {
            if (this.Visible && this.mManager != null && this.liveDisplayEnabledParameter != null)
            {
                ManagerBase.LiveStreamFrameWorker lsfWorker = this.mManager.GetLiveStreamFrameWorker(true, true);
                lsfWorker.StartWorker();
            }
        }

        /// <summary>
        /// The snapshot is stored even while the pane is hidden; it is only pushed to the viewer,
        /// with its SVG overlay, when the pane is visible and the snapshot is not null.
        /// </summary>
        private void UpdateViewerImage(Snapshot snapshot)
        {
            if (!this.IsDisposed)
            {
                this.latestSnapshot = snapshot;
                this.latestSnapshotChanged = true;

                if (this.Visible && snapshot != null)
                {
                    this.viewer.Snapshot = snapshot;
                    this.viewer.SvgOverlay = snapshot.SvgData;

                    // ImageDisplayed is raised only when an image actually reached the viewer, not
                    // when it was just stored.
                    OnImageDisplayed(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Clears the viewer and stored snapshot and replaces TuneDisplay; the new instance has the
        /// default weights and no chart bitmap until InitHistoryGraph is called again.
        /// </summary>
        public override void Reset()
        {
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;

            this.latestSnapshot = null;
            this.latestSnapshotChanged = false;

            // The refreshes below then show an empty status, a zero progress bar and an empty
            // grid, because the new display holds no state, info or samples.
            this.tuneDisp = new TuneDisplay();
            this.UpdateStatusMessage();
            this.UpdateProgressBar();
            this.UpdateTopResults();
        }

        /// <summary>
        /// Each worker handler detaches both of its own handlers first, so a reused worker never
        /// calls twice into the pane.
        /// </summary>
        private void transmitTuningStartWorker_Completed(object sender, EventArgs e)
        {
            if (this.transmitTuningStartWorker != null)
            {
                this.transmitTuningStartWorker.Completed -= this.transmitTuningStartWorker_Completed;
                this.transmitTuningStartWorker.Failed -= this.transmitTuningStartWorker_Failed;
            }

            UpdateStatusMessage();
            UpdateProgressBar();
            // Only a completed start transmission marks tuning active; a failed one leaves it
            // false so the button stays on the tune caption.
            mManager.TuningActive = true;

        }

        /// <summary>
        /// Only the flag is cleared here; the Started state set in TuningStart stays until a tuning
        /// report or UpdateUIForTuningState changes it.
        /// </summary>
        private void transmitTuningStartWorker_Failed(object sender, TaskMessageArgs e)
        {
            if (this.transmitTuningStartWorker != null)
            {
                this.transmitTuningStartWorker.Completed -= this.transmitTuningStartWorker_Completed;
                this.transmitTuningStartWorker.Failed -= this.transmitTuningStartWorker_Failed;
            }

            mManager.TuningActive = false;
        }

        /// <summary>
        /// Cancel success and failure both end with tuning inactive, so the UI is released even
        /// when the cancel request fails.
        /// </summary>
        private void transmitTuningCancelWorker_Completed(object sender, EventArgs e)
        {
            if (this.transmitTuningCancelWorker != null)
            {
                this.transmitTuningCancelWorker.Completed -= this.transmitTuningCancelWorker_Completed;
                this.transmitTuningCancelWorker.Failed -= this.transmitTuningCancelWorker_Failed;
            }

            UpdateProgressBar();
            UpdateStatusMessage();
            mManager.TuningActive = false;
        }

        private void transmitTuningCancelWorker_Failed(object sender, TaskMessageArgs e)
        {
            if (this.transmitTuningCancelWorker != null)
            {
                this.transmitTuningCancelWorker.Completed -= this.transmitTuningCancelWorker_Completed;
                this.transmitTuningCancelWorker.Failed -= this.transmitTuningCancelWorker_Failed;
            }

            UpdateProgressBar();
            UpdateStatusMessage();
            mManager.TuningActive = false;
        }

        /// <summary>
        /// Clears the last results, marks the run as Started and sends a start request only if
        /// tuning is not active and no start request is still running; errors are only logged.
        /// </summary>
        public void TuningStart()
        {
            try
            {
                this.mManager.InitTuning();
                tuneDisp.InitTuneData();
                this.dataGridViewBestThree.Rows.Clear();
                // After a terminal state the active flag is cleared first, so the check below
                // allows a new start request even if the last run did not clear it.
                if (tuneDisp.State == TuneState.Finished || tuneDisp.State == TuneState.Failed || tuneDisp.State == TuneState.Canceled)
                {
                    this.mManager.TuningActive = false;
                }
                tuneDisp.State = TuneState.Started;
                // A finished earlier worker is discarded so a new one is fetched from the manager;
                // one still working is kept, which blocks a second request.
                if (this.transmitTuningStartWorker != null && !this.transmitTuningStartWorker.IsWorking)
                {
                    this.transmitTuningStartWorker = null;
                }
                if (!this.mManager.TuningActive && this.transmitTuningStartWorker == null)
                {
                    transmitTuningStartWorker = this.mManager.GetTransmitTuningStartWorker();
                    transmitTuningStartWorker.Completed += this.transmitTuningStartWorker_Completed;
                    transmitTuningStartWorker.Failed += this.transmitTuningStartWorker_Failed;
                    transmitTuningStartWorker.StartWorker();
                }
            }
            catch (Exception excep)
            {
                // Exceptions are only written to the debug log at level 3; the pane shows the
                // Started state without a start request.
                Debug.print(this, 3, excep);
            }
        }

        /// <summary>
        /// Sets the Canceled state and sends a cancel request only while tuning is active and no
        /// cancel request is running; Canceled then stays, since ProcessTuneData does not overwrite
        /// it.
        /// </summary>
        public void TuningCancel()
        {
            try
            {
                if (tuneDisp.State == TuneState.Finished || tuneDisp.State == TuneState.Failed)
                {
                    this.mManager.TuningActive = false;
                }
                tuneDisp.State = TuneState.Canceled;
                if (this.transmitTuningCancelWorker != null && !this.transmitTuningCancelWorker.IsWorking)
                {
                    this.transmitTuningCancelWorker = null;
                }

                // The condition is the reverse of TuningStart's: a cancel is only sent while the
                // active flag is still set.
                if (this.mManager.TuningActive && this.transmitTuningCancelWorker == null)
                {
                    transmitTuningCancelWorker = mManager.GetTransmitTuningCancelWorker();
                    transmitTuningCancelWorker.Completed += this.transmitTuningCancelWorker_Completed;
                    transmitTuningCancelWorker.Failed += this.transmitTuningCancelWorker_Failed;
                    transmitTuningCancelWorker.StartWorker();
                }
            }
            catch (Exception excep)
            {
                Debug.print(this, 3, excep);
            }
        }


        /// <summary>
        /// When tuning is active, the tuning inputs and trigger are disabled; when it ends, the
        /// state goes back to None and each control's visibility and enabled state come from its
        /// parameter expressions again.
        /// </summary>
        private void UpdateUIForTuningState(bool value)
        {
            this.buttonTune.Text = value ? UIResources.GetString("Cancel") : UIResources.GetString("btnTune");

            this.buttonTrigger.Enabled = !value;

            // The trigger button follows the flag in both branches, but the tuning inputs are only
            // disabled here; re-enabling them is left to paramToSubscribe_ValueChanged below.
            if (value)
            {
                this.checkBoxTrainCode.Enabled = !value;
                this.checkBoxTuneLightBanks.Enabled = !value;
                this.checkBoxOptimizeFocus.Enabled = !value;
                this.labelMaxExposure.Enabled =
                    this.textBoxMaxExposure.Enabled =
                    this.comboBoxMaxExposure.Enabled = !value;
                this.checkBoxLiveDisplay.Enabled = !value;
            }
            else
            {
                // Setting None hides the status info in UpdateStatusMessage until the next tuning
                // report sets a new state.
                tuneDisp.State = TuneState.None;
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(true));
            }

            // The busy cursor shows while tuning runs, and listeners of TuningActive_ValueChanged
            // hear of each change made through this method.
            this.Cursor = value ? Cursors.AppStarting : Cursors.Default;
            OnTuningActive_ValueChanged(value);
        }


        //***********************************************************************
        /// <summary>
        /// This function indicates if the currently selected item of the tunePane's dataGridViewBestThree
        /// is in sync with the given param,  firstly by determining if param is a tuned parameter. If
        /// it is then it is checked to see if the tuned value matches the value in dataGridViewBestThree.
        /// </summary>
        private bool DoesParamMatchCurrentBestThreeSelection(ContentParameter param, out bool isParamTuned)
        {
            // isParamTuned tells the caller whether the parameter is one that tuning sets; the
            // return value says whether its value still matches the selected top result.
            isParamTuned = false;

            DataManTuneSample currentSelection = null;


            // With no row selected or no samples, currentSelection stays null, so a tuned
            // parameter returns false unless a later branch returns true.
            if ((dataGridViewBestThree.SelectedRows.Count > 0) && (tuneDisp.TopSamples.Count > 0))
            {
                int index = dataGridViewBestThree.SelectedRows[0].Index;
                currentSelection = tuneDisp.TopSamples[index];
            }


            //light Params
            if ((_lightControlResources != null) &&
                (_lightControlResources.LightParameters.Contains(param)))
            {
                ContentParameter lightParam = this._lightControlResources.LightParameters[param.ParameterPathIdentifier];
                return lightParam.ValueString == param.ValueString;
            }

            //Exposure and gain params

            if (exposureParameter_us != null && exposureParameter_us.ParameterPathIdentifier == param.ParameterPathIdentifier)
            {
                // Exposure, gain and both focus range ends are matched against the selected
                // sample's values, e.g. a selected exposure of 2000 matches only while the
                // parameter holds 2000.
                isParamTuned = true;
                if (currentSelection != null)
                {
                    return currentSelection.Parameters.exposure == ((IntegerParameter)param).Value;
                }
            }

            if (gainParameter != null && gainParameter.ParameterPathIdentifier == param.ParameterPathIdentifier)
            {
                isParamTuned = true;
                if (currentSelection != null)
                {
                    return currentSelection.Parameters.gain == ((IntegerParameter)param).Value;
                }
            }

            //Focus param
            if ((sweepRangeLowParameter != null && sweepRangeLowParameter.ParameterPathIdentifier == param.ParameterPathIdentifier)
                || (sweepRangeHighParameter != null && sweepRangeHighParameter.ParameterPathIdentifier == param.ParameterPathIdentifier))
            {
                isParamTuned = true;
                if (currentSelection != null)
                {
                    return currentSelection.Parameters.focus == ((IntegerParameter)param).Value;
                }
            }

            if (autoRegulationParameter != null && autoRegulationParameter.ParameterPathIdentifier == param.ParameterPathIdentifier)
            {
                //autoRegulation doesn't seem to get copied to the top three results.
                isParamTuned = true;
                return true;
            }
            // Any other parameter, and a tuned one with no selection, gives false here and is
            // handled by TuningInvalid.
            return false;

        }


        public event BooleanHandler TuningActive_ValueChanged;

        /// <summary>
        /// Called when a tuning-dependent parameter changes while tuning is not running: a tuned
        /// parameter that no longer matches only drops the grid selection, while any other change
        /// discards the results.
        /// </summary>
        public void TuningInvalid(ContentParameter param)
        {
            // Changes during a run are ignored, since the run itself writes these parameters.
            if ((this.mManager == null) || this.mManager.TuningActive)
                return;

            bool isParamTuned = false;
            bool paramMatchesCurrentBestThreeSelection = DoesParamMatchCurrentBestThreeSelection(param, out isParamTuned);
            if (!paramMatchesCurrentBestThreeSelection)
            {
                Debug.print(this, 3, @"Tuning dependent (" + (isParamTuned ? @"AND" : @"NOT") + @" tuned) parameter changed (" + param.ParameterPathIdentifier + @") to " + param.ValueString);
                // Dropping the selection with ChangeSelection(-1) makes the chart circle the
                // latest sample instead of marking a top result.
                if (isParamTuned)
                {
                    this.dataGridViewBestThree.ClearSelection();
                    tuneDisp.ChangeSelection(-1);
                }
                else
                {
                    // The same reset as in Init: state None, empty grid, samples and history, a
                    // fresh chart and an empty viewer.
                    tuneDisp.State = TuneState.None;
                    this.dataGridViewBestThree.Rows.Clear();
                    tuneDisp.InitTuneData();
                    tuneDisp.InitHistoryGraph(this.pictureBoxChart);
                    this.viewer.Snapshot = null;
                    this.viewer.SvgOverlay = null;
                    this.UpdateStatusMessage();
                }
            }
        }

        /// <summary>
        /// Raises TuningActive_ValueChanged with the new flag; nothing happens when there are no
        /// listeners.
        /// </summary>
        protected void OnTuningActive_ValueChanged(bool active)
        {
            if (this.TuningActive_ValueChanged != null)
            {
                this.TuningActive_ValueChanged(this, new BooleanEventArgs(active));
            }
        }

        /// <summary>
        /// Puts a thumbnail of the snapshot into a row's image cell, sized to the row height with
        /// the image's aspect ratio; rows that do not exist yet and snapshots without an image are
        /// skipped.
        /// </summary>
        private void UpdateTopResultsImage(int row, Snapshot snapshot)
        {
            lock (this.tuneDisp)
            {
                if (this.dataGridViewBestThree.Rows.Count > row)
                {
                    if (snapshot != null && snapshot.HasSnapshotImage)
                    {
                        // Compute image width to maintian aspect ratio
                        int cellWidth = dataGridViewBestThree.Rows[row].Height;
                        // The width keeps the aspect ratio at the row's height, e.g. a 640 x 480
                        // image in a 31 pixel row gives 640 * 31 / 480 = 41 pixels.
                        int imageWidth = snapshot.SnapshotImageWidth * cellWidth / snapshot.SnapshotImageHeight;
                        if (dataGridViewBestThree.Columns[this.colImage.Name].Width != imageWidth)
                        {
                            dataGridViewBestThree.Columns[this.colImage.Name].Width = imageWidth;
                        }
                        // The column width is adjusted first, so the thumbnail fits the cell
                        // without being squeezed.
                        dataGridViewBestThree.Rows[row].Cells[colImage.Name].Value =
                            snapshot.GetSnapshotImage().GetThumbnailImage(
                                imageWidth,
                                cellWidth,
                                null,
                                IntPtr.Zero);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a light glyph for a row from the base template with the lit inner and outer
        /// segments drawn over it; a null lighting record leaves the cell unchanged.
        /// </summary>
        private void UpdateTopResultsLightingGlyph(int row, DataManTuneSample.Lighting light)
        {
            // Compute light glyph...
            if (light != null)
            {
                // A copy of the template is drawn on, so the shared template is never changed.
                Bitmap result = new Bitmap((Image)this.segmentedLightGlyphTemplate);
                using (Graphics graph = global::System.Drawing.Graphics.FromImage(result))
                {
                    for (int source = 0; source < 2; source++)
                    {
                        String sourceString = source == 0 ? light.inner : light.outer;
                        for (Compass direction = Compass.SOUTH; direction <= Compass.EAST; direction++)
                        {
                            // A segment counts as lit when the name of its Compass direction
                            // appears in that ring's string; (int)direction selects the overlay
                            // for that segment.
                            bool segmentOn = sourceString.Contains(direction.ToString());
                            if (segmentOn)
                            {
                                graph.DrawImage(this.segmentedLightGlyph[source, (int)direction], 0, 0);
                            }
                        }
                    }
                }
                // The glyph is only stored when lighting tuning is supported, because the light
                // column is removed otherwise.
                if (this.mManager.DeviceDetails.IsLightingTuningSupported)
                    dataGridViewBestThree.Rows[row].Cells[colLight.Name].Value = result;
            }
        }

        /// <summary>
        /// Builds the status text from the tuning state and TuneDisplay's info text; None and
        /// Canceled give no state text.
        /// </summary>
        private void UpdateStatusMessage()
        {

            #region first update labelStatusInfo
            if (tuneDisp == null)
                return;

            string tuneStatus = "";
            switch (tuneDisp.State)
            {
                case (TuneState.None):
                    break;
                case (TuneState.Started):
                case (TuneState.Running):
                    tuneStatus = UIResources.GetString("TuningRunning");
                    break;
                case (TuneState.Finished):
                    tuneStatus = UIResources.GetString("TuningFinished");
                    break;
                case (TuneState.Failed):
                    tuneStatus = UIResources.GetString("TuningFailed");
                    break;
                case (TuneState.Canceled):
                    break;
            }

            // The info text is appended, localized through GetUIResourcesString, for every state
            // except None, e.g. "<finished text>, <localized info>" for a finished run with info.
            if (!string.IsNullOrEmpty(tuneDisp.Info) && TuneState.None != tuneDisp.State)
            {
                if (tuneStatus.Length > 0) { tuneStatus += ", "; }
                tuneStatus += GetUIResourcesString(tuneDisp.Info);
            }

            this.labelStatusInfo.Text = tuneStatus;

            #endregion
        }

        /// <summary>
        /// Maps the tuning state to the progress bar: 0 of 100 for Started, TuneDisplay.Progress
        /// for Running, and an empty bar without a message for the other states.
        /// </summary>
        private void UpdateProgressBar()
        {
            if (this.IsDisposed)
                return;

            if (tuneDisp != null)
            {
                // Do progress bar.
                switch (tuneDisp.State)
                {
                    case TuneState.Started:
                        OnProgressChanged(new TaskProgressArgs(0, 100, 0, UIResources.GetString(@"StatusBarTuning")));
                        break;
                    case (TuneState.Running):
                        OnProgressChanged(new TaskProgressArgs(0, 100, tuneDisp.Progress, UIResources.GetString(@"StatusBarTuning")));
                        break;
                    case (TuneState.None):
                    case (TuneState.Finished):
                    case (TuneState.Failed):
                    case (TuneState.Canceled):
                        OnProgressChanged(new TaskProgressArgs(0, 100, 0));
                        break;
                }
            }
        }

        /// <summary>
        /// Fills one grid row per top sample, but only when tuning has finished; with no samples
        /// the grid is emptied, and in other states it is left as it is.
        /// </summary>
        private void UpdateTopResults()
        {
            #region secondly update dataGridViewBestThree

            if (tuneDisp == null)
                return;

            lock (tuneDisp)
            {
                // The whole refresh runs under the lock on TuneDisplay, the same lock that row
                // clicks and UpdateHistoryGraph take.
                if (tuneDisp.TopSamples == null || tuneDisp.TopSamples.Count == 0)
                {
                    dataGridViewBestThree.Rows.Clear();
                }
                else
                {
                    if (tuneDisp.State == TuneState.Finished && tuneDisp.TopSamples.Count > 0)
                    {
                        // Three rows share the grid height minus the 46 pixel header and 2 pixels
                        // of border, e.g. (141 - 46 - 2) / 3 = 31 pixels per row.
                        int cellHeight = (dataGridViewBestThree.Size.Height -
                                            dataGridViewBestThree.ColumnHeadersHeight - 2) / 3;

                        int rowIndex = 0;
                        int topPosition = 0;
                        foreach (DataManTuneSample result in tuneDisp.TopSamples)
                        {
                            // Rows are only added, never removed here, so a shorter list than the
                            // grid already holds leaves the extra rows in place.
                            if (rowIndex >= dataGridViewBestThree.Rows.Count)
                            {
                                dataGridViewBestThree.Rows.Add();
                            }
                            dataGridViewBestThree.Rows[rowIndex].Height = cellHeight;
                            dataGridViewBestThree.Rows[rowIndex].Cells[colResultNumber.Name].Value = rowIndex + 1;
                            // The result dot takes its color from the sample's light id, matching
                            // that light's dots on the history chart.
                            dataGridViewBestThree.Rows[rowIndex].Cells[colResult.Name].Value = TuneDisplay.CreateColorDotBitmap(result);
                            UpdateTopResultsImage(rowIndex, result.Snapshot);
                            UpdateTopResultsLightingGlyph(rowIndex, result.Light);
                            dataGridViewBestThree.Rows[rowIndex].Cells[colExposure.Name].Value = result.Parameters.exposure;
                            dataGridViewBestThree.Rows[rowIndex].Cells[colGain.Name].Value = result.Parameters.gain;
                            dataGridViewBestThree.Rows[rowIndex].Cells[colFocus.Name].Value = result.Parameters.focus;
                            dataGridViewBestThree.Rows[rowIndex].Cells[colDecodeTime.Name].Value = result.DecodeTime;
                            string statusString = string.Empty;
                            // Each non-empty info item is localized and the items are joined with
                            // ", "; with no items the cell shows the localized "OK".
                            foreach (string statusItem in result.Info)
                            {
                                if (!string.IsNullOrEmpty(statusItem))
                                {
                                    if (statusString.Length > 0) { statusString += ", "; }
                                    statusString += GetUIResourcesString(statusItem);
                                }
                            }
                            if (string.IsNullOrEmpty(statusString)) { statusString = UIResources.GetString(@"OK"); }
                            dataGridViewBestThree.Rows[rowIndex].Cells[colStatus.Name].Value = statusString;
                            topPosition = System.Math.Min(topPosition, (result.Position - 1));
                            rowIndex++;
                        }

                        this.tuneDisp.TopLightingSelection = System.Math.Max(0,
                            System.Math.Min(topPosition, dataGridViewBestThree.Rows.Count - 1));
                        // Processes pending window messages before a row is selected.
                        Application.DoEvents();

                        // The selection is only applied when the index is a valid row, so an empty
                        // grid selects nothing.
                        if (dataGridViewBestThree.Rows.Count > this.tuneDisp.TopLightingSelection
                            && tuneDisp.TopLightingSelection >= 0)
                        {
                            Debug.print(this, 3, "Tuning top result selected = " + tuneDisp.TopLightingSelection);
                            dataGridViewBestThree.Rows[this.tuneDisp.TopLightingSelection].Selected = true;
                        }
                    }
                }
            }

            #endregion
        }

        private void expGainFocusUpdateWorker_Completed(object sender, EventArgs e)
        {
        }

        private void expGainFocusUpdateWorker_Failed(object sender, TaskMessageArgs e)
        {
            // This one fails occassionally due to a timing issue between the browse tool reset code path and all the
            // switches for exposure, etc. While this is a valid failure, there is no longer any reason to be upset
            // over it because the end result being displayed is correct except in the case of auto regulation.
            // Put upset-ness in console.
            Debug.print(this, 3, e.Message);
        }

        /// <summary>
        /// Writes a sample's exposure, gain and focus into the current parameters and transmits the
        /// ones that exist as one batch, waiting for the worker before the lock is released.
        /// </summary>
        public void UpdateExpGainFocus(int exposure, int gain, int focus)
        {
            lock (this.expGainFocusUpdateLock)
            {
                ContentParameterCollection paramSet = new ContentParameterCollection();
                // The values are assigned inside an AutoTransmitParameterDisabler scope and
                // collected, then the worker below sends the collection.
                using (AutoTransmitParameterDisabler disabler = new AutoTransmitParameterDisabler(mManager))
                {
                    if (this.exposureParameter_us != null)
                    {
                        this.exposureParameter_us.Value = exposure;
                        paramSet.Add(exposureParameter_us);
                    }
                    if (this.gainParameter != null)
                    {
                        this.gainParameter.Value = gain;
                        paramSet.Add(gainParameter);
                    }
                    // The focus value is written only to the high end of the sweep range.
                    if (this.sweepRangeHighParameter != null)
                    {
                        this.sweepRangeHighParameter.Value = focus;
                        paramSet.Add(sweepRangeHighParameter);
                    }
                }

                if (paramSet.Count > 0)
                {
                    // The worker is built once from the first call's collection and reused by
                    // later calls; a failure is only logged by the Failed handler.
                    if (this.expGainFocusUpdateWorker == null)
                    {
                        this.expGainFocusUpdateWorker = this.mManager.GetParameterValueUpdateWorkerM(paramSet, false);
                        this.expGainFocusUpdateWorker.Completed += this.expGainFocusUpdateWorker_Completed;
                        this.expGainFocusUpdateWorker.Failed += this.expGainFocusUpdateWorker_Failed;
                    }
                    expGainFocusUpdateWorker.StartWorker();
                    expGainFocusUpdateWorker.WaitForFinish();
                }
            }
        }

        private void illuminationUpdateWorker_Completed(object sender, EventArgs e)
        {
        }

        private void illuminationUpdateWorker_Failed(object sender, TaskMessageArgs e)
        {
            Debug.print(this, 3, e.Message);
        }

        /// <summary>
        /// Sets each of the eight light segments on or off from the inner and outer strings, sends
        /// them together, and holds off live frame requests while doing so.
        /// </summary>
        private void UpdateIllumination(string inner, string outer)
        {
            lock (this.illuminationUpdateLock)
            {
                ContentParameterCollection paramSet = new ContentParameterCollection();

                #region stop live streaming, the most reliable way to stop and restart live streaming
                // While IgnoreRequests is set, live frame requests are held off so no frame is
                // taken mid-change; the finally block always clears it.
                ManagerBase.LiveStreamFrameWorker lsfWorker = this.mManager.GetLiveStreamFrameWorker(true, true);
                lsfWorker.IgnoreRequests = true;
                try
                {
                    #region modify light parameter values
                    using (AutoTransmitParameterDisabler disabler = new AutoTransmitParameterDisabler(mManager))
                    {
                        // Each segment is set to whether its direction's name appears in the
                        // ring's string, so an empty string turns the whole ring off.
                        for (int source = 0; source < 2; source++)
                        {
                            string requested_lighting_combo = (source == 0 ? inner : outer);
                            for (Compass direction = Compass.SOUTH; direction <= Compass.EAST; direction++)
                            {
                                String parameter_path_id = this.segmentedLightPathId[source, (int)direction];
                                BooleanParameter param = this.mManager.CurrentParameter(parameter_path_id) as BooleanParameter;
                                if (param != null)
                                {
                                    bool try_turn_on = requested_lighting_combo.Contains(direction.ToString());
                                    param.Value = try_turn_on;
                                    // add to changed set...
                                    paramSet.Add(param);
                                }
                            }
                        }
                    }
                    #endregion
                    #region transmit the command wait for response
                    // As with UpdateExpGainFocus, the worker is built once from the first
                    // collection and started again on later calls.
                    if (paramSet.Count > 0)
                    {
                        if (this.illuminationUpdateWorker == null)
                        {
                            this.illuminationUpdateWorker = this.mManager.GetParameterValueUpdateWorkerM(paramSet, false);
                            this.illuminationUpdateWorker.Completed += this.illuminationUpdateWorker_Completed;
                            this.illuminationUpdateWorker.Failed += this.illuminationUpdateWorker_Failed;
                        }
                        illuminationUpdateWorker.StartWorker();
                        illuminationUpdateWorker.WaitForFinish();
                    }
                    #endregion
                }
                finally
                {
                    // After the lighting changes are sent, a new live frame is requested so the
                    // viewer shows the new lighting.
                    lsfWorker.IgnoreRequests = false;
                    if (paramSet.Count > 0)
                    {
                        GetLiveStreamFrameForced();
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Looks for the first segment, inner ring first, whose direction name appears in a string,
        /// and sets only that parameter to turnedOn; no worker is started here.
        /// </summary>
        private void SetIllumination(string inner, string outer, bool turnedOn)
        {
            lock (this.illuminationUpdateOneLock)
            {
                BooleanParameter param = null;
                for (int source = 0; source < 2 && param == null; source++)
                {
                    string requested_lighting_combo = (source == 0 ? inner : outer);
                    for (Compass direction = Compass.SOUTH; direction <= Compass.EAST && param == null; direction++)
                    {
                        if (requested_lighting_combo.Contains(direction.ToString()))
                        {
                            String parameter_path_id = this.segmentedLightPathId[source, (int)direction];
                            param = this.mManager.CurrentParameter(parameter_path_id) as BooleanParameter;
                        }
                    }
                }
                if (param != null)
                {
                    param.Value = turnedOn;
                }
            }
        }



        /// <summary>
        /// Shows a snapshot that arrived while the pane was hidden; UpdateViewerImage ignores
        /// snapshots while the pane is hidden.
        /// </summary>
        void TuningPane_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.latestSnapshotChanged)
            {
                UpdateViewerImage(this.latestSnapshot);
            }
        }

        /// <summary>
        /// Fires once, 3000 ms after the trigger was pressed and still held, and asks for an
        /// auto-learn trigger when the device supports it; the timer is stopped first, so it does
        /// not fire again.
        /// </summary>
        private void timerLearnTrigger_Tick(object sender, EventArgs e)
        {
            timerLearnTrigger.Stop();
            if (mManager.DeviceDetails.Supports(ApplicationFeature.LEARN_TRIGGER))
            {
                mManager.StartSerialTriggerWorker(TriggerState.Autolearn);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Ctrl+T acts like pressing the trigger button, including starting the learn trigger
        /// timer.
        /// </summary>
        private void TuningPane_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.T) && e.Control)
            {
                Trigger(true);
                timerLearnTrigger.Start();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The release only needs T, without Ctrl, and only acts if a trigger-on was actually sent.
        /// </summary>
        private void TuningPane_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.T) && this.currentTriggerState)
            {
                Trigger(false);
                timerLearnTrigger.Stop();
            }
        }

        /// <summary>
        /// Each checkbox writes its state straight to its tuner parameter; Init hides the checkbox
        /// when the parameter is missing.
        /// </summary>
        private void checkBoxTrainCode_CheckedChanged(object sender, EventArgs e)
        {
            this.tunerTrainCodeParameter.Value = this.checkBoxTrainCode.Checked;
        }

        private void checkBoxOptimizeFocus_CheckedChanged(object sender, EventArgs e)
        {
            this.tunerAdjustFocusParameter.Value = this.checkBoxOptimizeFocus.Checked;
        }

        private void checkBoxTuneLightBanks_CheckedChanged(object sender, EventArgs e)
        {
            this.tunerTuneLightBanksParameter.Value = this.checkBoxTuneLightBanks.Checked;
        }

        /// <summary>
        /// ItemLocalizedToVal maps the chosen localized item back to the raw enumeration value.
        /// </summary>
        private void comboBoxMaxExposure_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.maxExposureParameter.Value = (int)this.maxExposureParameter.ItemLocalizedToVal[this.comboBoxMaxExposure.SelectedItem];
        }

        /// <summary>
        /// A value that int.Parse rejects, or that the parameter setter rejects, puts the
        /// parameter's current value back in the box, e.g. typing "abc" restores the old value.
        /// </summary>
        private void textBoxMaxExposure_Leave(object sender, EventArgs e)
        {
            try
            {
                this.maxExposureParameter_us.Value = int.Parse(this.textBoxMaxExposure.Text);
            }
            catch (Exception)
            {
                this.textBoxMaxExposure.Text = this.maxExposureParameter_us.ValueString;
            }
        }

        /// <summary>
        /// Enter applies the value the same way as leaving the box, so it takes effect without
        /// moving focus.
        /// </summary>
        private void textBoxMaxExposure_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    this.maxExposureParameter_us.Value = int.Parse(this.textBoxMaxExposure.Text);
                }
                catch (Exception)
                {
                    this.textBoxMaxExposure.Text = this.maxExposureParameter_us.ValueString;
                }
            }
        }

        /// <summary>
        /// Press sends trigger-on and starts the learn timer; release or leaving the button sends
        /// trigger-off and stops the timer.
        /// </summary>
        private void buttonTrigger_MouseDown(object sender, MouseEventArgs e)
        {
            Trigger(true);
            timerLearnTrigger.Start();
            this.triggerOn = true;
        }

        /// <summary>
        /// Releasing on leave makes sure a drag off the button still turns the trigger off.
        /// </summary>
        private void buttonTrigger_MouseLeave(object sender, EventArgs e)
        {
            if (this.triggerOn)
            {
                Trigger(false);
                timerLearnTrigger.Stop();
                this.triggerOn = false;
            }
        }

        private void buttonTrigger_MouseUp(object sender, MouseEventArgs e)
        {
            Trigger(false);
            timerLearnTrigger.Stop();
            this.triggerOn = false;
        }

        /// <summary>
        /// The tune button starts a run or, while one is active, sends a cancel.
        /// </summary>
        private void buttonTune_Click(object sender, EventArgs e)
        {
            if (mManager.TuningActive)
            {
                TuningCancel();
            }
            else
            {
                TuningStart();
            }
        }

        #region event handlers

        //***********************************************************************
        private void lightControl_LightStatesChanged(Object sender, LightControl.LightStatesChangedEventArgs e)
        {
            // The light control is updated with the states it reported, then a new live frame
            // shows the change.
            this.lightControl.UpdateLightStates(e.UpdatedLightStates);

            GetLiveStreamFrameForced();
        }

        private void checkBoxLiveDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // Live display is written through the shared checkbox helper; its parameter handler
            // then enables or disables the tune button.
            PaneBase.HandleCheckboxBoundToParam(this.checkBoxLiveDisplay, this.liveDisplayEnabledParameter);
        }

        /// <summary>
        /// The chart bitmap is rebuilt at the new picture box size and redrawn from the current
        /// history.
        /// </summary>
        private void panelChart_Resize(object sender, EventArgs e)
        {
            if (this.tuneDisp != null)
            {
                this.tuneDisp.InitHistoryGraph(this.pictureBoxChart);
                this.tuneDisp.UpdateHistoryGraph();
            }
        }

        /// <summary>
        /// Applies a clicked top result to the device: lighting first, then exposure, gain and
        /// focus, with the grid greyed and disabled until both updates finish, then shows that
        /// sample's snapshot.
        /// </summary>
        private void dataGridViewBestThree_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            lock (this.tuneDisp)
            {
                if (this.dataGridViewBestThree.SelectedRows.Count > 0)
                {
                    // Note: technically row locking would be preferrable, with locking/disabling hover img producing this behavior.
                    // but it presents problems ATM.
                    this.dataGridViewBestThree.Enabled = false;
                    // Enabled is false at this point, so the cells are painted in the control
                    // color; Refresh paints that at once, before the updates below block the
                    // thread.
                    dataGridViewBestThree.DefaultCellStyle.BackColor = dataGridViewBestThree.Enabled ?
                        SystemColors.Window : SystemColors.Control;
                    dataGridViewBestThree.Refresh();

                    // Now handle line and image change.
                    int index = this.dataGridViewBestThree.SelectedRows[0].Index;
                    // ChangeSelection redraws the chart with the selected sample's light
                    // highlighted.
                    tuneDisp.ChangeSelection(index);
                    DataManTuneSample sample = (DataManTuneSample)tuneDisp.TopSamples[index];
                    // Both updates wait for their workers, so the grid is only enabled again once
                    // the device has the new settings.
                    UpdateIllumination(sample.Light.inner, sample.Light.outer);
                    UpdateExpGainFocus(sample.Parameters.exposure, sample.Parameters.gain, sample.Parameters.focus);

                    this.dataGridViewBestThree.Enabled = true;
                    dataGridViewBestThree.DefaultCellStyle.BackColor = dataGridViewBestThree.Enabled ?
                        SystemColors.Window : SystemColors.Control;
                    dataGridViewBestThree.Refresh();

                    Snapshot newSnapshot = tuneDisp.TopSamples.Count > index ? tuneDisp.TopSamples[index].Snapshot : sample.Snapshot;
                    UpdateViewerImage(newSnapshot);
                }
            }
        }

        /// <summary>
        /// A grid resize recomputes row heights, so the grid is refilled along with the status and
        /// progress.
        /// </summary>
        private void dataGridViewBestThree_Resize(object sender, EventArgs e)
        {
            // Refill grid with new appropriate row heights
            UpdateStatusMessage();
            UpdateProgressBar();
            UpdateTopResults();
        }

        /// <summary>
        /// Centers the two buttons with equal gaps; e.g. a 483 pixel group with two 119 pixel
        /// buttons gives gaps of (483 - 238) / 3 = 81, so the trigger starts at 81 and the live
        /// display at 281.
        /// </summary>
        private void splitContainerImageTopChartBottom_Layout(object sender, LayoutEventArgs e)
        {
            // Spread out buttons
            int triggerButtonWidth = this.buttonTrigger.Width;
            int liveDisplayButtonWidth = this.checkBoxLiveDisplay.Width;
            // The gap is clamped to zero when the group is narrower than both buttons.
            int buttonSpacing = System.Math.Max(0, (this.groupBoxImage.Width - triggerButtonWidth - liveDisplayButtonWidth) / 3);
            this.buttonTrigger.Left = buttonSpacing;
            this.checkBoxLiveDisplay.Left = 2 * buttonSpacing + triggerButtonWidth;
        }

        private void splitContainerBestThreeBottom_Layout(object sender, LayoutEventArgs e)
        {
            // Move lightControl up if you can.
            int desiredLocation = groupBoxTuneParams.Bottom - originalDistanceLightControlFromBottom;
            // Keeps the light control below the status label; e.g. with a group bottom of 300 and
            // a gap of 147 the desired top of 153 is above the label's bottom at 199, so 200 is
            // used.
            if (desiredLocation < labelStatusInfo.Bottom)
            {
                desiredLocation = labelStatusInfo.Bottom + 1;
            }
            lightControl.Top = desiredLocation;
        }

        /// <summary>
        /// Draws the color palette on the chart and shows the next illuminator color on the light
        /// control; calls with the manager as sender show the current color without advancing.
        /// </summary>
        private void buttonShowColors_Click(object sender, EventArgs e)
        {
            tuneDisp.ShowColors();
            if (!sender.Equals(this.mManager))
            {
                #region increment color
                colorIndex++;
                if (colorIndex >= colors.Length)
                {
                    colorIndex = 0;
                };
                #endregion
            }
            // The color description is turned into the light control's color enum and shown in the
            // label as well.
            String newcolor = colors[colorIndex];
            this.lightControl.Color = global::Cognex.GalnoRia.DataMan.UIBase.Controls.LightControlImageCache.ColorEnumFromDescription(newcolor);
            this.lightControl.Refresh();
            this.labelColor.Text = newcolor;
        }

        /// <summary>
        /// The light context menu does not open while tuning runs.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (this.mManager.TuningActive)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each menu item sends one string for the inner ring and one for the outer ring to
        /// UpdateIllumination.
        /// </summary>
        private void allOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateIllumination("SWNE", "SWNE");
        }

        private void allOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateIllumination("", "");
        }

        private void northsouthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateIllumination("SN", "SN");
        }

        private void eastwestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateIllumination("WE", "WE");
        }

        #endregion


        /// <summary>
        /// Passes on image transfer progress with a transfer message while it runs and the
        /// connected message once the value reaches the maximum.
        /// </summary>
        private void snapshotWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            if (this.IsDisposed)
                return;

            string statusMessage = null;
            if (e.Value < e.Maximum)
            {
                statusMessage = UIResources.GetString("StatusBarStatusTransferringImage");
            }
            else
            {
                statusMessage = UIResources.GetString("connectedString");
            }

            TaskProgressArgs args = new TaskProgressArgs(e.Minimum, e.Maximum, e.Value, statusMessage);
            this.OnProgressChanged(args);
        }
        #region ISnapshotViewer Members

        /// <summary>
        /// Saving is allowed only when the viewer currently holds an image.
        /// </summary>
        public bool ImageSaveEnabled
        {
            get { return viewer.Image != null; }
        }

        /// <summary>
        /// Fetches the snapshot through the shared helper with a forced new request and without
        /// forcing full resolution; the stored latest snapshot and transfer progress go along with
        /// it.
        /// </summary>
        public Snapshot GetSnapshot(bool fullResolution, bool isDragDrop, out bool fullResolutionFound)
        {
            bool fullResolutionForced = false;
            bool forceNew = true;
            Snapshot result = SnapshotViewerUtils.GetSnapshot(
                this,
                mManager,
                fullResolution,
                isDragDrop,
                fullResolutionForced,
                forceNew,
                this.latestSnapshot,
                this.snapshotWorker_ProgressChanged,
                out fullResolutionFound);
            return result;
        }

        /// <summary>
        /// The pane offers no zoom or size mode options: these report false and the zoom methods do
        /// nothing.
        /// </summary>
        public bool ImageSizeModeSettingSupported
        {
            get { return false; }
        }

        public bool ZoomOutEnabled
        {
            get { return false; }
        }

        public bool ZoomInEnabled
        {
            get { return false; }
        }

        public void ZoomIn(Point centerPos) { }
        public void ZoomOut(Point centerPos) { }
        public void FitImage(Point centerPos) { }

        /// <summary>
        /// Always reports Zoom, matching the viewer's designer setting; the setter ignores the
        /// value.
        /// </summary>
        public SizeMode ImageSizeMode
        {
            get
            {
                return SizeMode.Zoom;
            }
            set { }
        }

        public event EventHandler ImageDisplayed;

        /// <summary>
        /// Raised from UpdateViewerImage whenever a snapshot reaches the viewer.
        /// </summary>
        private void OnImageDisplayed(EventArgs e)
        {
            if (ImageDisplayed != null)
            {
                ImageDisplayed(this, e);
            }
        }

        #endregion

        #region TuneDisplay
        /// <summary>
        /// Holds the tuning state and results and draws the tuning history chart.
        /// </summary>
        private class TuneDisplay
        {
            /// <summary>
            /// The tuning state is set directly by the pane and updated from reports in
            /// ProcessTuneData; Canceled is never overwritten there.
            /// </summary>
            private TuneState tuneState;
            private string info;
            private int progress;
            private int topLightingSelection;
            /// <summary>
            /// Guards UpdateHistoryGraph against running again while a redraw is in progress.
            /// </summary>
            private bool updatingHistory;
            private PictureBox pictureBox;
            private Bitmap tuneBmp;
            private Graphics graphic;
            /// <summary>
            /// Static and filled once by the first instance; the 25 colors are black followed by
            /// two rounds of twelve hues, the second darker, and getLightIdColor picks one per
            /// light id.
            /// </summary>
            private static Color[] colors;
            /// <summary>
            /// Light id of the selected top result, or -1 when none is selected; it decides whether
            /// other lights are faded and which marker the chart draws.
            /// </summary>
            private int topLightId = -1;
            private List<DataManTuneSample> topSamples = new List<DataManTuneSample>();
            private List<DataManTuneSample> history = new List<DataManTuneSample>();

            // score weighting defaults
            private int maxBrightness = 47;
            /// <summary>
            /// The four weights sum to 187 by default and set the chart's threshold line;
            /// maxBrightness sets the X scale.
            /// </summary>
            private int weightTime = 100;
            private int weightUEC = 50;
            private int weightContrast = 25;
            private int weightBrightness = 12;

            /// <summary>
            /// Only the first instance builds the shared palette; later instances reuse it.
            /// </summary>
            internal TuneDisplay()
            {
                if (colors == null)
                {
                    colors = new Color[]{ Color.FromArgb(0, 0, 0),
                                          Color.FromArgb(252, 0, 0),
                                          Color.FromArgb(189, 63, 0),
                                          Color.FromArgb(126, 126, 0),
                                          Color.FromArgb(63, 189, 0),
                                          Color.FromArgb(0, 252, 0),
                                          Color.FromArgb(0, 189, 63),
                                          Color.FromArgb(0, 126, 126),
                                          Color.FromArgb(0, 63, 189),
                                          Color.FromArgb(0, 0, 252),
                                          Color.FromArgb(63, 0, 189),
                                          Color.FromArgb(126, 0, 126),
                                          Color.FromArgb(189, 0, 63),
                                          Color.FromArgb(124, 0, 0),
                                          Color.FromArgb(93, 31, 0),
                                          Color.FromArgb(62, 62, 0),
                                          Color.FromArgb(31, 93, 0),
                                          Color.FromArgb(0, 124, 0),
                                          Color.FromArgb(0, 93, 31),
                                          Color.FromArgb(0, 62, 62),
                                          Color.FromArgb(0, 31, 93),
                                          Color.FromArgb(0, 0, 124),
                                          Color.FromArgb(31, 0, 93),
                                          Color.FromArgb(62, 0, 62),
                                          Color.FromArgb(93, 0, 31)};
                }
            }

            /// <summary>
            /// Clears progress, info, selection, top samples and history, but keeps the state, the
            /// weights and the chart bitmap.
            /// </summary>
            internal void InitTuneData()
            {
                this.progress = 0;
                this.info = "";
                this.topLightingSelection = 0;
                this.topSamples.Clear();
                this.history.Clear();
            }

            /// <summary>
            /// Maps each report status to the matching state; any other status gives None.
            /// </summary>
            private static TuneState TuneStateFromTuneStatus(DataManTuneDataStatus status)
            {
                switch (status)
                {
                    case DataManTuneDataStatus.Running:
                        return TuneState.Running;
                    case DataManTuneDataStatus.Finished:
                        return TuneState.Finished;
                    case DataManTuneDataStatus.Failed:
                        return TuneState.Failed;
                    case DataManTuneDataStatus.Canceled:
                        return TuneState.Canceled;
                    default:
                        return TuneState.None;
                }
            }

            /// <summary>
            /// Updates the state, progress and history from a report; on Finished or Failed it also
            /// takes the info text and adds the top samples in position order.
            /// </summary>
            internal void ProcessTuneData(DataManReadResult result)
            {
                DataManTuneData tuneData = result.TuneData;
                // A Canceled state is kept, so reports arriving after a cancel do not change it.
                if (this.tuneState == TuneState.Started || this.tuneState == TuneState.Running ||
                    this.tuneState == TuneState.Finished || this.tuneState == TuneState.Failed ||
                    this.tuneState == TuneState.None)
                {
                    this.tuneState = TuneStateFromTuneStatus(tuneData.Status);
                }
                this.progress = tuneData.Progress;

                switch (tuneData.Status)
                {
                    case DataManTuneDataStatus.Running:
                        // A running report replaces the history list with the report's list only
                        // when that list is not empty.
                        if (tuneData.History != null && tuneData.History.Count > 0)
                        {
                            this.history = tuneData.History;
                        }
                        break;
                    case DataManTuneDataStatus.Finished:
                    case DataManTuneDataStatus.Failed:
                        this.info = tuneData.Info;
                        // For each position 0 to count - 1 the first sub-result holding that
                        // position is added, so three results at positions 2, 0, 1 are added as 0,
                        // 1, 2; positions outside that range are never added.
                        if (result.MulticodeResults != null && result.MulticodeResults.Count > 0)
                        {
                            // collect the samples ordered by their position
                            for (int position = 0; position < result.MulticodeResults.Count; position++)
                            {
                                foreach (DataManReadResult subResult in result.MulticodeResults)
                                {
                                    if (subResult.TuneData.Sample != null && subResult.TuneData.Sample.Position == position)
                                    {
                                        this.topSamples.Add(subResult.TuneData.Sample);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// Clamps a negative id to the first color and wraps ids past the end, e.g. id 30 with
            /// 25 colors gives color 30 % 25 = 5.
            /// </summary>
            private static Color getLightIdColor(int id)
            {
                int lowerBound = colors.GetLowerBound(0);
                int upperBound = colors.GetUpperBound(0);
                if (id < lowerBound)
                {
                    id = lowerBound;
                }
                if (id > upperBound)
                {
                    id = lowerBound + id % colors.Length;
                }
                return colors[id];
            }

            /// <summary>
            /// Moves each channel halfway to white, e.g. (252, 0, 0) gives (253, 127, 127) through
            /// integer arithmetic.
            /// </summary>
            private Color fadeColor(Color color)
            {
                int red = color.R;
                int green = color.G;
                int blue = color.B;
                int fade = 4;
                red += (255 - red) * fade / 8;
                green += (255 - green) * fade / 8;
                blue += (255 - blue) * fade / 8;
                return Color.FromArgb(red, green, blue);
            }

            /// <summary>
            /// Returns a 15 x 15 white bitmap with a 7 pixel dot in the light's color for the
            /// grid's result column.
            /// </summary>
            internal static Bitmap CreateColorDotBitmap(DataManTuneSample sample)
            {
                Bitmap bitmap = new Bitmap(15, 15);
                using (Graphics graph = Graphics.FromImage(bitmap))
                {
                    graph.Clear(Color.White);
                    Color dotColor = getLightIdColor(sample.Light.id);
                    Brush brush = new SolidBrush(dotColor);
                    graph.FillEllipse(brush, 4, 4, 7, 7);
                }
                return bitmap;
            }

            /// <summary>
            /// Creates a bitmap the size of the picture box and a Graphics on it; a box with no
            /// width or height leaves the previous binding in place.
            /// </summary>
            internal void InitHistoryGraph(PictureBox picBox)
            {
                if (picBox.Height > 0 && picBox.Width > 0)
                {
                    this.pictureBox = picBox;
                    this.tuneBmp = new Bitmap(picBox.Width, picBox.Height);
                    picBox.Image = this.tuneBmp;
                    this.graphic = Graphics.FromImage(this.tuneBmp);
                }
            }

            /// <summary>
            /// Scales brightness 0 to maxBrightness across the width minus 24 pixels, then adds 4
            /// pixels plus the low four bits of the light id to spread lights apart; e.g.
            /// brightness 47, width 483, id 5 gives 459 + 5 + 4 = 468.
            /// </summary>
            private int brightnessToX(int brightness, int idOffset)
            {
                return brightness * (this.tuneBmp.Width - 24) / this.maxBrightness + (idOffset & 15) + 4;
            }

            /// <summary>
            /// Maps quality 0 to 1000 onto the height, with 4 pixel margins and 0 at the bottom;
            /// e.g. with height 209, quality 0 gives 205 and 1000 gives 4.
            /// </summary>
            private int qualityToY(int quality)
            {
                return this.tuneBmp.Height - (quality * (this.tuneBmp.Height - 8) / 1000 + 4);
            }

            private int brightnessToX(DataManTuneSample sample)
            {
                return brightnessToX(sample.Brightness, sample.Light.id);
            }

            private int qualityToY(DataManTuneSample sample)
            {
                return qualityToY(sample.Quality);
            }

            /// <summary>
            /// Stacks the brightness, contrast, UEC and time parts of a sample's score as colored
            /// segments at its X, then circles the total; samples with a zero or negative score are
            /// not drawn.
            /// </summary>
            internal void DrawCompositeScoreLine(DataManTuneSample sample)
            {
                if (sample.NormScore > 0)
                {
                    Pen timePen = new Pen(Color.FromArgb(0, 255, 0));
                    Pen uecPen = new Pen(Color.FromArgb(0, 0, 255));
                    Pen contrastPen = new Pen(Color.FromArgb(255, 0, 0));
                    Pen brightnessPen = new Pen(Color.FromArgb(200, 200, 0));

                    // stack the score parts on top of each other
                    int score = sample.NormBrightness;
                    // Each segment starts where the last ended, e.g. parts of 100 and 200 give
                    // segments from quality 0 to 100 and 100 to 300.
                    int bottomY = qualityToY(0);
                    int topY = qualityToY(score);
                    this.graphic.DrawLine(brightnessPen, sample.X, bottomY, sample.X, topY);

                    score += sample.NormContrast;
                    bottomY = topY;
                    topY = qualityToY(score);
                    this.graphic.DrawLine(contrastPen, sample.X, bottomY, sample.X, topY);

                    score += sample.NormUEC;
                    bottomY = topY;
                    topY = qualityToY(score);
                    this.graphic.DrawLine(uecPen, sample.X, bottomY, sample.X, topY);

                    score += sample.NormTime;
                    bottomY = topY;
                    topY = qualityToY(score);
                    this.graphic.DrawLine(timePen, sample.X, bottomY, sample.X, topY);

                    topY = qualityToY(sample.NormScore);
                    this.graphic.DrawEllipse(brightnessPen, sample.X - 1, topY - 1, 4, 4);
                }
            }

            /// <summary>
            /// Draws every palette color in rows 20 pixels apart, starting a new row when the next
            /// dot would pass the box width minus 8.
            /// </summary>
            internal void ShowColors()
            {
                if (this.graphic == null)
                    return;

                this.graphic.Clear(Color.White);
                int x = 20;
                int y = 20;
                for (int i = 0; i < colors.Length; i++)
                {
                    SolidBrush brush = new SolidBrush(colors[i]);
                    this.graphic.FillEllipse(brush, x, y, 7, 7);
                    x += 20;
                    if (x > this.pictureBox.Width - 8)
                    {
                        x = 20;
                        y += 20;
                    }
                }
                this.pictureBox.Invalidate();
            }

            /// <summary>
            /// Clears the chart to white and repaints; the history reappears on the next
            /// UpdateHistoryGraph.
            /// </summary>
            internal void HideColors()
            {
                if (this.graphic != null)
                {
                    this.graphic.Clear(Color.White);
                }
                this.pictureBox.Invalidate();
            }

            /// <summary>
            /// Redraws the whole chart from the history: the threshold line, a dot per sample,
            /// lines joining consecutive current samples of one light above the threshold, and a
            /// marker for the latest sample or the selected top result.
            /// </summary>
            internal void UpdateHistoryGraph()
            {
                if (!this.updatingHistory && this.history.Count > 0)
                {
                    try
                    {
                        this.updatingHistory = true;
                        // Locks on itself, the same object the pane locks when filling the grid
                        // and handling row clicks.
                        lock (this)
                        {
                            DataManTuneSample latestSample = this.history[this.history.Count - 1];
                            // The top light id is only taken from a valid selection index; -1 from
                            // ChangeSelection or an empty list gives no highlighted light.
                            if (this.topSamples.Count > this.topLightingSelection && this.topLightingSelection >= 0)
                            {
                                this.topLightId = this.topSamples[this.topLightingSelection].Light.id;
                            }
                            else
                            {
                                this.topLightId = -1;
                            }
                            // The sort comparison reads this static value, so it has to be set
                            // before the sort.
                            DataManTuneSample.TopLightId = this.topLightId;
                            this.history.Sort(new Comparison<DataManTuneSample>(DataManTuneSample.Compare));

                            DataManTuneSample previousSample = this.history[0];
                            this.graphic.Clear(Color.White);

                            // threshold line
                            Pen thresholdPen = new Pen(Color.FromArgb(0, 0, 0));
                            int weightSum = this.weightTime + this.weightUEC + this.weightContrast + this.weightBrightness;
                            // The threshold is the share of contrast and brightness in the total
                            // weight; with the defaults 1000 * 37 / 187 = 197, which at height 209
                            // lies at Y 166.
                            int threshold = 1000 * (this.weightContrast + this.weightBrightness) / weightSum;
                            int thresholdY = qualityToY(threshold);
                            this.graphic.DrawLine(thresholdPen, 0, thresholdY, this.tuneBmp.Width, thresholdY);

                            Color color;
                            // Each sample's X and Y are stored on it, so later lines and markers
                            // reuse the positions from this pass.
                            foreach (DataManTuneSample sample in this.history)
                            {
                                sample.X = brightnessToX(sample);
                                sample.Y = qualityToY(sample);
                                color = getLightIdColor(sample.Light.id);

                                bool notTopLight = false;
                                // With a top light selected, samples of every other light are
                                // faded; with none selected, only samples that are not current are
                                // faded.
                                if (this.topLightId >= 0)
                                {
                                    notTopLight = true;
                                    if (this.topLightId == sample.Light.id)
                                    {
                                        notTopLight = false;
                                    }
                                }

                                if (!sample.Current || notTopLight)
                                {
                                    color = fadeColor(color);
                                }
                                else if (previousSample.Current && previousSample.Light.id == sample.Light.id &&
                                         previousSample.Y < thresholdY && sample.Y < thresholdY)
                                {
                                    // The line is drawn only between current samples of the same
                                    // light that both lie above the threshold, since a smaller Y
                                    // is higher quality.
                                    Pen linePen = new Pen(color);
                                    this.graphic.DrawLine(linePen, previousSample.X, previousSample.Y, sample.X, sample.Y);
                                }

                                SolidBrush brush = new SolidBrush(color);
                                this.graphic.FillEllipse(brush, sample.X - 4, sample.Y - 4, 7, 7);
                                previousSample = sample;
                            }

                            // With no top light selected the latest sample gets an 11 pixel ring;
                            // after the run, a selected top result gets a vertical line through
                            // its X.
                            if (this.topLightId == -1)
                            {
                                // mark the latest sample
                                color = getLightIdColor(latestSample.Light.id);
                                Pen circlePen = new Pen(color);
                                this.graphic.DrawEllipse(circlePen, latestSample.X - 6, latestSample.Y - 6, 11, 11);
                            }
                            else if (this.tuneState != TuneState.Started && this.tuneState != TuneState.Running)
                            {
                                // mark the selected top result
                                DataManTuneSample topSample = this.topSamples[this.topLightingSelection];
                                color = getLightIdColor(topSample.Light.id);
                                Pen selectionPen = new Pen(color);
                                topSample.X = brightnessToX(topSample);
                                this.graphic.DrawLine(selectionPen, topSample.X, 0, topSample.X, this.tuneBmp.Height);
                            }
                        }
                        // The picture box repaints the changed bitmap; the finally block clears
                        // the guard even if drawing throws.
                        this.pictureBox.Invalidate();
                    }
                    finally
                    {
                        this.updatingHistory = false;
                    }
                }
            }

            /// <summary>
            /// Stores the selected top result index, -1 for none, and redraws the chart to
            /// highlight its light.
            /// </summary>
            internal void ChangeSelection(int index)
            {
                this.topLightingSelection = index;
                UpdateHistoryGraph();
            }

            /// <summary>
            /// The pane sets the state directly, e.g. Started, Canceled or None, as well as through
            /// ProcessTuneData.
            /// </summary>
            internal TuneState State
            {
                get { return this.tuneState; }
                set { this.tuneState = value; }
            }

            internal string Info
            {
                get { return this.info; }
            }

            internal int Progress
            {
                get { return this.progress; }
            }

            internal int TopLightingSelection
            {
                get { return this.topLightingSelection; }
                set { this.topLightingSelection = value; }
            }

            /// <summary>
            /// The live list is returned, so the pane's reads and the updates from ProcessTuneData
            /// share it; callers lock on this object while using it.
            /// </summary>
            internal List<DataManTuneSample> TopSamples
            {
                get { return this.topSamples; }
            }

            /// <summary>
            /// The scale and weights are set from the pane's parameter handlers and read when the
            /// chart is drawn.
            /// </summary>
            internal int MaxBrightness
            {
                get { return this.maxBrightness; }
                set { this.maxBrightness = value; }
            }

            internal int WeightTime
            {
                get { return this.weightTime; }
                set { this.weightTime = value; }
            }

            internal int WeightUEC
            {
                get { return this.weightUEC; }
                set { this.weightUEC = value; }
            }

            internal int WeightContrast
            {
                get { return this.weightContrast; }
                set { this.weightContrast = value; }
            }

            internal int WeightBrightness
            {
                get { return this.weightBrightness; }
                set { this.weightBrightness = value; }
            }
        }
        #endregion

    }
    #endregion
}
