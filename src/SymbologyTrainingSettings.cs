/*
 * Shows and edits the per-symbology training settings of a reader on one tab page: two global
 * checkboxes, then one group each for Data Matrix, QR, DotCode, 1D and Vericode, with a
 * model-information label and an untrain button. Init looks up each setting by path through the
 * manager and hides the controls whose parameter is absent. It then subscribes to value changes
 * and stacks the visible groups top to bottom, sizing the page to fit. Parameter changes reach the
 * controls through the ValueChanged handlers, and checkbox changes go back by writing the
 * parameter's Value. Untrain clicks start a delete-train-data worker obtained from the manager,
 * and UnInit detaches what Init attached and cancels a worker that is still running.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Business;
using static Cognex.GalnoRia.DataMan.UIBase.ManagerBase;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.Utils;
using BribeRel.SetupTool.UI;

namespace Cognex.GalnoRia.DataMan.UI
{
    /// <summary>
    /// Tab page whose controls mirror manager parameters; the parameter fields are assigned only in
    /// Init, so the checkbox and button handlers depend on Init having run and bound their
    /// parameter first.
    /// </summary>
    public class SymbologyTrainingSettings : PaneTabPageBase
    {
        # region Variables

        /// <summary>
        /// A single worker shared by all five untrain buttons: while it reports IsWorking, every
        /// untrain click is ignored, whatever its symbology, and UnInit cancels it if it is still
        /// running.
        /// </summary>
        private TransmitDeleteTrainDataWorker deleteModelWorker = null;

        /// <summary>
        /// Each parameter field is paired with the path string below it; Init resolves the path
        /// with mManager.CurrentParameter and casts the result, so the field stays null when the
        /// manager returns nothing for that path, and the bound controls are then hidden.
        /// </summary>
        private BooleanParameter incrementalTrainingParameter;
        private string incrementalTrainingPathId = @"/Decoder/Incremental training";
        private BooleanParameter disableUntrainedSymbologiesParameter;
        private string disableUntrainedSymbologiesPathId = @"/Decoder/Disable untrained decoders";

        /// <summary>
        /// Model-information text per symbology; SetTrainInfo copies it into the matching label,
        /// translating the untrained value and deciding on a tooltip.
        /// </summary>
        private TextParameter learnedInfoDMParameter;
        private string learnedInfoDMPathId = @"/Data Matrix/Learning/Model Information";
        /// <summary>
        /// Created here so that SetLanguage can title the QR group even before Init; Init replaces
        /// it with a fresh instance bound to the manager, and it is never set to null.
        /// </summary>
        private QRCodeParameters qrParams = new QRCodeParameters();
        private TextParameter learnedInfoQRParameter;
        private string learnedInfoQRPathId = @"/QR/Learning/Model Information";
        private TextParameter learnedInfoDotCodeParameter;
        private string learnedInfoDotCodePathId = @"/DotCode/Learning/Model Information";
        private TextParameter learnedInfo1DParameter;
        private string learnedInfo1DPathId = @"/1D Barcode/Learning/Model Information";
        private TextParameter learnedInfoVericodeParameter;
        private string learnedInfoVericodePathId = @"/Vericode/Learning/Model Information";
        /// <summary>
        /// Bound to checkBoxOrientation1D in both directions, and the only setting inside a
        /// symbology group that also gets table-view nodes.
        /// </summary>
        private BooleanParameter orientation1DParameter;
        private string orientation1DPathId = @"/1D Barcode/Learning/Learn Orientation";

        /// <summary>
        /// Learned flags: each one enables or disables its symbology's untrain button and is
        /// checked again in the click handler before any delete starts.
        /// </summary>
        private BooleanParameter isLearnedDMParameter;
        private string isLearnedDMPathId = @"/Data Matrix/Learning/Learned";
        private BooleanParameter isLearnedQRParameter;
        private string isLearnedQRPathId = @"/QR/Learning/Learned";
        private BooleanParameter isLearnedDotCodeParameter;
        private string isLearnedDotCodePathId = @"/DotCode/Learning/Learned";
        private BooleanParameter isLearned1DParameter;
        private string isLearned1DPathId = @"/1D Barcode/Learning/Learned";
        private BooleanParameter isLearnedVericodeParameter;
        private string isLearnedVericodePathId = @"/Vericode/Learning/Learned";

        /// <summary>
        /// When present, this flag alone decides whether the Vericode group is visible, both in
        /// Init and on every later change.
        /// </summary>
        private BooleanParameter vericodeIsLicenseValidParameter;
        private string vericodeIsLicenseValidPathId = @"/Vericode/Is License Valid";

        # endregion

        /// <summary>
        /// The ordinals 0 to 4 index the parallel arrays built in SetTrainInfo, so any member added
        /// or reordered here must be matched in those three arrays.
        /// </summary>
        private enum CodeGroup
        {
            DM,
            QR,
            DotCode,
            OneD,
            Vericode
        }

        /// <summary>
        /// Only builds the controls; no parameter is bound and no layout is computed until Init.
        /// </summary>
        public SymbologyTrainingSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies one symbology's model information into its label, choosing parameter, label and
        /// tooltip by the enum ordinal; for example CodeGroup.OneD is 3 and selects
        /// learnedInfo1DParameter, label1dInfo and toolTipModelInfo1D. Nothing happens while the
        /// parameter is null, as before Init or when its path was not found.
        /// </summary>
        private void SetTrainInfo(CodeGroup group)
        {
            TextParameter[] learnedInfoParameters = new TextParameter[] { learnedInfoDMParameter, learnedInfoQRParameter, learnedInfoDotCodeParameter, learnedInfo1DParameter, learnedInfoVericodeParameter };
            Label[] labelForInfos = new Label[] { labelDMInfo, labelQRInfo, labelDotCodeInfo, label1dInfo, labelVericodeInfo };
            ToolTip[] toolTipsForInfo = new ToolTip[] { toolTipModelInfoDM, toolTipModelInfoQR, toolTipModelInfoDotCode, toolTipModelInfo1D, toolTipModelInfoVericode };

            TextParameter parameter = learnedInfoParameters[(int)group];
            Label label = labelForInfos[(int)group];
            ToolTip toolTip = toolTipsForInfo[(int)group];
            if (parameter != null)
            {
                // The untrained state arrives as the English resource text, so it is matched
                // against that and shown as the localized text instead; any tooltip from a
                // previous value is removed.
                if (parameter.ValueString == UIResources.GetString("sbUntrainedEnglish"))
                {
                    label.Text = UIResources.GetString("sbUntrained");
                    toolTip.SetToolTip(label, string.Empty);
                }
                else
                {
                    label.Text = parameter.ValueString;

                    // The labels have AutoEllipsis and a fixed width (188 pixels as laid out), so
                    // wider text is cut off; measuring the value with the label's font decides
                    // whether the full text is offered as a tooltip. An empty tooltip string
                    // removes one left over from an earlier, longer value.
                    using (System.Drawing.Graphics g = label.CreateGraphics())
                    {
                        if (g.MeasureString(parameter.ValueString, label.Font).ToSize().Width > label.Width)
                        {
                            toolTip.SetToolTip(label, parameter.ValueString);
                        }
                        else
                        {
                            toolTip.SetToolTip(label, string.Empty);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reapplies localized captions to every control, then refreshes the five info labels so
        /// that an untrained state is shown in the current language; SetTrainInfo skips groups
        /// whose parameter is not yet bound.
        /// </summary>
        public override void SetLanguage()
        {
            Text = UIResources.GetString("tcSymbologyTraining");
            checkBoxIncrementalTraining.Text = UIResources.GetString("cbIncrementalTraining");
            checkBoxDisableUntrainedSymbologies.Text = UIResources.GetString("cbDisableUntrainedSymbologies");

            groupBoxTrainingDM.Text = UIResources.GetString("gbDataMatrix");
            // The QR group title comes from qrParams instead of a fixed resource, so it follows
            // whatever the current QR setup reports.
            string qrCodeForModelDescription = qrParams.GetLabelForCurrentSetup();
            groupBoxTrainingQR.Text = qrCodeForModelDescription;
            groupBoxTrainingDotCode.Text = UIResources.GetString("gbDotCode");
            // The 1D group title depends on the LinearDecoding feature key. Before Init there is
            // no manager to ask, and the stacked title is shown.
            if (mManager == null)
                groupBoxTraining1dBarcode.Text = UIResources.GetString("gb1DBarcodeStacked");
            else
            if (mManager.HasFeatureKeys(FeatureKey.LinearDecoding))
                groupBoxTraining1dBarcode.Text = UIResources.GetString("gb1DBarcode");
            else
                groupBoxTraining1dBarcode.Text = UIResources.GetString("gb1DBarcodeStacked");
            groupBoxTrainingVericode.Text = UIResources.GetString("VericodeTradeMark");


            // All five model-information boxes share one caption; only the outer group titles
            // differ by symbology.
            groupBoxModelInfoDM.Text = UIResources.GetString("lblModelInformation");
            groupBoxModelInfoQR.Text = UIResources.GetString("lblModelInformation");
            groupBoxModelInfoDotCode.Text = UIResources.GetString("lblModelInformation");
            groupBoxModelInfo1D.Text = UIResources.GetString("lblModelInformation");
            groupBoxModelInfoVericode.Text = UIResources.GetString("lblModelInformation");
            // Checkbox and untrain button captions come from resources, replacing the placeholder
            // texts set in InitializeComponent.
            checkBoxOrientation1D.Text = UIResources.GetString("cbTrainOrientation2");
            buttonUnTrainDataMatrix.Text = UIResources.GetString("bxpCodeTypeLearned");
            buttonUnTrainQRCode.Text = UIResources.GetString("bxpCodeTypeLearned");
            buttonUnTrainDotCode.Text = UIResources.GetString("bxpCodeTypeLearned");
            buttonUnTrainBarcode.Text = UIResources.GetString("bxpCodeTypeLearned");
            buttonUnTrainVericode.Text = UIResources.GetString("bxpCodeTypeLearned");

            SetTrainInfo(CodeGroup.DM);
            SetTrainInfo(CodeGroup.QR);
            SetTrainInfo(CodeGroup.DotCode);
            SetTrainInfo(CodeGroup.OneD);
            SetTrainInfo(CodeGroup.Vericode);
        }





        /// <summary>
        /// Binds the page to parentManager: resolves every parameter by path, registers table-view
        /// nodes and content parameters, subscribes the ValueChanged handlers, sets initial control
        /// state and lays out the visible symbology groups from top to bottom.
        /// </summary>
        public void Init(ManagerBase parentManager)
        {
            // Layout cursor starting at the Data Matrix group's laid-out top (67); each visible
            // group is placed at the cursor, which then advances by that group's height.
            int bottom = groupBoxTrainingDM.Top;

            mManager = parentManager;
            // Every parameter that resolves is added to this list; the unresolved ones are left
            // out along with their controls.
            mContentParameters = new System.Collections.ArrayList();
            mContentParameters.Clear();

            // The table view is rebuilt from a cleared state: the header node for this page first,
            // then one node per bound checkbox in the order added below.
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            incrementalTrainingParameter = (BooleanParameter)mManager.CurrentParameter(incrementalTrainingPathId);
            if (incrementalTrainingParameter == null)
                checkBoxIncrementalTraining.Visible = false;
            else
            {
                mContentParameters.Add(incrementalTrainingParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxIncrementalTraining, incrementalTrainingParameter));

                // Subscribed before Checked is set, so the checkbox and parameter stay in step
                // from here on.
                incrementalTrainingParameter.ValueChanged += new ParameterValueChangedHandler(incrementalTrainingParameter_ValueChanged);

                // Setting Checked raises CheckedChanged only when it differs from the current
                // state, which writes the same value back to the parameter; since WinForms raises
                // the event only on an actual change, the round trip stops there.
                checkBoxIncrementalTraining.Checked = incrementalTrainingParameter.Value;

                checkBoxIncrementalTraining.Visible = true;
            }

            disableUntrainedSymbologiesParameter = (BooleanParameter)mManager.CurrentParameter(disableUntrainedSymbologiesPathId);
            if (disableUntrainedSymbologiesParameter == null)
                checkBoxDisableUntrainedSymbologies.Visible = false;
            else
            {
                mContentParameters.Add(disableUntrainedSymbologiesParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxDisableUntrainedSymbologies, disableUntrainedSymbologiesParameter));

                disableUntrainedSymbologiesParameter.ValueChanged += new ParameterValueChangedHandler(disableUntrainedSymbologiesParameter_ValueChanged);

                // Same two-way binding as the incremental-training checkbox, with its own
                // table-view node.
                checkBoxDisableUntrainedSymbologies.Checked = disableUntrainedSymbologiesParameter.Value;
                checkBoxDisableUntrainedSymbologies.Visible = true;
            }

            // isVisible records whether any parameter of the current group exists; it is reset
            // before each group and decides whether the group is shown and placed.
            bool isVisible = false;
            learnedInfoDMParameter = (TextParameter)mManager.CurrentParameter(learnedInfoDMPathId);
            if (learnedInfoDMParameter == null)
            {
                labelDMInfo.Visible = false;
                buttonUnTrainDataMatrix.Visible = false;
            }
            else
            {
                isVisible = true;
                mContentParameters.Add(learnedInfoDMParameter);
                learnedInfoDMParameter.ValueChanged += new ParameterValueChangedHandler(learnedInfoDMParameter_ValueChanged);

                // Fills the label right away so the page shows the current model information
                // before any change arrives.
                SetTrainInfo(CodeGroup.DM);

                labelDMInfo.Visible = true;
                buttonUnTrainDataMatrix.Visible = true;
            }

            // This check runs after the info check, so the untrain button ends up visible exactly
            // when the learned flag exists, whatever the info parameter did; it starts enabled
            // only when the symbology is currently learned.
            isLearnedDMParameter = (BooleanParameter)mManager.CurrentParameter(isLearnedDMPathId);
            if (isLearnedDMParameter == null)
                buttonUnTrainDataMatrix.Visible = false;
            else
            {
                mContentParameters.Add(isLearnedDMParameter);
                isVisible = true;
                buttonUnTrainDataMatrix.Visible = true;
                buttonUnTrainDataMatrix.Enabled = isLearnedDMParameter.Value;
                isLearnedDMParameter.ValueChanged += new ParameterValueChangedHandler(isLearnedDMParameter_ValueChanged);
            }

            // A group with neither parameter is hidden and takes no space in the layout below.
            groupBoxTrainingDM.Visible = isVisible;

            if (isVisible)
            {
                // A 6-pixel gap goes before every group except one placed at the starting top.
                // With all groups shown: DM at 67, cursor 138; QR at 138 + 6 = 144, cursor 215;
                // DotCode 221; 1D 298; Vericode 375, cursor 446.
                if (bottom > groupBoxTrainingDM.Top)
                    bottom += 6;

                groupBoxTrainingDM.Top = bottom;
                bottom += groupBoxTrainingDM.Height;
            }

            isVisible = false;
            // A fresh QRCodeParameters is initialized against this manager; UnInit releases it
            // with the same manager.
            qrParams = new QRCodeParameters();
            qrParams.Init(mManager);
            learnedInfoQRParameter = (TextParameter)mManager.CurrentParameter(learnedInfoQRPathId);
            if (learnedInfoQRParameter == null)
            {
                labelQRInfo.Visible = false;
                buttonUnTrainQRCode.Visible = false;
            }
            else
            {
                isVisible = true;
                mContentParameters.Add(learnedInfoQRParameter);
                learnedInfoQRParameter.ValueChanged += new ParameterValueChangedHandler(learnedInfoQRParameter_ValueChanged);

                SetTrainInfo(CodeGroup.QR);

                labelQRInfo.Visible = true;
                buttonUnTrainQRCode.Visible = true;
            }

            isLearnedQRParameter = (BooleanParameter)mManager.CurrentParameter(isLearnedQRPathId);
            if (isLearnedQRParameter == null)
                buttonUnTrainQRCode.Visible = false;
            else
            {
                mContentParameters.Add(isLearnedQRParameter);
                isVisible = true;
                buttonUnTrainQRCode.Visible = true;
                buttonUnTrainQRCode.Enabled = isLearnedQRParameter.Value;
                isLearnedQRParameter.ValueChanged += new ParameterValueChangedHandler(isLearnedQRParameter_ValueChanged);
            }

            groupBoxTrainingQR.Visible = isVisible;

            if (isVisible)
            {
                // Compared with the DM group's top, which equals the starting cursor whether or
                // not DM was placed, so the gap is added only when some earlier group took space.
                // If DM is hidden the cursor is still 67 and QR moves up to 67 without a gap.
                if (bottom > groupBoxTrainingDM.Top)
                    bottom += 6;

                groupBoxTrainingQR.Top = bottom;
                bottom += groupBoxTrainingQR.Height;
            }

            isVisible = false;
            learnedInfoDotCodeParameter = (TextParameter)mManager.CurrentParameter(learnedInfoDotCodePathId);
            if (learnedInfoDotCodeParameter == null)
            {
                labelDotCodeInfo.Visible = false;
                buttonUnTrainDotCode.Visible = false;
            }
            else
            {
                isVisible = true;
                mContentParameters.Add(learnedInfoDotCodeParameter);
                learnedInfoDotCodeParameter.ValueChanged += new ParameterValueChangedHandler(learnedInfoDotCodeParameter_ValueChanged);

                SetTrainInfo(CodeGroup.DotCode);

                labelDotCodeInfo.Visible = true;
                buttonUnTrainDotCode.Visible = true;
            }

            // Same handling as the other learned flags: the button's visibility follows this
            // parameter, and its enabled state follows the value.
            isLearnedDotCodeParameter = (BooleanParameter)mManager.CurrentParameter(isLearnedDotCodePathId);
            if (isLearnedDotCodeParameter == null)
                buttonUnTrainDotCode.Visible = false;
            else
            {
                mContentParameters.Add(isLearnedDotCodeParameter);
                isVisible = true;
                buttonUnTrainDotCode.Visible = true;
                buttonUnTrainDotCode.Enabled = isLearnedDotCodeParameter.Value;
                isLearnedDotCodeParameter.ValueChanged += new ParameterValueChangedHandler(isLearnedDotCodeParameter_ValueChanged);
            }
            groupBoxTrainingDotCode.Visible = isVisible;

            if (isVisible)
            {
                if (bottom > groupBoxTrainingDM.Top)
                    bottom += 6;

                groupBoxTrainingDotCode.Top = bottom;
                bottom += groupBoxTrainingDotCode.Height;
            }

            isVisible = false;
            // The 1D group has three parameters; any one of them existing is enough to show the
            // group.
            learnedInfo1DParameter = (TextParameter)mManager.CurrentParameter(learnedInfo1DPathId);
            if (learnedInfo1DParameter == null)
            {
                label1dInfo.Visible = false;
                buttonUnTrainBarcode.Visible = false;
            }
            else
            {
                isVisible = true;
                mContentParameters.Add(learnedInfo1DParameter);
                learnedInfo1DParameter.ValueChanged += new ParameterValueChangedHandler(learnedInfo1DParameter_ValueChanged);

                SetTrainInfo(CodeGroup.OneD);

                label1dInfo.Visible = true;
                buttonUnTrainBarcode.Visible = true;
            }

            orientation1DParameter = (BooleanParameter)mManager.CurrentParameter(orientation1DPathId);
            if (orientation1DParameter == null)
                checkBoxOrientation1D.Visible = false;
            else
            {
                mContentParameters.Add(orientation1DParameter);
                // A header node for the 1D group is added just before the orientation checkbox
                // node, so the checkbox appears under that heading in the table view.
                AddTableViewNode(new TableViewHeaderNode(groupBoxTraining1dBarcode, 2,false));
                AddTableViewNode(new TableViewBooleanNode(checkBoxOrientation1D, orientation1DParameter));
                isVisible = true;
                checkBoxOrientation1D.Visible = true;
                checkBoxOrientation1D.Checked = orientation1DParameter.Value;
                orientation1DParameter.ValueChanged += new ParameterValueChangedHandler(orientation1DParameter_ValueChanged);
            }

            isLearned1DParameter = (BooleanParameter)mManager.CurrentParameter(isLearned1DPathId);
            if (isLearned1DParameter == null)
                buttonUnTrainBarcode.Visible = false;
            else
            {
                mContentParameters.Add(isLearned1DParameter);
                isVisible = true;
                buttonUnTrainBarcode.Visible = true;
                buttonUnTrainBarcode.Enabled = isLearned1DParameter.Value;
                isLearned1DParameter.ValueChanged += new ParameterValueChangedHandler(isLearned1DParameter_ValueChanged);
            }

            // Visible when the info text, the orientation flag or the learned flag exists.
            groupBoxTraining1dBarcode.Visible = isVisible;

            if (isVisible)
            {
                if (bottom > groupBoxTrainingDM.Top)
                    bottom += 6;

                groupBoxTraining1dBarcode.Top = bottom;
                bottom += groupBoxTraining1dBarcode.Height;
            }

            // For Vericode the info and learned parameters only govern the label and the button;
            // the group's own visibility is taken from the license flag below.
            isVisible = false;
            learnedInfoVericodeParameter = (TextParameter)mManager.CurrentParameter(learnedInfoVericodePathId);
            if (learnedInfoVericodeParameter == null)
            {
                labelVericodeInfo.Visible = false;
                buttonUnTrainVericode.Visible = false;
            }
            else
            {
                mContentParameters.Add(learnedInfoVericodeParameter);
                SetTrainInfo(CodeGroup.Vericode);

                labelVericodeInfo.Visible = true;
                buttonUnTrainVericode.Visible = true;

                learnedInfoVericodeParameter.ValueChanged += new ParameterValueChangedHandler(learnedInfoVericodeParameter_ValueChanged);
            }

            isLearnedVericodeParameter = (BooleanParameter)mManager.CurrentParameter(isLearnedVericodePathId);
            if (isLearnedVericodeParameter == null)
                buttonUnTrainVericode.Visible = false;
            else
            {
                mContentParameters.Add(isLearnedVericodeParameter);
                buttonUnTrainVericode.Visible = true;
                buttonUnTrainVericode.Enabled = isLearnedVericodeParameter.Value;
                isLearnedVericodeParameter.ValueChanged += new ParameterValueChangedHandler(isLearnedVericodeParameter_ValueChanged);
            }

            // With no license parameter the group stays hidden; otherwise it follows the license
            // value now and on later changes through vericodeIsLicenseValidParameter_ValueChanged.
            vericodeIsLicenseValidParameter = (BooleanParameter)mManager.CurrentParameter(vericodeIsLicenseValidPathId);
            if (vericodeIsLicenseValidParameter == null)
                groupBoxTrainingVericode.Visible = false;
            else
            {
                isVisible = vericodeIsLicenseValidParameter.Value;
                groupBoxTrainingVericode.Visible = vericodeIsLicenseValidParameter.Value;
                vericodeIsLicenseValidParameter.ValueChanged += new ParameterValueChangedHandler(vericodeIsLicenseValidParameter_ValueChanged);
            }

            groupBoxTrainingVericode.Visible = isVisible;

            // Placed like the other groups, but only when the license flag is true at Init time.
            if (isVisible)
            {
                if (bottom > groupBoxTrainingDM.Top)
                    bottom += 6;

                groupBoxTrainingVericode.Top = bottom;
                bottom += groupBoxTrainingVericode.Height;
            }

            // The page height ends at the bottom of the last placed group, so hidden groups leave
            // no empty space; with all five shown it is 446.
            Height = bottom;


            // Called once every parameter field has been assigned; the override
            // paramToSubscribe_ValueChanged reads those fields and skips any left null.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Reverses Init: detaches every handler from the parameters that were resolved, cancels a
        /// delete worker still running, releases qrParams and the dependent-parameter
        /// subscriptions, and clears the table view. Removing a newly created delegate works
        /// because delegates for the same method and target compare equal.
        /// </summary>
        public void UnInit(ManagerBase parentManager)
        {
            mManager = parentManager;

            if (incrementalTrainingParameter != null)
                incrementalTrainingParameter.ValueChanged -= new ParameterValueChangedHandler(incrementalTrainingParameter_ValueChanged);

            if (disableUntrainedSymbologiesParameter != null)
                disableUntrainedSymbologiesParameter.ValueChanged -= new ParameterValueChangedHandler(disableUntrainedSymbologiesParameter_ValueChanged);

            if (learnedInfoDMParameter != null)
                learnedInfoDMParameter.ValueChanged -= new ParameterValueChangedHandler(learnedInfoDMParameter_ValueChanged);

            if (learnedInfoQRParameter != null)
                learnedInfoQRParameter.ValueChanged -= new ParameterValueChangedHandler(learnedInfoQRParameter_ValueChanged);

            if (learnedInfoDotCodeParameter != null)
                learnedInfoDotCodeParameter.ValueChanged -= new ParameterValueChangedHandler(learnedInfoDotCodeParameter_ValueChanged);

            if (learnedInfo1DParameter != null)
                learnedInfo1DParameter.ValueChanged -= new ParameterValueChangedHandler(learnedInfo1DParameter_ValueChanged);

            if (orientation1DParameter != null)
                orientation1DParameter.ValueChanged -= new ParameterValueChangedHandler(orientation1DParameter_ValueChanged);

            if (learnedInfoVericodeParameter != null)
                learnedInfoVericodeParameter.ValueChanged -= new ParameterValueChangedHandler(learnedInfoVericodeParameter_ValueChanged);

            if (isLearnedDMParameter != null)
                isLearnedDMParameter.ValueChanged -= new ParameterValueChangedHandler(isLearnedDMParameter_ValueChanged);

            if (isLearnedQRParameter != null)
                isLearnedQRParameter.ValueChanged -= new ParameterValueChangedHandler(isLearnedQRParameter_ValueChanged);

            if (isLearnedDotCodeParameter != null)
                isLearnedDotCodeParameter.ValueChanged -= new ParameterValueChangedHandler(isLearnedDotCodeParameter_ValueChanged);

            if (isLearned1DParameter != null)
                isLearned1DParameter.ValueChanged -= new ParameterValueChangedHandler(isLearned1DParameter_ValueChanged);

            if (isLearnedVericodeParameter != null)
                isLearnedVericodeParameter.ValueChanged -= new ParameterValueChangedHandler(isLearnedVericodeParameter_ValueChanged);

            if (vericodeIsLicenseValidParameter != null)
                vericodeIsLicenseValidParameter.ValueChanged -= new ParameterValueChangedHandler(vericodeIsLicenseValidParameter_ValueChanged);

            // A running worker is cancelled and the reference dropped, so a later Init starts with
            // no worker.
            if (deleteModelWorker != null)
            {
                if (deleteModelWorker.IsWorking)
                    deleteModelWorker.Cancel();
                deleteModelWorker = null;
            }
            // qrParams is never null, because the field initializer and Init both assign an
            // instance, so this call needs no check.
            qrParams.UnInit(mManager);
            UnSubscribeDependentParams();

            // Table-view nodes are cleared before the base page state is released.
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        /// <summary>
        /// Re-evaluates each bound parameter's Show and State expressions through the manager and
        /// applies the results to the Visible and Enabled state of its control. Returns at once
        /// before Init, when there is no manager. The untrain buttons and the group boxes are not
        /// changed here.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;
            if (incrementalTrainingParameter != null)
            {
                checkBoxIncrementalTraining.Visible = mManager.EvaluateExpression(incrementalTrainingParameter.Show, incrementalTrainingParameter);
                checkBoxIncrementalTraining.Enabled = mManager.EvaluateExpression(incrementalTrainingParameter.State, incrementalTrainingParameter);
            }

            if (disableUntrainedSymbologiesParameter != null)
            {
                checkBoxDisableUntrainedSymbologies.Visible = mManager.EvaluateExpression(disableUntrainedSymbologiesParameter.Show, disableUntrainedSymbologiesParameter);
                checkBoxDisableUntrainedSymbologies.Enabled = mManager.EvaluateExpression(disableUntrainedSymbologiesParameter.State, disableUntrainedSymbologiesParameter);
            }
            
            if (learnedInfoDMParameter != null)
            {
                labelDMInfo.Visible = mManager.EvaluateExpression(learnedInfoDMParameter.Show, learnedInfoDMParameter);
                labelDMInfo.Enabled = mManager.EvaluateExpression(learnedInfoDMParameter.State, learnedInfoDMParameter);
            }
            
            if (learnedInfoQRParameter != null)
            {
                labelQRInfo.Visible = mManager.EvaluateExpression(learnedInfoQRParameter.Show, learnedInfoQRParameter);
                labelQRInfo.Enabled = mManager.EvaluateExpression(learnedInfoQRParameter.State, learnedInfoQRParameter);
            }
            
            if (learnedInfoDotCodeParameter != null)
            {
                labelDotCodeInfo.Visible = mManager.EvaluateExpression(learnedInfoDotCodeParameter.Show, learnedInfoDotCodeParameter);
                labelDotCodeInfo.Enabled = mManager.EvaluateExpression(learnedInfoDotCodeParameter.State, learnedInfoDotCodeParameter);
            }
            
            if (learnedInfo1DParameter != null)
            {
                label1dInfo.Visible = mManager.EvaluateExpression(learnedInfo1DParameter.Show, learnedInfo1DParameter);
                label1dInfo.Enabled = mManager.EvaluateExpression(learnedInfo1DParameter.State, learnedInfo1DParameter);
            }
            
            if (learnedInfoVericodeParameter != null)
            {
                labelVericodeInfo.Visible = mManager.EvaluateExpression(learnedInfoVericodeParameter.Show, learnedInfoVericodeParameter);
                labelVericodeInfo.Enabled = mManager.EvaluateExpression(learnedInfoVericodeParameter.State, learnedInfoVericodeParameter);
            }
            
            if (orientation1DParameter != null)
            {
                checkBoxOrientation1D.Visible = mManager.EvaluateExpression(orientation1DParameter.Show, orientation1DParameter);
                checkBoxOrientation1D.Enabled = mManager.EvaluateExpression(orientation1DParameter.State, orientation1DParameter);
            }
        }

        #region Private Methods

        #region Parameter's Events

        /// <summary>
        /// Parameter-to-control handlers: each copies the new value into its control; a checkbox
        /// raises CheckedChanged only when the value differs, so no endless loop forms with the
        /// checkbox handlers below.
        /// </summary>
        private void incrementalTrainingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxIncrementalTraining.Checked = incrementalTrainingParameter.Value;
        }

        private void disableUntrainedSymbologiesParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxDisableUntrainedSymbologies.Checked = disableUntrainedSymbologiesParameter.Value;
        }

        /// <summary>
        /// Info changes re-run SetTrainInfo, so both the label text and the tooltip decision follow
        /// the new text.
        /// </summary>
        private void learnedInfoDMParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SetTrainInfo(CodeGroup.DM);
        }
        
        private void learnedInfoQRParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SetTrainInfo(CodeGroup.QR);
        }

        private void learnedInfoDotCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SetTrainInfo(CodeGroup.DotCode);
        }

        private void learnedInfo1DParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SetTrainInfo(CodeGroup.OneD);
        }

        private void learnedInfoVericodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SetTrainInfo(CodeGroup.Vericode);
        }

        /// <summary>
        /// Learned-flag handlers only toggle Enabled on the button; its visibility was fixed in
        /// Init.
        /// </summary>
        private void isLearnedDMParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            buttonUnTrainDataMatrix.Enabled = isLearnedDMParameter.Value;
        }

        private void isLearnedQRParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            buttonUnTrainQRCode.Enabled = isLearnedQRParameter.Value;
        }

        private void isLearnedDotCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            buttonUnTrainDotCode.Enabled = isLearnedDotCodeParameter.Value;
        }

        private void isLearned1DParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            buttonUnTrainBarcode.Enabled = isLearned1DParameter.Value;
        }

        private void isLearnedVericodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            buttonUnTrainVericode.Enabled = isLearnedVericodeParameter.Value;
        }

        /// <summary>
        /// Keeps the orientation checkbox in step with the parameter when it is changed elsewhere.
        /// </summary>
        private void orientation1DParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOrientation1D.Checked = orientation1DParameter.Value;
        }

        /// <summary>
        /// Only toggles visibility; group positions and the page height computed in Init are not
        /// recalculated.
        /// </summary>
        private void vericodeIsLicenseValidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            groupBoxTrainingVericode.Visible = vericodeIsLicenseValidParameter.Value;
        }

        #endregion

        #region Checkboxes

        /// <summary>
        /// Control-to-parameter handlers: writing Value is how a user's change reaches the
        /// manager's parameter.
        /// </summary>
        private void checkBoxIncrementalTraining_CheckedChanged(object sender, EventArgs e)
        {
            incrementalTrainingParameter.Value = checkBoxIncrementalTraining.Checked;
        }

        /// <summary>
        /// Writes the checkbox state back to the disable-untrained parameter.
        /// </summary>
        private void checkBoxDisableUntrainedSymbologies_CheckedChanged(object sender, EventArgs e)
        {
            disableUntrainedSymbologiesParameter.Value = checkBoxDisableUntrainedSymbologies.Checked;
        }

        /// <summary>
        /// Writes the orientation checkbox state back to its parameter.
        /// </summary>
        private void checkBoxOrientation1D_CheckedChanged(object sender, EventArgs e)
        {
            orientation1DParameter.Value = checkBoxOrientation1D.Checked;
        }

        #endregion

        #region Buttons
        /// <summary>
        /// Starts deleting Data Matrix training data only when the learned flag is set. If the
        /// shared worker is still busy, from any symbology, the click is dropped; a finished worker
        /// is discarded and a new one for the given TrainData kind is requested from the manager
        /// and started.
        /// </summary>
        private void buttonUnTrainDataMatrix_Click(object sender, EventArgs e)
        {
            if (isLearnedDMParameter.Value)
            {
                if (deleteModelWorker != null)
                {
                    if (deleteModelWorker.IsWorking)
                        return;
                    deleteModelWorker = null;
                }
                deleteModelWorker = mManager.GetTransmitDeleteTrainDataWorker(TrainData.TrainDataDM);
                deleteModelWorker.StartWorker();
            }
        }

        /// <summary>
        /// Same sequence as the Data Matrix button, for the QR training data and its learned flag.
        /// </summary>
        private void buttonUnTrainQRCode_Click(object sender, EventArgs e)
        {
            if (isLearnedQRParameter.Value)
            {
                if (deleteModelWorker != null)
                {
                    if (deleteModelWorker.IsWorking)
                        return;
                    deleteModelWorker = null;
                }
                deleteModelWorker = mManager.GetTransmitDeleteTrainDataWorker(TrainData.TrainDataQR);
                deleteModelWorker.StartWorker();
            }
        }

        /// <summary>
        /// Same sequence as the Data Matrix button, for the DotCode training data.
        /// </summary>
        private void buttonUnTrainDotCode_Click(object sender, EventArgs e)
        {
            if (isLearnedDotCodeParameter.Value)
            {
                if (deleteModelWorker != null)
                {
                    if (deleteModelWorker.IsWorking)
                        return;
                    deleteModelWorker = null;
                }
                deleteModelWorker = mManager.GetTransmitDeleteTrainDataWorker(TrainData.TrainDataDotCode);
                deleteModelWorker.StartWorker();
            }
        }

        /// <summary>
        /// Same sequence as the Data Matrix button, for the 1D barcode training data.
        /// </summary>
        private void buttonUnTrainBarcode_Click(object sender, EventArgs e)
        {
            if (isLearned1DParameter.Value)
            {
                if (deleteModelWorker != null)
                {
                    if (deleteModelWorker.IsWorking)
                        return;
                    deleteModelWorker = null;
                }
                deleteModelWorker = mManager.GetTransmitDeleteTrainDataWorker(TrainData.TrainDataBarcode);
                deleteModelWorker.StartWorker();
            }
        }

        /// <summary>
        /// Same sequence as the Data Matrix button, for the Vericode training data.
        /// </summary>
        private void buttonUnTrainVericode_Click(object sender, EventArgs e)
        {
            if (isLearnedVericodeParameter.Value)
            {
                if (deleteModelWorker != null)
                {
                    if (deleteModelWorker.IsWorking)
                        return;
                    deleteModelWorker = null;
                }
                deleteModelWorker = mManager.GetTransmitDeleteTrainDataWorker(TrainData.TrainDataVericode);
                deleteModelWorker.StartWorker();
            }
        }
        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container that owns the five tooltips, so disposing it releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBoxIncrementalTraining;
        private System.Windows.Forms.CheckBox checkBoxDisableUntrainedSymbologies;
        private System.Windows.Forms.GroupBox groupBoxTrainingDM;
        private System.Windows.Forms.GroupBox groupBoxTrainingQR;
        private System.Windows.Forms.GroupBox groupBoxTrainingDotCode;
        private System.Windows.Forms.GroupBox groupBoxTraining1dBarcode;
        private System.Windows.Forms.GroupBox groupBoxTrainingVericode;
        private System.Windows.Forms.GroupBox groupBoxModelInfoDM;
        private System.Windows.Forms.GroupBox groupBoxModelInfoQR;
        private System.Windows.Forms.GroupBox groupBoxModelInfoDotCode;
        private System.Windows.Forms.GroupBox groupBoxModelInfo1D;
        private System.Windows.Forms.GroupBox groupBoxModelInfoVericode;
        private System.Windows.Forms.Label labelDMInfo;
        private System.Windows.Forms.Label labelQRInfo;
        private System.Windows.Forms.Label labelDotCodeInfo;
        private System.Windows.Forms.Label label1dInfo;
        private System.Windows.Forms.Label labelVericodeInfo;
        private System.Windows.Forms.CheckBox checkBoxOrientation1D;
        private System.Windows.Forms.Button buttonUnTrainDataMatrix;
        private System.Windows.Forms.Button buttonUnTrainQRCode;
        private System.Windows.Forms.Button buttonUnTrainDotCode;
        private System.Windows.Forms.Button buttonUnTrainBarcode;
        private System.Windows.Forms.Button buttonUnTrainVericode;
        private System.Windows.Forms.ToolTip toolTipModelInfoDM;
        private System.Windows.Forms.ToolTip toolTipModelInfoQR;
        private System.Windows.Forms.ToolTip toolTipModelInfoDotCode;
        private System.Windows.Forms.ToolTip toolTipModelInfo1D;
        private System.Windows.Forms.ToolTip toolTipModelInfoVericode;

        /// <summary>
        /// Disposing the components container also disposes the tooltips created with it; child
        /// controls are disposed by the base Control disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls and wires the checkbox and button events. The captions
        /// set here are placeholders that SetLanguage replaces, and the group tops (67, 144, 221,
        /// 298, 375, a step of 77 = 71 height + 6 gap) match what Init computes when every group is
        /// shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBoxIncrementalTraining = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableUntrainedSymbologies = new System.Windows.Forms.CheckBox();
            this.groupBoxTrainingDM = new System.Windows.Forms.GroupBox();
            this.buttonUnTrainDataMatrix = new System.Windows.Forms.Button();
            this.groupBoxModelInfoDM = new System.Windows.Forms.GroupBox();
            this.labelDMInfo = new System.Windows.Forms.Label();
            this.groupBoxTrainingQR = new System.Windows.Forms.GroupBox();
            this.buttonUnTrainQRCode = new System.Windows.Forms.Button();
            this.groupBoxModelInfoQR = new System.Windows.Forms.GroupBox();
            this.labelQRInfo = new System.Windows.Forms.Label();
            this.groupBoxTraining1dBarcode = new System.Windows.Forms.GroupBox();
            this.buttonUnTrainBarcode = new System.Windows.Forms.Button();
            this.checkBoxOrientation1D = new System.Windows.Forms.CheckBox();
            this.groupBoxModelInfo1D = new System.Windows.Forms.GroupBox();
            this.label1dInfo = new System.Windows.Forms.Label();
            this.groupBoxTrainingVericode = new System.Windows.Forms.GroupBox();
            this.buttonUnTrainVericode = new System.Windows.Forms.Button();
            this.groupBoxModelInfoVericode = new System.Windows.Forms.GroupBox();
            this.labelVericodeInfo = new System.Windows.Forms.Label();
            this.toolTipModelInfoDM = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipModelInfoQR = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipModelInfoDotCode = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipModelInfo1D = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipModelInfoVericode = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxTrainingDotCode = new System.Windows.Forms.GroupBox();
            this.buttonUnTrainDotCode = new System.Windows.Forms.Button();
            this.groupBoxModelInfoDotCode = new System.Windows.Forms.GroupBox();
            this.labelDotCodeInfo = new System.Windows.Forms.Label();
            this.groupBoxTrainingDM.SuspendLayout();
            this.groupBoxModelInfoDM.SuspendLayout();
            this.groupBoxTrainingQR.SuspendLayout();
            this.groupBoxModelInfoQR.SuspendLayout();
            this.groupBoxTrainingDotCode.SuspendLayout();
            this.groupBoxModelInfoDotCode.SuspendLayout();
            this.groupBoxTraining1dBarcode.SuspendLayout();
            this.groupBoxModelInfo1D.SuspendLayout();
            this.groupBoxTrainingVericode.SuspendLayout();
            this.groupBoxModelInfoVericode.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxIncrementalTraining
            // 
            this.checkBoxIncrementalTraining.AutoSize = true;
            this.checkBoxIncrementalTraining.Location = new System.Drawing.Point(36, 18);
            this.checkBoxIncrementalTraining.Name = "checkBoxIncrementalTraining";
            this.checkBoxIncrementalTraining.Size = new System.Drawing.Size(117, 17);
            this.checkBoxIncrementalTraining.TabIndex = 0;
            this.checkBoxIncrementalTraining.Text = "incremental training";
            this.checkBoxIncrementalTraining.UseVisualStyleBackColor = true;
            this.checkBoxIncrementalTraining.CheckedChanged += new System.EventHandler(this.checkBoxIncrementalTraining_CheckedChanged);
            // 
            // checkBoxDisableUntrainedSymbologies
            // 
            this.checkBoxDisableUntrainedSymbologies.AutoSize = true;
            this.checkBoxDisableUntrainedSymbologies.Location = new System.Drawing.Point(36, 41);
            this.checkBoxDisableUntrainedSymbologies.Name = "checkBoxDisableUntrainedSymbologies";
            this.checkBoxDisableUntrainedSymbologies.Size = new System.Drawing.Size(166, 17);
            this.checkBoxDisableUntrainedSymbologies.TabIndex = 1;
            this.checkBoxDisableUntrainedSymbologies.Text = "disable untrained symbologies";
            this.checkBoxDisableUntrainedSymbologies.UseVisualStyleBackColor = true;
            this.checkBoxDisableUntrainedSymbologies.CheckedChanged += new System.EventHandler(this.checkBoxDisableUntrainedSymbologies_CheckedChanged);
            // 
            // groupBoxTrainingDM
            // 
            this.groupBoxTrainingDM.Controls.Add(this.buttonUnTrainDataMatrix);
            this.groupBoxTrainingDM.Controls.Add(this.groupBoxModelInfoDM);
            this.groupBoxTrainingDM.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTrainingDM.Location = new System.Drawing.Point(21, 67);
            this.groupBoxTrainingDM.Name = "groupBoxTrainingDM";
            this.groupBoxTrainingDM.Size = new System.Drawing.Size(395, 71);
            this.groupBoxTrainingDM.TabIndex = 2;
            this.groupBoxTrainingDM.TabStop = false;
            this.groupBoxTrainingDM.Text = "dm training";
            // 
            // buttonUnTrainDataMatrix
            // 
            this.buttonUnTrainDataMatrix.Location = new System.Drawing.Point(230, 20);
            this.buttonUnTrainDataMatrix.Name = "buttonUnTrainDataMatrix";
            this.buttonUnTrainDataMatrix.Size = new System.Drawing.Size(152, 25);
            this.buttonUnTrainDataMatrix.TabIndex = 1;
            this.buttonUnTrainDataMatrix.Text = "untrain";
            this.buttonUnTrainDataMatrix.UseVisualStyleBackColor = true;
            this.buttonUnTrainDataMatrix.Click += new System.EventHandler(this.buttonUnTrainDataMatrix_Click);
            // 
            // groupBoxModelInfoDM
            // 
            this.groupBoxModelInfoDM.Controls.Add(this.labelDMInfo);
            this.groupBoxModelInfoDM.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxModelInfoDM.Location = new System.Drawing.Point(6, 19);
            this.groupBoxModelInfoDM.Name = "groupBoxModelInfoDM";
            this.groupBoxModelInfoDM.Size = new System.Drawing.Size(200, 46);
            this.groupBoxModelInfoDM.TabIndex = 0;
            this.groupBoxModelInfoDM.TabStop = false;
            this.groupBoxModelInfoDM.Text = "model info";
            // 
            // labelDMInfo
            // 
            this.labelDMInfo.AutoEllipsis = true;
            this.labelDMInfo.Location = new System.Drawing.Point(6, 21);
            this.labelDMInfo.Name = "labelDMInfo";
            this.labelDMInfo.Size = new System.Drawing.Size(188, 13);
            this.labelDMInfo.TabIndex = 1;
            this.labelDMInfo.Text = "dm info";
            // 
            // groupBoxTrainingQR
            // 
            this.groupBoxTrainingQR.Controls.Add(this.buttonUnTrainQRCode);
            this.groupBoxTrainingQR.Controls.Add(this.groupBoxModelInfoQR);
            this.groupBoxTrainingQR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTrainingQR.Location = new System.Drawing.Point(21, 144);
            this.groupBoxTrainingQR.Name = "groupBoxTrainingQR";
            this.groupBoxTrainingQR.Size = new System.Drawing.Size(395, 71);
            this.groupBoxTrainingQR.TabIndex = 3;
            this.groupBoxTrainingQR.TabStop = false;
            this.groupBoxTrainingQR.Text = "qr training";
            // 
            // buttonUnTrainQRCode
            // 
            this.buttonUnTrainQRCode.Location = new System.Drawing.Point(230, 20);
            this.buttonUnTrainQRCode.Name = "buttonUnTrainQRCode";
            this.buttonUnTrainQRCode.Size = new System.Drawing.Size(152, 25);
            this.buttonUnTrainQRCode.TabIndex = 1;
            this.buttonUnTrainQRCode.Text = "untrain";
            this.buttonUnTrainQRCode.UseVisualStyleBackColor = true;
            this.buttonUnTrainQRCode.Click += new System.EventHandler(this.buttonUnTrainQRCode_Click);
            // 
            // groupBoxModelInfoQR
            // 
            this.groupBoxModelInfoQR.Controls.Add(this.labelQRInfo);
            this.groupBoxModelInfoQR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxModelInfoQR.Location = new System.Drawing.Point(6, 19);
            this.groupBoxModelInfoQR.Name = "groupBoxModelInfoQR";
            this.groupBoxModelInfoQR.Size = new System.Drawing.Size(200, 46);
            this.groupBoxModelInfoQR.TabIndex = 0;
            this.groupBoxModelInfoQR.TabStop = false;
            this.groupBoxModelInfoQR.Text = "model info";
            // 
            // labelQRInfo
            // 
            this.labelQRInfo.AutoEllipsis = true;
            this.labelQRInfo.Location = new System.Drawing.Point(6, 21);
            this.labelQRInfo.Name = "labelQRInfo";
            this.labelQRInfo.Size = new System.Drawing.Size(188, 13);
            this.labelQRInfo.TabIndex = 1;
            this.labelQRInfo.Text = "qr info";
            // 
            // groupBoxTrainingDotCode
            // 
            this.groupBoxTrainingDotCode.Controls.Add(this.buttonUnTrainDotCode);
            this.groupBoxTrainingDotCode.Controls.Add(this.groupBoxModelInfoDotCode);
            this.groupBoxTrainingDotCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTrainingDotCode.Location = new System.Drawing.Point(21, 221);
            this.groupBoxTrainingDotCode.Name = "groupBoxTrainingDotCode";
            this.groupBoxTrainingDotCode.Size = new System.Drawing.Size(395, 71);
            this.groupBoxTrainingDotCode.TabIndex = 7;
            this.groupBoxTrainingDotCode.TabStop = false;
            this.groupBoxTrainingDotCode.Text = "dotcode training";
            // 
            // buttonUnTrainDotCode
            // 
            this.buttonUnTrainDotCode.Location = new System.Drawing.Point(230, 20);
            this.buttonUnTrainDotCode.Name = "buttonUnTrainDotCode";
            this.buttonUnTrainDotCode.Size = new System.Drawing.Size(152, 25);
            this.buttonUnTrainDotCode.TabIndex = 1;
            this.buttonUnTrainDotCode.Text = "untrain";
            this.buttonUnTrainDotCode.UseVisualStyleBackColor = true;
            this.buttonUnTrainDotCode.Click += new System.EventHandler(this.buttonUnTrainDotCode_Click);
            // 
            // groupBoxModelInfoDotCode
            // 
            this.groupBoxModelInfoDotCode.Controls.Add(this.labelDotCodeInfo);
            this.groupBoxModelInfoDotCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxModelInfoDotCode.Location = new System.Drawing.Point(6, 19);
            this.groupBoxModelInfoDotCode.Name = "groupBoxModelInfoDotCode";
            this.groupBoxModelInfoDotCode.Size = new System.Drawing.Size(200, 46);
            this.groupBoxModelInfoDotCode.TabIndex = 0;
            this.groupBoxModelInfoDotCode.TabStop = false;
            this.groupBoxModelInfoDotCode.Text = "model info";
            // 
            // labelDotCodeInfo
            // 
            this.labelDotCodeInfo.AutoEllipsis = true;
            this.labelDotCodeInfo.Location = new System.Drawing.Point(6, 21);
            this.labelDotCodeInfo.Name = "labelDotCodeInfo";
            this.labelDotCodeInfo.Size = new System.Drawing.Size(188, 13);
            this.labelDotCodeInfo.TabIndex = 1;
            this.labelDotCodeInfo.Text = "dotcode info";
            // 
            // groupBoxTraining1dBarcode
            // 
            this.groupBoxTraining1dBarcode.Controls.Add(this.buttonUnTrainBarcode);
            this.groupBoxTraining1dBarcode.Controls.Add(this.checkBoxOrientation1D);
            this.groupBoxTraining1dBarcode.Controls.Add(this.groupBoxModelInfo1D);
            this.groupBoxTraining1dBarcode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTraining1dBarcode.Location = new System.Drawing.Point(21, 298);
            this.groupBoxTraining1dBarcode.Name = "groupBoxTraining1dBarcode";
            this.groupBoxTraining1dBarcode.Size = new System.Drawing.Size(395, 71);
            this.groupBoxTraining1dBarcode.TabIndex = 4;
            this.groupBoxTraining1dBarcode.TabStop = false;
            this.groupBoxTraining1dBarcode.Text = "1d training";
            // 
            // buttonUnTrainBarcode
            // 
            this.buttonUnTrainBarcode.Location = new System.Drawing.Point(230, 20);
            this.buttonUnTrainBarcode.Name = "buttonUnTrainBarcode";
            this.buttonUnTrainBarcode.Size = new System.Drawing.Size(152, 25);
            this.buttonUnTrainBarcode.TabIndex = 19;
            this.buttonUnTrainBarcode.Text = "untrain";
            this.buttonUnTrainBarcode.UseVisualStyleBackColor = true;
            this.buttonUnTrainBarcode.Click += new System.EventHandler(this.buttonUnTrainBarcode_Click);
            // 
            // checkBoxOrientation1D
            // 
            this.checkBoxOrientation1D.AutoSize = true;
            this.checkBoxOrientation1D.Location = new System.Drawing.Point(230, 51);
            this.checkBoxOrientation1D.Name = "checkBoxOrientation1D";
            this.checkBoxOrientation1D.Size = new System.Drawing.Size(92, 17);
            this.checkBoxOrientation1D.TabIndex = 18;
            this.checkBoxOrientation1D.Text = "orientation 1D";
            this.checkBoxOrientation1D.UseVisualStyleBackColor = true;
            this.checkBoxOrientation1D.CheckedChanged += new System.EventHandler(this.checkBoxOrientation1D_CheckedChanged);
            // 
            // groupBoxModelInfo1D
            // 
            this.groupBoxModelInfo1D.Controls.Add(this.label1dInfo);
            this.groupBoxModelInfo1D.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxModelInfo1D.Location = new System.Drawing.Point(6, 19);
            this.groupBoxModelInfo1D.Name = "groupBoxModelInfo1D";
            this.groupBoxModelInfo1D.Size = new System.Drawing.Size(200, 46);
            this.groupBoxModelInfo1D.TabIndex = 0;
            this.groupBoxModelInfo1D.TabStop = false;
            this.groupBoxModelInfo1D.Text = "model info";
            // 
            // label1dInfo
            // 
            this.label1dInfo.AutoEllipsis = true;
            this.label1dInfo.Location = new System.Drawing.Point(6, 21);
            this.label1dInfo.Name = "label1dInfo";
            this.label1dInfo.Size = new System.Drawing.Size(188, 13);
            this.label1dInfo.TabIndex = 1;
            this.label1dInfo.Text = "1d info";
            // 
            // groupBoxTrainingVericode
            // 
            this.groupBoxTrainingVericode.Controls.Add(this.buttonUnTrainVericode);
            this.groupBoxTrainingVericode.Controls.Add(this.groupBoxModelInfoVericode);
            this.groupBoxTrainingVericode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTrainingVericode.Location = new System.Drawing.Point(21, 375);
            this.groupBoxTrainingVericode.Name = "groupBoxTrainingVericode";
            this.groupBoxTrainingVericode.Size = new System.Drawing.Size(395, 71);
            this.groupBoxTrainingVericode.TabIndex = 6;
            this.groupBoxTrainingVericode.TabStop = false;
            this.groupBoxTrainingVericode.Text = "vericode training";
            // 
            // buttonUnTrainVericode
            // 
            this.buttonUnTrainVericode.Location = new System.Drawing.Point(230, 20);
            this.buttonUnTrainVericode.Name = "buttonUnTrainVericode";
            this.buttonUnTrainVericode.Size = new System.Drawing.Size(152, 23);
            this.buttonUnTrainVericode.TabIndex = 1;
            this.buttonUnTrainVericode.Text = "untrain";
            this.buttonUnTrainVericode.UseVisualStyleBackColor = true;
            this.buttonUnTrainVericode.Click += new System.EventHandler(this.buttonUnTrainVericode_Click);
            // 
            // groupBoxModelInfoVericode
            // 
            this.groupBoxModelInfoVericode.Controls.Add(this.labelVericodeInfo);
            this.groupBoxModelInfoVericode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxModelInfoVericode.Location = new System.Drawing.Point(6, 19);
            this.groupBoxModelInfoVericode.Name = "groupBoxModelInfoVericode";
            this.groupBoxModelInfoVericode.Size = new System.Drawing.Size(200, 46);
            this.groupBoxModelInfoVericode.TabIndex = 0;
            this.groupBoxModelInfoVericode.TabStop = false;
            this.groupBoxModelInfoVericode.Text = "model info";
            // 
            // labelVericodeInfo
            // 
            this.labelVericodeInfo.AutoEllipsis = true;
            this.labelVericodeInfo.Location = new System.Drawing.Point(6, 21);
            this.labelVericodeInfo.Name = "labelVericodeInfo";
            this.labelVericodeInfo.Size = new System.Drawing.Size(188, 13);
            this.labelVericodeInfo.TabIndex = 1;
            this.labelVericodeInfo.Text = "vericode info";
            // 
            // SymbologyTrainingSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxTrainingVericode);
            this.Controls.Add(this.groupBoxTraining1dBarcode);
            this.Controls.Add(this.groupBoxTrainingDotCode);
            this.Controls.Add(this.groupBoxTrainingQR);
            this.Controls.Add(this.groupBoxTrainingDM);
            this.Controls.Add(this.checkBoxDisableUntrainedSymbologies);
            this.Controls.Add(this.checkBoxIncrementalTraining);
            this.Name = "SymbologyTrainingSettings";
            this.Size = new System.Drawing.Size(437, 457);
            this.groupBoxTrainingDM.ResumeLayout(false);
            this.groupBoxModelInfoDM.ResumeLayout(false);
            this.groupBoxTrainingQR.ResumeLayout(false);
            this.groupBoxModelInfoQR.ResumeLayout(false);
            this.groupBoxTrainingDotCode.ResumeLayout(false);
            this.groupBoxModelInfoDotCode.ResumeLayout(false);
            this.groupBoxTraining1dBarcode.ResumeLayout(false);
            this.groupBoxTraining1dBarcode.PerformLayout();
            this.groupBoxModelInfo1D.ResumeLayout(false);
            this.groupBoxTrainingVericode.ResumeLayout(false);
            this.groupBoxModelInfoVericode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
