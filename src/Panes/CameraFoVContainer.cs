/*
 * Edits two rectangles, each held as four integer edges (left, top, right, bottom): a decoder
 * region of interest read from the setup tree and, when the device reports support, a camera field
 * of view with an enable flag read from the manager. Init binds each parameter to a text box and
 * subscribes to parameter changes and snapshots, and UnInit removes those subscriptions. The text
 * boxes are the shared working state: paint and mouse code parse them, map values to pixels inside
 * a 20-pixel margin, and dragging rewrites them. Mouse release or the full-image button commits
 * every box and starts a send worker, while arriving snapshots are fitted into the camera
 * rectangle.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UIBase;
using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Acts both as a settings pane, through the base class, and as a snapshot viewer. Every zoom
    /// and size-mode member of the viewer interface is fixed or does nothing, so the only image
    /// behaviour is the fit-into-rectangle drawing done in DisplaySnapshot.
    /// </summary>
    public class CameraFoVContainer : Cognex.GalnoRia.DataMan.UI.Panes.PaneTabPageBase, ISnapshotViewer
    {
        //
        // From PaneTabPageBase
        //

        public override void SetLanguage()
        {
            // Fills each caption from the UI resource table by key, overwriting the text set in
            // InitializeComponent.
            labelBottom.Text = UIResources.GetString("lblBottom");
            labelLeft.Text = UIResources.GetString("lblLeft");
            labelRight.Text = UIResources.GetString("lblRight");
            labelTop.Text = UIResources.GetString("lblTop");
            groupBoxROI.Text = UIResources.GetString("grpDecoderROI");

            // The camera edge labels reuse the same four keys as the decoder region labels, so
            // both groups show identical edge captions.
            labelCamBottom.Text = UIResources.GetString("lblBottom");
            labelCamLeft.Text = UIResources.GetString("lblLeft");
            labelCamRight.Text = UIResources.GetString("lblRight");
            labelCamTop.Text = UIResources.GetString("lblTop");
            groupBoxCamFoV.Text = UIResources.GetString("grpCameraFoV");

            buttonFullImage.Text = UIResources.GetString("btnFullImage");

            // labelEnabled is created by its field initializer, not by InitializeComponent, and is
            // not added to any control collection in this class; its only use is as the caption
            // control handed to the table-view Boolean node for the enable flag.
            labelEnabled.Text = UIResources.GetString("cbEnabled");
        }

        /// <summary>
        /// Returns the list that Init fills, not a copy: it holds the ROI parameters found, then
        /// the camera parameters found when supported, then the code-quality flag if present, and
        /// it is cleared at the start of each Init.
        /// </summary>
        public ArrayList GetParameters()
        {
            return mContentParameters;
        }

        //
        // CameraFoVContainer specific
        //

        public CameraFoVContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sums panelBack's top offset and the heights of the stacked panels. With the designer
        /// sizes this is 0 + 249 + 95 + 95 + 40 = 479 when camera field of view is counted, or 384
        /// when it is not.
        /// </summary>
        public int DesiredHeight
        {
            get
            {
                int realHeight = 0;

                realHeight += panelBack.Top;

                realHeight += panelImage.Height;
                realHeight += panelROI.Height;
                // The null check lets the layout ask for a height before Init has stored a
                // manager; the camera panel's height counts only when the device reports support,
                // which is also the case in which Init shows panelFov.
                if ((mManager != null) && (mManager.DeviceDetails.IsCameraFovSupported))
                {
                    realHeight += panelFov.Height;
                }
                realHeight += panelButtonFullImage.Height;

                return realHeight;
            }
        }

        /// <summary>
        /// Stores the manager first because the rest of Init, and most handlers, read mManager. The
        /// parameter list and table-view nodes are rebuilt from empty, so they reflect only this
        /// call; the event subscriptions made here are the ones UnInit removes.
        /// </summary>
        public void Init( SetupTree setup, ManagerBase manager )
        {
            mManager = manager;

            // clear params array
            mContentParameters.Clear();

            ClearTableViewNodes();

            // Table-view nodes are appended in the order added: the ROI header, the ROI edges
            // found, then, when supported, the camera header, flag and edges.
            AddTableViewNode( new TableViewHeaderNode( groupBoxROI, 2 ) );

            // get decoder roi left parameter and hook up controls
            roiLeftParameter = (IntegerParameter)setup.ContentDataObject(roiLeftPathId);
            // A missing ROI edge hides its box and label and leaves the field null, which later
            // null checks rely on. The cast throws if the setup node exists but is not an
            // IntegerParameter.
            if ( roiLeftParameter == null )
            {
                textBoxLeft.Visible = false;
                labelLeft.Visible = false;
            }
            else
            {
                // The box is filled directly from ValueString because the ValueChanged handler
                // runs only on later changes; the paint and mouse code read this text, not the
                // parameter.
                mContentParameters.Add( roiLeftParameter );

                AddTableViewNode( new TableViewIntegerNode( labelLeft, roiLeftParameter ) );

                textBoxLeft.Visible = true;
                labelLeft.Visible = true;
                textBoxLeft.Text = roiLeftParameter.ValueString;

                // Keeps the box in step when the value changes elsewhere; the handler also
                // repaints the overlay. UnInit removes exactly this handler.
                roiLeftParameter.ValueChanged += roiLeftParameter_ValueChanged;
            }

            // get decoder roi right parameter and hook up controls
            roiRightParameter = (IntegerParameter)setup.ContentDataObject(roiRightPathId);
            if ( roiRightParameter == null )
            {
                textBoxRight.Visible = false;
                labelRight.Visible = false;
            }
            else
            {
                mContentParameters.Add( roiRightParameter );

                AddTableViewNode( new TableViewIntegerNode( labelRight, roiRightParameter ) );

                textBoxRight.Visible = true;
                labelRight.Visible = true;
                textBoxRight.Text = roiRightParameter.ValueString;

                roiRightParameter.ValueChanged += roiRightParameter_ValueChanged;
            }

            // get decoder roi top parameter and hook up controls
            roiTopParameter = (IntegerParameter)setup.ContentDataObject(roiTopPathId);
            if ( roiTopParameter == null )
            {
                textBoxTop.Visible = false;
                labelTop.Visible = false;
            }
            else
            {
                mContentParameters.Add( roiTopParameter );

                AddTableViewNode( new TableViewIntegerNode( labelTop, roiTopParameter ) );

                textBoxTop.Visible = true;
                labelTop.Visible = true;
                textBoxTop.Text = roiTopParameter.ValueString;

                roiTopParameter.ValueChanged += roiTopParameter_ValueChanged;
            }

            // get decoder roi bottom parameter and hook up controls
            roiBottomParameter = (IntegerParameter)setup.ContentDataObject(roiBottomPathId);
            if ( roiBottomParameter == null )
            {
                textBoxBottom.Visible = false;
                labelBottom.Visible = false;
            }
            else
            {
                mContentParameters.Add( roiBottomParameter );

                AddTableViewNode( new TableViewIntegerNode( labelBottom, roiBottomParameter ) );

                textBoxBottom.Visible = true;
                labelBottom.Visible = true;
                textBoxBottom.Text = roiBottomParameter.ValueString;

                roiBottomParameter.ValueChanged += roiBottomParameter_ValueChanged;
            }

            // Camera parameters come from mManager.CurrentParameter rather than from the setup
            // tree used for the ROI. Without support none of the camera fields are assigned, so on
            // a first Init they stay null and the camera boxes keep their designer text 0, which
            // the paint and mouse handlers can still parse.
            if (mManager.DeviceDetails.IsCameraFovSupported)  // camera fov supported
            {
                AddTableViewNode( new TableViewHeaderNode( groupBoxCamFoV, 2 ) );

                // get camera fov enabled parameter and hook up controls
                camFoVEnabledParameter = (BooleanParameter)mManager.CurrentParameter(camFoVEnabledPathId);
                // Without the enable flag the whole camera group box is hidden, not just the check
                // box, although the edge parameters below are still looked up and added.
                if ( camFoVEnabledParameter == null )
                {
                    checkBoxCamFoVEnabled.Visible = false;
                    groupBoxCamFoV.Visible = false;
                }
                else
                {
                    mContentParameters.Add( camFoVEnabledParameter );

                    AddTableViewNode( new TableViewBooleanNode( labelEnabled, camFoVEnabledParameter ) );

                    checkBoxCamFoVEnabled.Visible = true;
                    groupBoxCamFoV.Visible = true;
                    // Setting Checked raises CheckedChanged when it differs from the check box's
                    // current state, and that handler writes the same value back to the parameter;
                    // the parameter's own handler is subscribed only after this line.
                    checkBoxCamFoVEnabled.Checked = camFoVEnabledParameter.Value;

                    camFoVEnabledParameter.ValueChanged += camFoVEnabledParameter_ValueChanged;
                }

                // get camera fov left parameter and hook up controls
                camFoVLeftParameter = (IntegerParameter)mManager.CurrentParameter(camFoVLeftPathId);
                if ( camFoVLeftParameter == null )
                {
                    labelCamLeft.Visible = false;
                    textBoxCamLeft.Visible = false;
                }
                else
                {
                    mContentParameters.Add( camFoVLeftParameter );

                    AddTableViewNode( new TableViewIntegerNode( labelCamLeft, camFoVLeftParameter ) );
                
                    labelCamLeft.Visible = true;
                    textBoxCamLeft.Visible = true;
                    textBoxCamLeft.Text = camFoVLeftParameter.ValueString;

                    camFoVLeftParameter.ValueChanged += camFoVLeftParameter_ValueChanged;
                }

                // get camera fov right parameter and hook up controls
                camFoVRightParameter = (IntegerParameter)mManager.CurrentParameter(camFoVRightPathId);
                if ( camFoVRightParameter == null )
                {
                    labelCamRight.Visible = false;
                    textBoxCamRight.Visible = false;
                }
                else
                {
                    mContentParameters.Add( camFoVRightParameter );

                    AddTableViewNode( new TableViewIntegerNode( labelCamRight, camFoVRightParameter ) );

                    labelCamRight.Visible = true;
                    textBoxCamRight.Visible = true;
                    textBoxCamRight.Text = camFoVRightParameter.ValueString;

                    camFoVRightParameter.ValueChanged += camFoVRightParameter_ValueChanged;
                }

                // get camera fov top parameter and hook up controls
                camFoVTopParameter = (IntegerParameter)mManager.CurrentParameter(camFoVTopPathId);
                if ( camFoVTopParameter == null )
                {
                    labelCamTop.Visible = false;
                    textBoxCamTop.Visible = false;
                }
                else
                {
                    mContentParameters.Add( camFoVTopParameter );

                    AddTableViewNode( new TableViewIntegerNode( labelCamTop, camFoVTopParameter ) );

                    labelCamTop.Visible = true;
                    textBoxCamTop.Visible = true;
                    textBoxCamTop.Text = camFoVTopParameter.ValueString;

                    camFoVTopParameter.ValueChanged += camFoVTopParameter_ValueChanged;
                }

                // get camera fov bottom parameter and hook up controls
                camFoVBottomParameter = (IntegerParameter)mManager.CurrentParameter(camFoVBottomPathId);
                if ( camFoVBottomParameter == null )
                {
                    labelCamBottom.Visible = false;
                    textBoxCamBottom.Visible = false;
                }
                else
                {
                    mContentParameters.Add( camFoVBottomParameter );

                    AddTableViewNode( new TableViewIntegerNode( labelCamBottom, camFoVBottomParameter ) );

                    labelCamBottom.Visible = true;
                    textBoxCamBottom.Visible = true;
                    textBoxCamBottom.Text = camFoVBottomParameter.ValueString;

                    camFoVBottomParameter.ValueChanged += camFoVBottomParameter_ValueChanged;

                    // Once the bottom edge is found the picture box takes the aspect of the camera
                    // range, Right.Max minus Left.Min by Bottom.Max minus Top.Min. The 40 pixels
                    // are the two 20-pixel margins used by the drawing code. Example: height 224
                    // and a 1280 by 1024 range give (184 * 1280 / 1024) + 40 = 270 pixels wide.
                    int fullWidth = camFoVRightParameter.Max - camFoVLeftParameter.Min;
                    int fullHeight = camFoVBottomParameter.Max - camFoVTopParameter.Min;

                    pictureBox.Width = ((pictureBox.Height - 40) * fullWidth / fullHeight) + 40; 
                    // Centres the box in its parent: for a 452-pixel panelImage and width 270,
                    // Left = (452 - 270) / 2 = 91. Height is never changed, so only the width
                    // follows the aspect.
                    pictureBox.Left = (pictureBox.Parent.Width - pictureBox.Width) / 2;
                }

                // panelFov is shown whenever camera support is reported, even when the enable flag
                // was missing and its group box was hidden above.
                panelFov.Visible = true;
            }
            else
            {
                // Without camera support the picture box takes the aspect of the ROI range
                // instead, but only when all four ROI edges exist; otherwise it keeps its current
                // size.
                if ((roiLeftParameter != null) && (roiRightParameter != null) && (roiTopParameter != null) && (roiBottomParameter != null))
                {
                    int fullWidth = roiRightParameter.Max - roiLeftParameter.Min;
                    int fullHeight = roiBottomParameter.Max - roiTopParameter.Min;

                    pictureBox.Width = ((pictureBox.Height - 40) * fullWidth / fullHeight) + 40; 
                    pictureBox.Left = (pictureBox.Parent.Width - pictureBox.Width) / 2;
                }
                // Hiding the docked panel lets the panels below it move up; DesiredHeight leaves
                // out its height in the same case.
                panelFov.Visible = false;
            }

            // get code quality enabled parameter
            codeQualityEnabledParameter = (BooleanParameter)mManager.CurrentParameter(codeQualityEnabledPathId);
            // The code-quality flag gets no control or table-view row; it is listed in the content
            // parameters and read by DisplaySnapshot, which skips drawing while it is true.
            if ( codeQualityEnabledParameter != null )
            {
                mContentParameters.Add( codeQualityEnabledParameter );
            }

            // Snapshots from the manager reach DisplaySnapshot through mManager_SnapshotArrived;
            // UnInit removes this only when mManager is set.
            mManager.SnapshotArrived += this.mManager_SnapshotArrived;

            // SubscribeDependentParams comes from the base class; this class's override
            // paramToSubscribe_ValueChanged is where the Show and State expressions set visibility
            // and enabling.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Removes the ValueChanged handler of each parameter that was found, then the snapshot
        /// handler, then the base subscriptions and table-view nodes. The setup and manager
        /// arguments are not read; the fields stored by Init are used, and those fields keep their
        /// values afterwards.
        /// </summary>
        public void UnInit( SetupTree setup, ManagerBase manager )
        {
            if ( roiLeftParameter != null )
            {
                roiLeftParameter.ValueChanged -= roiLeftParameter_ValueChanged;
            }

            if ( roiRightParameter != null )
            {
                roiRightParameter.ValueChanged -= roiRightParameter_ValueChanged;
            }

            if ( roiTopParameter != null )
            {
                roiTopParameter.ValueChanged -= roiTopParameter_ValueChanged;
            }

            if ( roiBottomParameter != null )
            {
                roiBottomParameter.ValueChanged -= roiBottomParameter_ValueChanged;
            }

            if ( camFoVEnabledParameter != null )
            {
                camFoVEnabledParameter.ValueChanged -= camFoVEnabledParameter_ValueChanged;
            }

            if ( camFoVLeftParameter != null )
            {
                camFoVLeftParameter.ValueChanged -= camFoVLeftParameter_ValueChanged;
            }

            if ( camFoVRightParameter != null )
            {
                camFoVRightParameter.ValueChanged -= camFoVRightParameter_ValueChanged;
            }

            if ( camFoVTopParameter != null )
            {
                camFoVTopParameter.ValueChanged -= camFoVTopParameter_ValueChanged;
            }

            if ( camFoVBottomParameter != null )
            {
                camFoVBottomParameter.ValueChanged -= camFoVBottomParameter_ValueChanged;
            }

            if (mManager != null)
            {
                mManager.SnapshotArrived -= this.mManager_SnapshotArrived;
            }

            // The base class's own teardown runs last, after this class has dropped its handlers
            // and nodes.
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        //
        // Private variables
        //

        #region private variables

        private Label labelEnabled = new Label();

        /// <summary>
        /// Setup-tree paths of the four ROI edges, looked up with setup.ContentDataObject.
        /// </summary>
        private const string roiLeftPathId = "/ROI/Left";
        private const string roiTopPathId = "/ROI/Top";
        private const string roiRightPathId = "/ROI/Right";
        private const string roiBottomPathId = "/ROI/Bottom";
        /// <summary>
        /// Manager parameter paths of the camera edges and flag, looked up with
        /// mManager.CurrentParameter only when camera support is reported.
        /// </summary>
        private const string camFoVLeftPathId = "/Camera/FoV/Left";
        private const string camFoVRightPathId = "/Camera/FoV/Right";
        private const string camFoVTopPathId = "/Camera/FoV/Top";
        private const string camFoVBottomPathId = "/Camera/FoV/Bottom";
        private const string camFoVEnabledPathId = "/Camera/FoV/Enabled";
        /// <summary>
        /// Path of the flag that, when true, stops DisplaySnapshot from drawing incoming images.
        /// </summary>
        private const string codeQualityEnabledPathId = "/Code Quality Settings/Enabled";

        /// <summary>
        /// Each parameter field stays null when its path was not found; Init, UnInit,
        /// EnsureTransmitParams and paramToSubscribe_ValueChanged check for null before use.
        /// </summary>
        private IntegerParameter roiLeftParameter;
        private IntegerParameter roiTopParameter;
        private IntegerParameter roiRightParameter;
        private IntegerParameter roiBottomParameter;
        private IntegerParameter camFoVLeftParameter;
        private IntegerParameter camFoVRightParameter;
        private IntegerParameter camFoVTopParameter;
        private IntegerParameter camFoVBottomParameter;
        private BooleanParameter camFoVEnabledParameter;
        private BooleanParameter codeQualityEnabledParameter;

        /// <summary>
        /// The most recent snapshot, kept even while the pane is hidden so that VisibleChanged can
        /// draw it later and GetSnapshot can pass it on.
        /// </summary>
        private Snapshot latestSnapshot;
        /// <summary>
        /// Set true whenever DisplaySnapshot receives a snapshot and reset only by ClearImage, so
        /// each time the pane becomes visible the stored snapshot is drawn again.
        /// </summary>
        private bool latestSnapshotChanged = false;

        #endregion

        //
        // Event handlers
        //

        #region event handlers

        private void roiLeftParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Copies the new value into the box before repainting, because pictureBox_Paint places
            // the rectangle by parsing the box text, not the parameter.
            textBoxLeft.Text = roiLeftParameter.ValueString;
            pictureBox.Refresh();
        }

        private void roiRightParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxRight.Text = roiRightParameter.ValueString;
            pictureBox.Refresh();
        }

        private void roiTopParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxTop.Text = roiTopParameter.ValueString;
            pictureBox.Refresh();
        }

        private void roiBottomParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxBottom.Text = roiBottomParameter.ValueString;
            pictureBox.Refresh();
        }

        /// <summary>
        /// The check box write raises CheckedChanged only if the state differs; the paint handler
        /// reads the flag's Value directly to decide whether to draw the camera rectangle.
        /// </summary>
        private void camFoVEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxCamFoVEnabled.Checked = camFoVEnabledParameter.Value;
            pictureBox.Refresh();
        }

        private void camFoVLeftParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxCamLeft.Text = camFoVLeftParameter.ValueString;
            pictureBox.Refresh();
        }

        private void camFoVBottomParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxCamBottom.Text = camFoVBottomParameter.ValueString;
            pictureBox.Refresh();
        }

        private void camFoVRightParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxCamRight.Text = camFoVRightParameter.ValueString;
            pictureBox.Refresh();
        }

        private void camFoVTopParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxCamTop.Text = camFoVTopParameter.ValueString;
            pictureBox.Refresh();
        }

        //
        // UI event handlers
        //

        private void UpdateIntParameter(TextBox intTextBox, IntegerParameter parameter)
        {
            // Commits one box to its parameter. A null parameter returns before the repaint. On
            // any exception, from parsing the text or from the Value setter, the box is reset to
            // the parameter's ValueString, so an entry such as letters is discarded rather than
            // kept.
            if ( parameter == null )
            {
                return;
            }

            try
            {
                parameter.Value = Int32.Parse( intTextBox.Text );
            }
            catch (Exception)
            {
                intTextBox.Text = parameter.ValueString;
            }
            // The repaint runs after both success and reset, so the overlay matches what the box
            // shows afterwards.
            pictureBox.Refresh();
        }

        private void textBoxLeft_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the box at once and marks the key handled; any other key is left to
            // the text box. All eight boxes use this same pattern.
            if (e.KeyCode == Keys.Return)
            {
                UpdateIntParameter(textBoxLeft, roiLeftParameter);

                e.Handled = true;
            }
        }

        /// <summary>
        /// Leaving the box also commits, so a value typed without pressing Return still reaches the
        /// parameter.
        /// </summary>
        private void textBoxLeft_Leave(object sender, System.EventArgs e)
        {
            UpdateIntParameter(textBoxLeft, roiLeftParameter);
        }

        private void textBoxRight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateIntParameter(textBoxRight, roiRightParameter);

                e.Handled = true;
            }
        }

        private void textBoxRight_Leave(object sender, System.EventArgs e)
        {
            UpdateIntParameter(textBoxRight, roiRightParameter);
        }

        private void textBoxTop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateIntParameter(textBoxTop, roiTopParameter);

                e.Handled = true;
            }
        }

        private void textBoxTop_Leave(object sender, System.EventArgs e)
        {
            UpdateIntParameter(textBoxTop, roiTopParameter);
        }

        private void textBoxBottom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateIntParameter(textBoxBottom, roiBottomParameter);

                e.Handled = true;
            }
        }

        private void textBoxBottom_Leave(object sender, System.EventArgs e)
        {
            UpdateIntParameter(textBoxBottom, roiBottomParameter);
        }

        private void textBoxCamBottom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateIntParameter(textBoxCamBottom, camFoVBottomParameter);

                e.Handled = true;
            }
        }

        private void textBoxCamBottom_Leave(object sender, System.EventArgs e)
        {
            UpdateIntParameter(textBoxCamBottom, camFoVBottomParameter);
        }

        private void textBoxCamRight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateIntParameter(textBoxCamRight, camFoVRightParameter);

                e.Handled = true;
            }
        }

        private void textBoxCamRight_Leave(object sender, System.EventArgs e)
        {
            UpdateIntParameter(textBoxCamRight, camFoVRightParameter);
        }

        private void textBoxCamTop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateIntParameter(textBoxCamTop, camFoVTopParameter);

                e.Handled = true;
            }
        }

        private void textBoxCamTop_Leave(object sender, System.EventArgs e)
        {
            UpdateIntParameter(textBoxCamTop, camFoVTopParameter);
        }

        private void textBoxCamLeft_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateIntParameter(textBoxCamLeft, camFoVLeftParameter);

                e.Handled = true;
            }
        }

        private void textBoxCamLeft_Leave(object sender, System.EventArgs e)
        {
            UpdateIntParameter(textBoxCamLeft, camFoVLeftParameter);
        }

        /// <summary>
        /// Writes the check state to the flag and repaints so the camera rectangle appears or
        /// disappears. It starts no send worker, and EnsureTransmitParams never adds the flag to
        /// its collection.
        /// </summary>
        private void checkBoxCamFoVEnabled_CheckedChanged(object sender, EventArgs e)
        {
            camFoVEnabledParameter.Value = checkBoxCamFoVEnabled.Checked;
            pictureBox.Refresh();
        }

        #endregion

        /// <summary>
        /// Cut, Copy and Paste forward the pane-level edit commands to whichever of the eight text
        /// boxes has focus, and do nothing while the pane is hidden.
        /// </summary>
        public override void Cut()
        {
            if (!this.Visible)
            {
                return;
            }

            // Cut and Copy need a non-empty selection in the focused box; since only one control
            // holds focus, at most one box acts.
            if (textBoxBottom.SelectionLength > 0 && textBoxBottom.Focused)
            {
                textBoxBottom.Cut();
            }

            if (textBoxLeft.SelectionLength > 0 && textBoxLeft.Focused)
            {
                textBoxLeft.Cut();
            }

            if (textBoxRight.SelectionLength > 0 && textBoxRight.Focused)
            {
                textBoxRight.Cut();
            }

            if (textBoxTop.SelectionLength > 0 && textBoxTop.Focused)
            {
                textBoxTop.Cut();
            }

            if (textBoxCamTop.SelectionLength > 0 && textBoxCamTop.Focused)
            {
                textBoxCamTop.Cut();
            }

            if (textBoxCamBottom.SelectionLength > 0 && textBoxCamBottom.Focused)
            {
                textBoxCamBottom.Cut();
            }

            if (textBoxCamRight.SelectionLength > 0 && textBoxCamRight.Focused)
            {
                textBoxCamRight.Cut();
            }

            if (textBoxCamLeft.SelectionLength > 0 && textBoxCamLeft.Focused)
            {
                textBoxCamLeft.Cut();
            }
        }

        public override void Copy()
        {
            if (!this.Visible)
            {
                return;
            }

            if (textBoxBottom.SelectionLength > 0 && textBoxBottom.Focused)
            {
                textBoxBottom.Copy();
            }

            if (textBoxLeft.SelectionLength > 0 && textBoxLeft.Focused)
            {
                textBoxLeft.Copy();
            }

            if (textBoxRight.SelectionLength > 0 && textBoxRight.Focused)
            {
                textBoxRight.Copy();
            }

            if (textBoxTop.SelectionLength > 0 && textBoxTop.Focused)
            {
                textBoxTop.Copy();
            }

            if (textBoxCamTop.SelectionLength > 0 && textBoxCamTop.Focused)
            {
                textBoxCamTop.Copy();
            }

            if (textBoxCamBottom.SelectionLength > 0 && textBoxCamBottom.Focused)
            {
                textBoxCamBottom.Copy();
            }

            if (textBoxCamRight.SelectionLength > 0 && textBoxCamRight.Focused)
            {
                textBoxCamRight.Copy();
            }

            if (textBoxCamLeft.SelectionLength > 0 && textBoxCamLeft.Focused)
            {
                textBoxCamLeft.Copy();
            }
        }

        public override void Paste()
        {
            if (!this.Visible)
            {
                return;
            }

            // Only the presence of text on the clipboard is checked, not that it is a number; the
            // pasted text is validated when the box is committed.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxBottom.Focused)
                {
                    textBoxBottom.Paste();
                }

                if (textBoxLeft.Focused)
                {
                    textBoxLeft.Paste();
                }

                if (textBoxRight.Focused)
                {
                    textBoxRight.Paste();
                }

                if (textBoxTop.Focused)
                {
                    textBoxTop.Paste();
                }

                if (textBoxCamTop.Focused)
                {
                    textBoxCamTop.Paste();
                }

                if (textBoxCamBottom.Focused)
                {
                    textBoxCamBottom.Paste();
                }

                if (textBoxCamRight.Focused)
                {
                    textBoxCamRight.Paste();
                }

                if (textBoxCamLeft.Focused)
                {
                    textBoxCamLeft.Paste();
                }
            }
        }

        /// <summary>
        /// Draws a snapshot that arrived while hidden, since DisplaySnapshot stores it and returns
        /// early when the pane is not visible.
        /// </summary>
        private void CameraFoVContainer_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && latestSnapshotChanged)
            {
                DisplaySnapshot(latestSnapshot);
            }
        }

        /// <summary>
        /// Parses every edge box into its parameter and sends the set through a worker. Returns at
        /// once when no manager has been stored. A box that fails to parse, or whose setter throws,
        /// is reset to its parameter's text and left out, so one bad box does not stop the others.
        /// </summary>
        private void EnsureTransmitParams()
        {
            if (mManager == null) return;

            // Only parameters whose assignment succeeded are added, so the worker receives between
            // zero and eight values.
            ContentParameterCollection valuesToUpdate = new ContentParameterCollection();

            // All assignments happen inside the using scope of an AutoTransmitParameterDisabler
            // for mManager; that scope ends before the worker is created and started.
            using (new AutoTransmitParameterDisabler(mManager))
            {
                // ROI edges are committed whenever their parameter exists, regardless of the box's
                // Enabled state.
                if (roiLeftParameter != null)
                {
                    try
                    {
                        roiLeftParameter.Value = Int32.Parse( textBoxLeft.Text );
                        valuesToUpdate.Add(roiLeftParameter);
                    }
                    catch (Exception)
                    {
                        textBoxLeft.Text = roiLeftParameter.ValueString;
                    }
                }

                if (roiRightParameter != null)
                {
                    try
                    {
                        roiRightParameter.Value = Int32.Parse( textBoxRight.Text );
                        valuesToUpdate.Add(roiRightParameter);
                    }
                    catch (Exception)
                    {
                        textBoxRight.Text = roiRightParameter.ValueString;
                    }
                }

                if (roiBottomParameter != null)
                {
                    try
                    {
                        roiBottomParameter.Value = Int32.Parse( textBoxBottom.Text );
                        valuesToUpdate.Add(roiBottomParameter);
                    }
                    catch (Exception)
                    {
                        textBoxBottom.Text = roiBottomParameter.ValueString;
                    }
                }

                if (roiTopParameter != null)
                {
                    try
                    {
                        roiTopParameter.Value = Int32.Parse( textBoxTop.Text );
                        valuesToUpdate.Add(roiTopParameter);
                    }
                    catch (Exception)
                    {
                        textBoxTop.Text = roiTopParameter.ValueString;
                    }
                }

                // Camera edges are committed only when their box is enabled, which
                // paramToSubscribe_ValueChanged sets from the parameter's State expression;
                // disabled boxes are neither written nor sent.
                if ((camFoVBottomParameter != null) && (textBoxCamBottom.Enabled))
                {
                    try
                    {
                        camFoVBottomParameter.Value = Int32.Parse( textBoxCamBottom.Text );
                        valuesToUpdate.Add(camFoVBottomParameter);
                    }
                    catch (Exception)
                    {
                        textBoxCamBottom.Text = camFoVBottomParameter.ValueString;
                    }
                }

                if ((camFoVLeftParameter != null) && (textBoxCamLeft.Enabled))
                {
                    try
                    {
                        camFoVLeftParameter.Value = Int32.Parse( textBoxCamLeft.Text );
                        valuesToUpdate.Add(camFoVLeftParameter);
                    }
                    catch (Exception)
                    {
                        textBoxCamLeft.Text = camFoVLeftParameter.ValueString;
                    }
                }
                
                if ((camFoVRightParameter != null) && (textBoxCamRight.Enabled))
                {
                    try
                    {
                        camFoVRightParameter.Value = Int32.Parse( textBoxCamRight.Text );
                        valuesToUpdate.Add(camFoVRightParameter);
                    }
                    catch (Exception)
                    {
                        textBoxCamRight.Text = camFoVRightParameter.ValueString;
                    }
                }
                
                if ((camFoVTopParameter != null) && (textBoxCamTop.Enabled))
                {
                    try
                    {
                        camFoVTopParameter.Value = Int32.Parse( textBoxCamTop.Text );
                        valuesToUpdate.Add(camFoVTopParameter);
                    }
                    catch (Exception)
                    {
                        textBoxCamTop.Text = camFoVTopParameter.ValueString;
                    }
                }
            }

            // The worker takes the collected values. Completed does nothing and Failed only logs
            // the message; neither touches the boxes or parameters.
            ManagerBase.ParameterValueUpdateWorkerM worker = mManager.GetParameterValueUpdateWorkerM(valuesToUpdate);
            worker.Completed += worker_Completed;
            worker.Failed += worker_Failed;
            worker.StartWorker();
            // The repaint happens right after the worker starts, without waiting for it to finish.
            pictureBox.Refresh();
        }

        void worker_Completed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Logs the worker's failure message at level 3 through Debug.print.
        /// </summary>
        void worker_Failed(object sender, TaskMessageArgs e)
        {
            Debug.print(this, 3, e.Message);
        }

        /// <summary>
        /// Re-evaluates each found parameter's Show and State expressions through the manager: Show
        /// sets Visible and State sets Enabled, for the box and its label together. Does nothing
        /// before a manager has been stored.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }

            if (roiLeftParameter != null)
            {
                // The chained assignment gives the label and the box the same result from a single
                // evaluation.
                textBoxLeft.Visible = labelLeft.Visible = mManager.EvaluateExpression(roiLeftParameter.Show, roiLeftParameter);
                textBoxLeft.Enabled = labelLeft.Enabled = mManager.EvaluateExpression(roiLeftParameter.State, roiLeftParameter);
            }

            if (roiRightParameter != null)
            {
                textBoxRight.Visible= labelRight.Visible = mManager.EvaluateExpression(roiRightParameter.Show, roiRightParameter);
                textBoxRight.Enabled = labelRight.Enabled = mManager.EvaluateExpression(roiRightParameter.State, roiRightParameter);
            }

            if (roiTopParameter != null)
            {
                textBoxTop.Visible = labelTop.Visible = mManager.EvaluateExpression(roiTopParameter.Show, roiTopParameter);
                textBoxTop.Enabled = labelTop.Enabled = mManager.EvaluateExpression(roiTopParameter.State, roiTopParameter);
            }

            if (roiBottomParameter != null)
            {
                textBoxBottom.Visible = labelBottom.Visible = mManager.EvaluateExpression(roiBottomParameter.Show, roiBottomParameter);
                textBoxBottom.Enabled = labelBottom.Enabled = mManager.EvaluateExpression(roiBottomParameter.State, roiBottomParameter);
            }

            if (camFoVLeftParameter != null)
            {
                textBoxCamLeft.Visible = labelCamLeft.Visible = mManager.EvaluateExpression(camFoVLeftParameter.Show, camFoVLeftParameter);
                textBoxCamLeft.Enabled = labelCamLeft.Enabled = mManager.EvaluateExpression(camFoVLeftParameter.State, camFoVLeftParameter);
            }

            if (camFoVRightParameter != null)
            {
                textBoxCamRight.Visible = labelCamRight.Visible = mManager.EvaluateExpression(camFoVRightParameter.Show, camFoVRightParameter);
                textBoxCamRight.Enabled = labelCamRight.Enabled = mManager.EvaluateExpression(camFoVRightParameter.State, camFoVRightParameter);
            }

            if (camFoVTopParameter != null)
            {
                textBoxCamTop.Visible = labelCamTop.Visible = mManager.EvaluateExpression(camFoVTopParameter.Show, camFoVTopParameter);
                textBoxCamTop.Enabled = labelCamTop.Enabled = mManager.EvaluateExpression(camFoVTopParameter.State, camFoVTopParameter);
            }

            if (camFoVBottomParameter != null)
            {
                textBoxCamBottom.Visible = labelCamBottom.Visible = mManager.EvaluateExpression(camFoVBottomParameter.Show, camFoVBottomParameter);
                textBoxCamBottom.Enabled = labelCamBottom.Enabled = mManager.EvaluateExpression(camFoVBottomParameter.State, camFoVBottomParameter);
            }

            if ( camFoVEnabledParameter != null )
            {
                // The group box follows the same Show and State results as the check box, so
                // hiding the flag hides the whole camera group.
                checkBoxCamFoVEnabled.Visible = groupBoxCamFoV.Visible = mManager.EvaluateExpression(camFoVEnabledParameter.Show, camFoVEnabledParameter);
                checkBoxCamFoVEnabled.Enabled = groupBoxCamFoV.Enabled = mManager.EvaluateExpression(camFoVEnabledParameter.State, camFoVEnabledParameter);
            }
        }

        //
        // Implement ISnapshotViewer
        //
        public void ClearImage()
        {
            // Clearing latestSnapshot and the changed flag keeps VisibleChanged from redrawing the
            // discarded image.
            pictureBox.Image = null;
            latestSnapshot = null;
            latestSnapshotChanged = false;
        }

        /// <summary>
        /// Stores the snapshot, then draws it only when the pane is visible, code quality is off
        /// and the snapshot has an image. The image is scaled to fit inside the camera rectangle
        /// mapped to pixels, centred, on a copy of the blue background. Any exception, such as a
        /// camera box that does not parse, is logged and leaves the previous image in place.
        /// </summary>
        private void DisplaySnapshot(Snapshot snapshot)
        {
            try
            {
                // Storing comes before every early return, so a snapshot arriving while hidden, or
                // while code quality is on, is still kept.
                latestSnapshot = snapshot;
                latestSnapshotChanged = true;

                if (!Visible)
                {
                    return;
                }

                // While the code-quality flag is true nothing is drawn, though the snapshot was
                // recorded above.
                if (codeQualityEnabledParameter != null && codeQualityEnabledParameter.Value)
                {
                    return;
                }

                if (snapshot == null || !snapshot.HasSnapshotImage)
                {
                    return;
                }

                int cameraFovLeft, cameraFovTop, cameraFovRight, cameraFovBottom;
                // With support, the camera rectangle comes from the camera boxes, so a value being
                // dragged is used as shown. Without support the range from 0 to the ROI Right and
                // Bottom maxima is used, which maps to the whole blue area.
                if (mManager.DeviceDetails.IsCameraFovSupported)  // camera fov supported
                {
                    cameraFovLeft = Int32.Parse(textBoxCamLeft.Text);
                    cameraFovTop = Int32.Parse(textBoxCamTop.Text);
                    cameraFovRight = Int32.Parse(textBoxCamRight.Text);
                    cameraFovBottom = Int32.Parse(textBoxCamBottom.Text);
                }
                else
                {
                    cameraFovLeft = 0;
                    cameraFovTop = 0;
                    cameraFovRight = roiRightParameter.Max;
                    cameraFovBottom = roiBottomParameter.Max;
                }

                // Maps device units to pixels inside a 20-pixel margin, scaled by the ROI Right
                // and Bottom maxima, as the paint and mouse handlers do. Example: width 270 and
                // Right.Max 1280 map 640 to 640 * 230 / 1280 + 20 = 135; integer division
                // truncates.
                cameraFovLeft = cameraFovLeft * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                cameraFovTop = cameraFovTop * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
                cameraFovRight = cameraFovRight * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                cameraFovBottom = cameraFovBottom * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;

                // The Bitmap constructor makes a new bitmap from the cached background, so the
                // snapshot is drawn on that copy and the cache stays plain blue.
                Bitmap picture = new Bitmap(BackGround, pictureBox.Width, pictureBox.Height);
                using (Graphics g = Graphics.FromImage(picture))
                {
                    Rectangle fovRect = new Rectangle(cameraFovLeft, cameraFovTop, cameraFovRight - cameraFovLeft, cameraFovBottom - cameraFovTop);

                    // The smaller of the two ratios makes the whole image fit inside the rectangle
                    // with its aspect kept. Example: a 230 by 184 rectangle and a 640 by 480 image
                    // give 0.359375 and about 0.383, so 0.359375 is used.
                    double wRatio = (double)fovRect.Width / (double)snapshot.SnapshotImageWidth;
                    double hRatio = (double)fovRect.Height / (double)snapshot.SnapshotImageHeight;
                    double ratio = wRatio < hRatio ? wRatio : hRatio;

                    // Continuing the example: width 640 * 0.359375 = 230, height 480 * 0.359375 =
                    // 172.5, which Convert.ToInt32 rounds to the even 172; offsetH is 0 and
                    // offsetV is (184 - 172.5) / 2 = 5.75, rounded to 6.
                    int height = Convert.ToInt32(snapshot.SnapshotImageHeight * ratio);
                    int width = Convert.ToInt32(snapshot.SnapshotImageWidth * ratio);
                    int offsetH = Convert.ToInt32((fovRect.Width - (snapshot.SnapshotImageWidth * ratio)) / 2);
                    int offsetV = Convert.ToInt32((fovRect.Height - (snapshot.SnapshotImageHeight * ratio)) / 2);

                    // The image lands inside the camera rectangle, with the unused space split
                    // evenly on both sides of the shorter fit.
                    g.DrawImage(snapshot.GetSnapshotImage(), new Rectangle(fovRect.X + offsetH, fovRect.Y + offsetV, width, height));
                }
                pictureBox.Image = picture;

                // ImageDisplayed is raised only after the new bitmap is assigned; the early
                // returns and the catch path skip it.
                OnImageDisplayed(new EventArgs());
            }
            catch (Exception ex)
            {
                // The catch covers parse failures and any error from reading the snapshot image,
                // logged at level 3.
                Debug.print(this, 3, ex);
            }
        }

        #region ISnapshotViewer Members

        /// <summary>
        /// Forwards every arriving snapshot to DisplaySnapshot, which does the visibility and
        /// code-quality checks.
        /// </summary>
        private void mManager_SnapshotArrived(object sender, SnapShotEventArgs e)
        {
            DisplaySnapshot(e.Snapshot);
        }

        #endregion

        #region PictuteBox Updating

        /// <summary>
        /// A cached bitmap the size of the picture box, filled blue inside the 20-pixel margin and
        /// left unpainted at the border.
        /// </summary>
        private Bitmap BackGround
        {
            get
            {
                // Checking both dimensions means a width change made by Init, or any resize,
                // produces a new background the next time it is read.
                if (backgroundImage == null || backgroundImage.Width != pictureBox.Width || backgroundImage.Height != pictureBox.Height)
                {
                    backgroundImage = new Bitmap(pictureBox.Width, pictureBox.Height);
                    using (Graphics g = Graphics.FromImage(backgroundImage))
                    {
                        using (Brush BlueBrush = new SolidBrush(Color.Blue))
                        {
                            // The filled area is exactly the pixel span the mapping gives for
                            // values from 0 to the ROI maxima, 20 to Width - 20, so the blue shows
                            // the full range.
                            g.FillRectangle(BlueBrush, new Rectangle(20, 20, pictureBox.Width - 40, pictureBox.Height - 40));
                        }
                    }
                }

                return backgroundImage;
            }
        }

        /// <summary>
        /// Backing field for BackGround; null until first read.
        /// </summary>
        private Bitmap backgroundImage;

        /// <summary>
        /// Draws the ROI rectangle in blue with 6 by 6 handles at its corners, and the camera
        /// rectangle in green when the enable flag exists and is true. Both come from the eight
        /// text boxes, so typed or dragged values show before they are committed. The drawing goes
        /// over the picture box's Image.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            int decoderLeft, decoderTop, decoderRight, decoderBottom;
            int cameraFovLeft, cameraFovTop, cameraFovRight, cameraFovBottom;

            try
            {
                decoderLeft = Int32.Parse(textBoxLeft.Text);
                decoderTop = Int32.Parse(textBoxTop.Text);
                decoderRight = Int32.Parse(textBoxRight.Text);
                decoderBottom = Int32.Parse(textBoxBottom.Text);

                decoderLeft = decoderLeft * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                decoderTop = decoderTop * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
                decoderRight = decoderRight * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                decoderBottom = decoderBottom * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;

                // The camera boxes are parsed even without camera support; their designer text 0
                // parses, and the camera rectangle is then skipped unless the enable flag exists
                // and is true.
                cameraFovLeft = Int32.Parse(textBoxCamLeft.Text);
                cameraFovTop = Int32.Parse(textBoxCamTop.Text);
                cameraFovRight = Int32.Parse(textBoxCamRight.Text);
                cameraFovBottom = Int32.Parse(textBoxCamBottom.Text);

                cameraFovLeft = cameraFovLeft * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                cameraFovTop = cameraFovTop * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
                cameraFovRight = cameraFovRight * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                cameraFovBottom = cameraFovBottom * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
            }
            catch (Exception)
            {
                // If any box does not parse, or a parameter needed for scaling is missing, nothing
                // is drawn and the picture box's Image shows alone.
                return;
            }

            Graphics graph = e.Graphics;

            // Each handle is a square centred on a corner, reaching 3 pixels each way, about the
            // size of the hit zones used by MouseDown and MouseMove.
            using (Brush ForeBrush = new SolidBrush(Color.FromArgb(255, Color.Blue)))
            {
                using (Pen ForePen = new Pen(new SolidBrush(Color.Blue), 1))
                {
                    graph.DrawRectangle(ForePen, new Rectangle(decoderLeft, decoderTop, decoderRight - decoderLeft, decoderBottom - decoderTop));
                    graph.FillRectangle(ForeBrush, decoderLeft - 3, decoderTop - 3, 6, 6);
                    graph.FillRectangle(ForeBrush, decoderLeft - 3, decoderBottom - 3, 6, 6);
                    graph.FillRectangle(ForeBrush, decoderRight - 3, decoderBottom - 3, 6, 6);
                    graph.FillRectangle(ForeBrush, decoderRight - 3, decoderTop - 3, 6, 6);
                }
            }

            // The camera handles use a brush with alpha 128, while the camera outline pen is
            // opaque.
            if ((camFoVEnabledParameter != null) && camFoVEnabledParameter.Value)
            {
                using (Brush HalfTransparentForeBrush = new SolidBrush(Color.FromArgb(128, Color.Green)))
                {
                    using (Pen HalfTransparentForePen = new Pen(new SolidBrush(Color.Green), 1))
                    {
                        graph.DrawRectangle(HalfTransparentForePen, new Rectangle(cameraFovLeft, cameraFovTop, cameraFovRight - cameraFovLeft, cameraFovBottom - cameraFovTop));
                        graph.FillRectangle(HalfTransparentForeBrush, cameraFovLeft - 3, cameraFovTop - 3, 6, 6);
                        graph.FillRectangle(HalfTransparentForeBrush, cameraFovLeft - 3, cameraFovBottom - 3, 6, 6);
                        graph.FillRectangle(HalfTransparentForeBrush, cameraFovRight - 3, cameraFovBottom - 3, 6, 6);
                        graph.FillRectangle(HalfTransparentForeBrush, cameraFovRight - 3, cameraFovTop - 3, 6, 6);
                    }
                }
            }
        }

        /// <summary>
        /// Drag state: the c fields belong to the camera rectangle and the d fields to the decoder
        /// ROI. The MouseDown fields hold the pointer position and the rectangle's pixel edges at
        /// the moment of the press; an edge drag adds the pointer's offset to these.
        /// </summary>
        private bool cMouseDown = false;
        private bool dMouseDown = false;
        private int cMouseDownX, dMouseDownX;
        private int cMouseDownY, dMouseDownY;
        private int cMouseDownTop, dMouseDownTop;
        private int cMouseDownLeft, dMouseDownLeft;
        private int cMouseDownRight, dMouseDownRight;
        private int cMouseDownBottom, dMouseDownBottom;

        /// <summary>
        /// Grab codes set by MouseDown: 0 top-left, 1 bottom-left, 2 bottom-right, 3 top-right
        /// corner, 4 any edge, which moves the whole rectangle, and 5 nothing grabbed. MouseUp
        /// resets both to 5.
        /// </summary>
        private int cClickedCorner = 5;
        private int dClickedCorner = 5;

        /// <summary>
        /// Which rectangle a drag edits: null while undecided, true once chosen. MouseMove sets
        /// them and MouseUp returns both to null.
        /// </summary>
        private bool? fovChanging = null;
        private bool? roiChanging = null;
        
        /// <summary>
        /// Records the pointer and both rectangles' pixel edges, then hit-tests the camera
        /// rectangle and the ROI. Corners are tested before edges, so a press on a corner resizes
        /// rather than moves. Both rectangles can be grabbed by one press when their edges lie
        /// within a few pixels of each other; MouseMove then picks one.
        /// </summary>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // The pointer position is stored before parsing, so it is updated even when the parse
            // fails and the method returns early.
            cMouseDownX = dMouseDownX = e.X;
            cMouseDownY = dMouseDownY = e.Y;
            int decoderLeft, decoderTop, decoderRight, decoderBottom;
            int cameraFovLeft, cameraFovTop, cameraFovRight, cameraFovBottom;

            try
            {
                decoderLeft = Int32.Parse(textBoxLeft.Text);
                decoderTop = Int32.Parse(textBoxTop.Text);
                decoderRight = Int32.Parse(textBoxRight.Text);
                decoderBottom = Int32.Parse(textBoxBottom.Text);

                decoderLeft = decoderLeft * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                decoderTop = decoderTop * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
                decoderRight = decoderRight * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                decoderBottom = decoderBottom * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;

                cameraFovLeft = Int32.Parse(textBoxCamLeft.Text);
                cameraFovTop = Int32.Parse(textBoxCamTop.Text);
                cameraFovRight = Int32.Parse(textBoxCamRight.Text);
                cameraFovBottom = Int32.Parse(textBoxCamBottom.Text);

                cameraFovLeft = cameraFovLeft * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                cameraFovTop = cameraFovTop * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
                cameraFovRight = cameraFovRight * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                cameraFovBottom = cameraFovBottom * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
            }
            catch (Exception)
            {
                // On a parse failure nothing is grabbed and the grab flags stay as they were.
                return;
            }

            // The starting pixel edges of both rectangles are saved whatever is hit; an edge drag
            // offsets from these.
            dMouseDownLeft = decoderLeft;
            dMouseDownTop = decoderTop;
            dMouseDownRight = decoderRight;
            dMouseDownBottom = decoderBottom;
            cMouseDownLeft = cameraFovLeft;
            cMouseDownTop = cameraFovTop;
            cMouseDownRight = cameraFovRight;
            cMouseDownBottom = cameraFovBottom;

            // Camera hit tests run only while the enable flag exists and is true, so a hidden
            // camera rectangle cannot be grabbed.
            if ((camFoVEnabledParameter != null) && camFoVEnabledParameter.Value)
            {
                // Each hit zone is strict on both sides, covering the 5 pixels from corner - 2 to
                // corner + 2 on each axis. Example: a corner at pixel 135 is hit for X from 133 to
                // 137.
                if (cameraFovLeft - 3 < e.X && e.X < cameraFovLeft + 3 &&
                    cameraFovTop - 3 < e.Y && e.Y < cameraFovTop + 3)
                {
                    cClickedCorner = 0;
                    cMouseDown = true;
                }
                else if (cameraFovLeft - 3 < e.X && e.X < cameraFovLeft + 3 &&
                    cameraFovBottom - 3 < e.Y && e.Y < cameraFovBottom + 3)
                {
                    cClickedCorner = 1;
                    cMouseDown = true;
                }
                else if (cameraFovRight - 3 < e.X && e.X < cameraFovRight + 3 &&
                    cameraFovBottom - 3 < e.Y && e.Y < cameraFovBottom + 3)
                {
                    cClickedCorner = 2;
                    cMouseDown = true;
                }
                else if (cameraFovRight - 3 < e.X && e.X < cameraFovRight + 3 &&
                    cameraFovTop - 3 < e.Y && e.Y < cameraFovTop + 3)
                {
                    cClickedCorner = 3;
                    cMouseDown = true;
                }
                else if (cameraFovLeft - 3 < e.X && e.X < cameraFovLeft + 3 &&
                        cameraFovTop < e.Y && e.Y < cameraFovBottom)
                {
                    // Edge tests need the pointer strictly between the other two edges, and all
                    // four edges share code 4 because any edge drag moves the whole rectangle.
                    cClickedCorner = 4;
                    cMouseDown = true;
                }
                else if (cameraFovBottom - 3 < e.Y && e.Y < cameraFovBottom + 3 &&
                        cameraFovLeft < e.X && e.X < cameraFovRight)
                {
                    cClickedCorner = 4;
                    cMouseDown = true;
                }
                else if (cameraFovRight - 3 < e.X && e.X < cameraFovRight + 3 &&
                        cameraFovTop < e.Y && e.Y < cameraFovBottom)
                {
                    cClickedCorner = 4;
                    cMouseDown = true;
                }
                else if (cameraFovTop - 3 < e.Y && e.Y < cameraFovTop + 3 &&
                        cameraFovLeft < e.X && e.X < cameraFovRight)
                {
                    cClickedCorner = 4;
                    cMouseDown = true;
                }
            }

            // The ROI test runs whatever the camera result was, so one press can set both
            // cMouseDown and dMouseDown.
            if (decoderLeft - 3 < e.X && e.X < decoderLeft + 3 &&
                decoderTop - 3 < e.Y && e.Y < decoderTop + 3)
            {
                dClickedCorner = 0;
                dMouseDown = true;
            }
            else if (decoderLeft - 3 < e.X && e.X < decoderLeft + 3 &&
                decoderBottom - 3 < e.Y && e.Y < decoderBottom + 3)
            {
                dClickedCorner = 1;
                dMouseDown = true;
            }
            else if (decoderRight - 3 < e.X && e.X < decoderRight + 3 &&
                decoderBottom - 3 < e.Y && e.Y < decoderBottom + 3)
            {
                dClickedCorner = 2;
                dMouseDown = true;
            }
            else if (decoderRight - 3 < e.X && e.X < decoderRight + 3 &&
                decoderTop - 3 < e.Y && e.Y < decoderTop + 3)
            {
                dClickedCorner = 3;
                dMouseDown = true;
            }
            else if (decoderLeft - 3 < e.X && e.X < decoderLeft + 3 &&
                    decoderTop < e.Y && e.Y < decoderBottom)
            {
                dClickedCorner = 4;
                dMouseDown = true;
            }
            else if (decoderBottom - 3 < e.Y && e.Y < decoderBottom + 3 &&
                    decoderLeft < e.X && e.X < decoderRight)
            {
                dClickedCorner = 4;
                dMouseDown = true;
            }
            else if (decoderRight - 3 < e.X && e.X < decoderRight + 3 &&
                    decoderTop < e.Y && e.Y < decoderBottom)
            {
                dClickedCorner = 4;
                dMouseDown = true;
            }
            else if (decoderTop - 3 < e.Y && e.Y < decoderTop + 3 &&
                    decoderLeft < e.X && e.X < decoderRight)
            {
                dClickedCorner = 4;
                dMouseDown = true;
            }

            // When neither rectangle was hit both codes return to 5, so a later move does not
            // reuse an old grab.
            if (!cMouseDown && !dMouseDown)
            {
                cClickedCorner = 5;
                dClickedCorner = 5;
            }

            // When the enable flag exists but is false the camera code is forced to 5; the camera
            // tests were skipped in that case, so cMouseDown stays false.
            if ((camFoVEnabledParameter != null) && !camFoVEnabledParameter.Value)
            {
                cClickedCorner = 5;
            }
        }

        /// <summary>
        /// Handles both hover and drag. With no grab it only sets the cursor; with a grab it picks
        /// the rectangle to edit, writes new edge values into the boxes from the pointer, clamps
        /// them to the parameter ranges and a 48-unit minimum size, and repaints. Parameters change
        /// only on MouseUp, through EnsureTransmitParams.
        /// </summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            int decoderLeft, decoderTop, decoderRight, decoderBottom;
            int cameraFovLeft, cameraFovTop, cameraFovRight, cameraFovBottom;

            // The pixel rectangles are rebuilt from the boxes on every move, so they include the
            // edits made by earlier moves of the same drag.
            try
            {
                decoderLeft = Int32.Parse(textBoxLeft.Text);
                decoderTop = Int32.Parse(textBoxTop.Text);
                decoderRight = Int32.Parse(textBoxRight.Text);
                decoderBottom = Int32.Parse(textBoxBottom.Text);

                decoderLeft = decoderLeft * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                decoderTop = decoderTop * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
                decoderRight = decoderRight * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                decoderBottom = decoderBottom * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;

                cameraFovLeft = Int32.Parse(textBoxCamLeft.Text);
                cameraFovTop = Int32.Parse(textBoxCamTop.Text);
                cameraFovRight = Int32.Parse(textBoxCamRight.Text);
                cameraFovBottom = Int32.Parse(textBoxCamBottom.Text);

                cameraFovLeft = cameraFovLeft * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                cameraFovTop = cameraFovTop * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
                cameraFovRight = cameraFovRight * (pictureBox.Width - 40) / roiRightParameter.Max + 20;
                cameraFovBottom = cameraFovBottom * (pictureBox.Height - 40) / roiBottomParameter.Max + 20;
            }
            catch (Exception)
            {
                return;
            }

            // When both rectangles were grabbed the choice is made once per drag, on the first
            // move that can decide it; the rectangle with the smaller pixel area wins.
            if (cMouseDown && dMouseDown && fovChanging == null && roiChanging == null)
            {
                Rectangle roiRect = new Rectangle(decoderLeft, decoderTop, decoderRight - decoderLeft, decoderBottom - decoderTop);
                Rectangle fovRect = new Rectangle(cameraFovLeft, cameraFovTop, cameraFovRight - cameraFovLeft, cameraFovBottom - cameraFovTop);
                if (roiRect.Height * roiRect.Width < fovRect.Height * fovRect.Width)
                {
                    roiChanging = true;
                }
                else if (roiRect.Height * roiRect.Width > fovRect.Height * fovRect.Width)
                {
                    fovChanging = true;
                }
                else
                {
                    // With equal areas, for example both covering the full image, the pointer
                    // decides: inside the ROI shrunk 5 pixels per side picks the ROI, outside it
                    // grown 5 pixels picks the camera, and within that 10-pixel band neither is
                    // chosen and the next move tries again. A press on a shared corner at (20, 20)
                    // lies in the band.
                    Rectangle innerRect = roiRect;
                    if (new Rectangle(innerRect.X + 5, innerRect.Y + 5, innerRect.Width - 10, innerRect.Height - 10).Contains(e.Location))
                    {
                        roiChanging = true;
                    }
                    else if (!new Rectangle(innerRect.X - 5, innerRect.Y - 5, innerRect.Width + 10, innerRect.Height + 10).Contains(e.Location))
                    {
                        fovChanging = true;
                    }
                }
            }
            else if (cMouseDown && !dMouseDown)
            {
                // A single grab picks its rectangle directly; these branches run on every move but
                // only ever set true, so at most one of the two flags becomes true in a drag.
                fovChanging = true;
            }
            else if (dMouseDown && !cMouseDown)
            {
                roiChanging = true;
            }

            // Hover: the cursor becomes a diagonal resize arrow over corners and a move arrow over
            // edges. The camera tests run after the ROI ones, so where both overlap the camera
            // cursor is the one left.
            if (!cMouseDown && !dMouseDown)
            {
                pictureBox.Cursor = Cursors.Default;

                if (decoderLeft - 3 < e.X && e.X < decoderLeft + 3 &&
                    decoderTop - 3 < e.Y && e.Y < decoderTop + 3)
                {
                    pictureBox.Cursor = Cursors.SizeNWSE;
                }
                else if (decoderLeft - 3 < e.X && e.X < decoderLeft + 3 &&
                         decoderBottom - 3 < e.Y && e.Y < decoderBottom + 3)
                {
                    pictureBox.Cursor = Cursors.SizeNESW;
                }
                else if (decoderRight - 3 < e.X && e.X < decoderRight + 3 &&
                         decoderBottom - 3 < e.Y && e.Y < decoderBottom + 3)
                {
                    pictureBox.Cursor = Cursors.SizeNWSE;
                }
                else if (decoderRight - 3 < e.X && e.X < decoderRight + 3 &&
                         decoderTop - 3 < e.Y && e.Y < decoderTop + 3)
                {
                    pictureBox.Cursor = Cursors.SizeNESW;
                }
                else if (decoderLeft - 3 < e.X && e.X < decoderLeft + 3 &&
                         decoderTop < e.Y && e.Y < decoderBottom)
                {
                    pictureBox.Cursor = Cursors.SizeAll;
                }
                else if (decoderBottom - 3 < e.Y && e.Y < decoderBottom + 3 &&
                         decoderLeft < e.X && e.X < decoderRight)
                {
                    pictureBox.Cursor = Cursors.SizeAll;
                }
                else if (decoderRight - 3 < e.X && e.X < decoderRight + 3 &&
                         decoderTop < e.Y && e.Y < decoderBottom)
                {
                    pictureBox.Cursor = Cursors.SizeAll;
                }
                else if (decoderTop - 3 < e.Y && e.Y < decoderTop + 3 &&
                         decoderLeft < e.X && e.X < decoderRight)
                {
                    pictureBox.Cursor = Cursors.SizeAll;
                }

                // Camera hover cursors appear only while the enable flag exists and is true,
                // matching the MouseDown hit test.
                if ((camFoVEnabledParameter != null) && camFoVEnabledParameter.Value)
                {
                    if (cameraFovLeft - 3 < e.X && e.X < cameraFovLeft + 3 &&
                        cameraFovTop - 3 < e.Y && e.Y < cameraFovTop + 3)
                    {
                        pictureBox.Cursor = Cursors.SizeNWSE;
                    }
                    else if (cameraFovLeft - 3 < e.X && e.X < cameraFovLeft + 3 &&
                             cameraFovBottom - 3 < e.Y && e.Y < cameraFovBottom + 3)
                    {
                        pictureBox.Cursor = Cursors.SizeNESW;
                    }
                    else if (cameraFovRight - 3 < e.X && e.X < cameraFovRight + 3 &&
                             cameraFovBottom - 3 < e.Y && e.Y < cameraFovBottom + 3)
                    {
                        pictureBox.Cursor = Cursors.SizeNWSE;
                    }
                    else if (cameraFovRight - 3 < e.X && e.X < cameraFovRight + 3 &&
                             cameraFovTop - 3 < e.Y && e.Y < cameraFovTop + 3)
                    {
                        pictureBox.Cursor = Cursors.SizeNESW;
                    }
                    else if (cameraFovLeft - 3 < e.X && e.X < cameraFovLeft + 3 &&
                             cameraFovTop < e.Y && e.Y < cameraFovBottom)
                    {
                        pictureBox.Cursor = Cursors.SizeAll;
                    }
                    else if (cameraFovBottom - 3 < e.Y && e.Y < cameraFovBottom + 3 &&
                             cameraFovLeft < e.X && e.X < cameraFovRight)
                    {
                        pictureBox.Cursor = Cursors.SizeAll;
                    }
                    else if (cameraFovRight - 3 < e.X && e.X < cameraFovRight + 3 &&
                             cameraFovTop < e.Y && e.Y < cameraFovBottom)
                    {
                        pictureBox.Cursor = Cursors.SizeAll;
                    }
                    else if (cameraFovTop - 3 < e.Y && e.Y < cameraFovTop + 3 &&
                             cameraFovLeft < e.X && e.X < cameraFovRight)
                    {
                        pictureBox.Cursor = Cursors.SizeAll;
                    }
                }
            }
            else
            {
                if (roiChanging == true)
                {
                    if (dClickedCorner == 0)
                    {
                        // A corner drag moves that corner to the pointer, turning pixels back into
                        // device units with the inverse of the mapping. Example: width 270 and
                        // Right.Max 1280 turn X = 135 into (135 - 20) * 1280 / 230 = 640.
                        textBoxLeft.Text = ((e.X - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxTop.Text = ((e.Y - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }
                    else if (dClickedCorner == 1)
                    {
                        textBoxLeft.Text = ((e.X - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxBottom.Text = ((e.Y - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }
                    else if (dClickedCorner == 2)
                    {
                        textBoxRight.Text = ((e.X - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxBottom.Text = ((e.Y - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }
                    else if (dClickedCorner == 3)
                    {
                        textBoxRight.Text = ((e.X - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxTop.Text = ((e.Y - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }
                    else if (dClickedCorner == 4)
                    {
                        // An edge drag shifts all four edges by the pointer's offset from the
                        // press, starting from the pixel edges saved in MouseDown. Example: a left
                        // edge saved at pixel 135 and a 23-pixel move right give (135 + 23 - 20) *
                        // 1280 / 230 = 768.
                        textBoxLeft.Text = ((dMouseDownLeft + e.X - dMouseDownX - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxTop.Text = ((dMouseDownTop + e.Y - dMouseDownY - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                        textBoxRight.Text = ((dMouseDownRight + e.X - dMouseDownX - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxBottom.Text = ((dMouseDownBottom + e.Y - dMouseDownY - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }

                    try
                    {
                        // Range clamps: left and top stay at or above their own minimum, right and
                        // bottom at least 48 above theirs, left and top at most 48 below the right
                        // and bottom maxima, and right and bottom at or below those maxima. Each
                        // line re-reads its box, so it acts on the text written just before.
                        if (Int32.Parse(textBoxLeft.Text) < roiLeftParameter.Min)           { textBoxLeft.Text = roiLeftParameter.Min.ToString(); }
                        if (Int32.Parse(textBoxTop.Text) < roiTopParameter.Min)             { textBoxTop.Text = roiTopParameter.Min.ToString(); }
                        if (Int32.Parse(textBoxRight.Text) < roiRightParameter.Min + 48)    { textBoxRight.Text = (roiRightParameter.Min + 48).ToString(); }
                        if (Int32.Parse(textBoxBottom.Text) < roiBottomParameter.Min + 48)  { textBoxBottom.Text = (roiBottomParameter.Min + 48).ToString(); }

                        if (Int32.Parse(textBoxLeft.Text) > roiRightParameter.Max - 48)     { textBoxLeft.Text = (roiRightParameter.Max - 48).ToString(); }
                        if (Int32.Parse(textBoxTop.Text) > roiBottomParameter.Max - 48)     { textBoxTop.Text = (roiBottomParameter.Max - 48).ToString(); }
                        if (Int32.Parse(textBoxRight.Text) > roiRightParameter.Max)         { textBoxRight.Text = (roiRightParameter.Max).ToString(); }
                        if (Int32.Parse(textBoxBottom.Text) > roiBottomParameter.Max)       { textBoxBottom.Text = (roiBottomParameter.Max).ToString(); }

                        int tTop, tLeft, tRight, tBottom;

                        tLeft = Int32.Parse(textBoxLeft.Text);
                        tRight = Int32.Parse(textBoxRight.Text);
                        tBottom = Int32.Parse(textBoxBottom.Text);
                        tTop = Int32.Parse(textBoxTop.Text);

                        // After clamping, a corner drag that left the rectangle narrower or
                        // shorter than 48 units moves the dragged corner's edges back to 48 from
                        // the opposite edge. Example: dragging the top-left corner so left is 480
                        // while right is 500 gives width 20, so left becomes 452. Edge drags, code
                        // 4, skip this step.
                        if (dClickedCorner == 0)
                        {
                            if (tRight - tLeft < 48) { textBoxLeft.Text = (tRight - 48).ToString(); }
                            if (tBottom - tTop < 48) { textBoxTop.Text = (tBottom - 48).ToString(); }
                        }
                        else if (dClickedCorner == 1)
                        {
                            if (tRight - tLeft < 48) { textBoxLeft.Text = (tRight - 48).ToString(); }
                            if (tBottom - tTop < 48) { textBoxBottom.Text = (tTop + 48).ToString(); }
                        }
                        else if (dClickedCorner == 2)
                        {
                            if (tRight - tLeft < 48) { textBoxRight.Text = (tLeft + 48).ToString(); }
                            if (tBottom - tTop < 48) { textBoxBottom.Text = (tTop + 48).ToString(); }
                        }
                        else if (dClickedCorner == 3)
                        {
                            if (tRight - tLeft < 48) { textBoxRight.Text = (tLeft + 48).ToString(); }
                            if (tBottom - tTop < 48) { textBoxTop.Text = (tBottom - 48).ToString(); }
                        }
                    }
                    catch (Exception)
                    { 
                    }

                    // Exceptions in the clamping are swallowed, so the repaint runs with whatever
                    // text the boxes hold; text that does not parse makes the paint handler draw
                    // nothing.
                    pictureBox.Refresh();
                }
                else if (fovChanging == true)
                {
                    // The camera drag mirrors the ROI drag and uses the same ROI-based scale, so
                    // both rectangles share one coordinate system on screen.
                    if (cClickedCorner == 0)
                    {
                        textBoxCamLeft.Text = ((e.X - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxCamTop.Text = ((e.Y - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }
                    else if (cClickedCorner == 1)
                    {
                        textBoxCamLeft.Text = ((e.X - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxCamBottom.Text = ((e.Y - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }
                    else if (cClickedCorner == 2)
                    {
                        textBoxCamRight.Text = ((e.X - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxCamBottom.Text = ((e.Y - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }
                    else if (cClickedCorner == 3)
                    {
                        textBoxCamRight.Text = ((e.X - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxCamTop.Text = ((e.Y - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }
                    else if (cClickedCorner == 4)
                    {
                        textBoxCamLeft.Text = ((cMouseDownLeft + e.X - cMouseDownX - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxCamTop.Text = ((cMouseDownTop + e.Y - cMouseDownY - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                        textBoxCamRight.Text = ((cMouseDownRight + e.X - cMouseDownX - 20) * roiRightParameter.Max / (pictureBox.Width - 40)).ToString();
                        textBoxCamBottom.Text = ((cMouseDownBottom + e.Y - cMouseDownY - 20) * roiBottomParameter.Max / (pictureBox.Height - 40)).ToString();
                    }

                    try
                    {
                        // The camera clamps differ from the ROI ones: left is also kept at or
                        // below the left parameter's own maximum, while top has no clamp against
                        // the top parameter's maximum.
                        if (Int32.Parse(textBoxCamLeft.Text) < camFoVLeftParameter.Min)            { textBoxCamLeft.Text = camFoVLeftParameter.Min.ToString(); } 
                        if (Int32.Parse(textBoxCamLeft.Text) > camFoVLeftParameter.Max)            { textBoxCamLeft.Text = camFoVLeftParameter.Max.ToString(); } 

                        if (Int32.Parse(textBoxCamTop.Text) < camFoVTopParameter.Min)              { textBoxCamTop.Text = camFoVTopParameter.Min.ToString(); } 

                        if (Int32.Parse(textBoxCamRight.Text) < camFoVRightParameter.Min + 48)     { textBoxCamRight.Text = (camFoVRightParameter.Min + 48).ToString(); } 

                        if (Int32.Parse(textBoxCamBottom.Text) < camFoVBottomParameter.Min + 48)   { textBoxCamBottom.Text = (camFoVBottomParameter.Min + 48).ToString(); } 

                        if (Int32.Parse(textBoxCamLeft.Text) > camFoVRightParameter.Max - 48)      { textBoxCamLeft.Text = (camFoVRightParameter.Max - 48).ToString(); } 

                        if (Int32.Parse(textBoxCamTop.Text) >  camFoVBottomParameter.Max - 48)     { textBoxCamTop.Text = (camFoVBottomParameter.Max - 48).ToString(); } 

                        if (Int32.Parse(textBoxCamRight.Text) > camFoVRightParameter.Max)          { textBoxCamRight.Text = (camFoVRightParameter.Max).ToString(); } 

                        if (Int32.Parse(textBoxCamBottom.Text) > camFoVBottomParameter.Max)        { textBoxCamBottom.Text = (camFoVBottomParameter.Max).ToString(); } 
 
                        int tfLeft, tfTop, tfRight, tfBottom;

                        tfLeft = Int32.Parse(textBoxCamLeft.Text);
                        tfRight = Int32.Parse(textBoxCamRight.Text);
                        tfBottom = Int32.Parse(textBoxCamBottom.Text);
                        tfTop = Int32.Parse(textBoxCamTop.Text);

                        // The 48-unit minimum size is kept for camera corner drags in the same way
                        // as for the ROI.
                        if (cClickedCorner == 0)
                        {
                            if (tfRight - tfLeft < 48) { textBoxCamLeft.Text = (tfRight - 48).ToString(); }
                            if (tfBottom - tfTop < 48) { textBoxCamTop.Text = (tfBottom - 48).ToString(); }
                        }
                        else if (cClickedCorner == 1)
                        {
                            if (tfRight - tfLeft < 48) { textBoxCamLeft.Text = (tfRight - 48).ToString(); }
                            if (tfBottom - tfTop < 48) { textBoxCamBottom.Text = (tfTop + 48).ToString(); }
                        }
                        else if (cClickedCorner == 2)
                        {
                            if (tfRight - tfLeft < 48) { textBoxCamRight.Text = (tfLeft + 48).ToString(); }
                            if (tfBottom - tfTop < 48) { textBoxCamBottom.Text = (tfTop + 48).ToString(); }
                        }
                        else if (cClickedCorner == 3)
                        {
                            if (tfRight - tfLeft < 48) { textBoxCamRight.Text = (tfLeft + 48).ToString(); }
                            if (tfBottom - tfTop < 48) { textBoxCamTop.Text = (tfBottom - 48).ToString(); }
                        }
                    }
                    catch (Exception)
                    {                    
                    }

                    // The repaint shows the new camera rectangle; the values are sent only after
                    // MouseUp.
                    pictureBox.Refresh();
                }
            }
        }

        /// <summary>
        /// Ends any drag by clearing both grab flags, codes and rectangle choices, then commits all
        /// boxes. This runs on every release over the picture box, including a plain click that
        /// changed nothing, so each release sends the values the boxes then hold.
        /// </summary>
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            cMouseDown = dMouseDown = false;
            cClickedCorner = dClickedCorner = 5;
            fovChanging = roiChanging = null;

            EnsureTransmitParams();
        }

        /// <summary>
        /// Sets the ROI boxes to the full range, left and top to their Min and right and bottom to
        /// their Max, and the enabled camera boxes likewise when supported, then commits everything
        /// at once.
        /// </summary>
        private void buttonFullImage_Click(object sender, EventArgs e)
        {
            if (roiLeftParameter != null)
                textBoxLeft.Text = roiLeftParameter.Min.ToString();
            if (roiTopParameter != null)
                textBoxTop.Text = roiTopParameter.Min.ToString();
            if (roiRightParameter != null)
                textBoxRight.Text = roiRightParameter.Max.ToString();
            if (roiBottomParameter != null)
                textBoxBottom.Text = roiBottomParameter.Max.ToString();
            // Disabled camera boxes keep their text, in line with EnsureTransmitParams, which
            // skips them.
            if (mManager.DeviceDetails.IsCameraFovSupported)  // camera fov supported
            {
                if (textBoxCamLeft.Enabled)
                {
                    textBoxCamLeft.Text = camFoVLeftParameter.Min.ToString();
                }

                if (textBoxCamTop.Enabled)
                {
                    textBoxCamTop.Text = camFoVTopParameter.Min.ToString();
                }

                if (textBoxCamRight.Enabled)
                {
                    textBoxCamRight.Text = camFoVRightParameter.Max.ToString();
                }

                if (textBoxCamBottom.Enabled)
                {
                    textBoxCamBottom.Text = camFoVBottomParameter.Max.ToString();
                }
            }
            // This path does not go through UpdateIntParameter; EnsureTransmitParams parses the
            // new text, assigns it and sends it.
            EnsureTransmitParams();
        }

        #endregion
        #region ISnapshotViewer Members


        /// <summary>
        /// True whenever an image is shown, which in this class is after DisplaySnapshot succeeds
        /// and before ClearImage.
        /// </summary>
        public bool ImageSaveEnabled
        {
            get { return pictureBox.Image != null; }
        }

        #endregion

        #region ISnapshotViewer Members


        /// <summary>
        /// Delegates to SnapshotViewerUtils with interruption disallowed, caching allowed and
        /// latestSnapshot as the stored snapshot; fullResolutionFound comes back from that call.
        /// </summary>
        public Snapshot GetSnapshot( bool fullResolution, bool isDragDrop, out bool fullResolutionFound )
        {
            bool allowToInterrupt = false;
            bool allowToCache = true;
            Snapshot snapshot = SnapshotViewerUtils.GetSnapshot(this, mManager, fullResolution, isDragDrop, allowToInterrupt, allowToCache, latestSnapshot, null, out fullResolutionFound);

            return snapshot;
        }

        #endregion

        #region ISnapshotViewer Members


        /// <summary>
        /// Zoom and size-mode support are reported as absent, and the zoom, fit and size-mode
        /// setter members below do nothing; DisplaySnapshot always draws the image fitted.
        /// </summary>
        public bool ImageSizeModeSettingSupported
        {
            get { return false;  }
        }

        #endregion

        #region ISnapshotViewer Members

        public bool ZoomOutEnabled
        {
            get { return false; }
        }

        #endregion

        #region ISnapshotViewer Members

        public bool ZoomInEnabled
        {
            get { return false; }
        }

        #endregion

        #region ISnapshotViewer Members

        public void ZoomIn(Point centerPos)
        {
        }

        #endregion

        #region ISnapshotViewer Members

        public void ZoomOut(Point centerPos)
        {
        }

        #endregion

        #region ISnapshotViewer Members

        public void FitImage(Point centerPos)
        {
        }

        #endregion

        #region ISnapshotViewer Members


        /// <summary>
        /// Always reports AutoFit, which matches the fit-inside-rectangle scaling done by
        /// DisplaySnapshot.
        /// </summary>
        public SizeMode ImageSizeMode
        {
            get
            {
                return SizeMode.AutoFit;
            }
            // Assignments are ignored, so the getter keeps returning AutoFit.
            set
            {
            }
        }

        #endregion

        #region ISnapshotViewer Members

        /// <summary>
        /// Raised by DisplaySnapshot each time a new bitmap has been shown.
        /// </summary>
        public event EventHandler ImageDisplayed;

        /// <summary>
        /// Raises ImageDisplayed with this pane as sender when there is a subscriber.
        /// </summary>
        private void OnImageDisplayed(EventArgs e)
        {
            if (ImageDisplayed != null)
            {
                ImageDisplayed(this, e);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Created in InitializeComponent and released in Dispose; no component is added to it in
        /// this class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label labelLeft;
        private Label labelRight;
        private Label labelTop;
        private Label labelBottom;
        private TextBox textBoxLeft;
        private TextBox textBoxRight;
        private TextBox textBoxTop;
        private TextBox textBoxBottom;
        private PictureBox pictureBox;
        private Button buttonFullImage;
        private GroupBox groupBoxCamFoV;
        private TextBox textBoxCamBottom;
        private TextBox textBoxCamRight;
        private TextBox textBoxCamTop;
        private TextBox textBoxCamLeft;
        private Label labelCamBottom;
        private Label labelCamRight;
        private Label labelCamTop;
        private Label labelCamLeft;
        private GroupBox groupBoxROI;
        private Panel panelImage;
        private Panel panelROI;
        private Panel panelFov;
        private Panel panelButtonFullImage;
        private Panel panelBack;
        private CheckBox checkBoxCamFoVEnabled;

        /// <summary>
        /// Disposes the components container on an explicit dispose, then lets the base class
        /// dispose the rest, including the child controls.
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
        /// Builds the layout: four panels docked to the top of panelBack, added button-first
        /// because WinForms docks the last-added control first, stacking image, ROI, camera and
        /// button from top to bottom. Their heights 249, 95, 95 and 40 are what DesiredHeight adds
        /// up. The camera boxes start with text 0 while the ROI boxes start with none, and every
        /// box gets KeyDown and Leave handlers here, as the picture box gets its mouse and paint
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelButtonFullImage = new Panel();
            this.buttonFullImage = new Button();
            this.panelFov = new Panel();
            this.groupBoxCamFoV = new GroupBox();
            this.textBoxCamBottom = new TextBox();
            this.textBoxCamRight = new TextBox();
            this.textBoxCamTop = new TextBox();
            this.textBoxCamLeft = new TextBox();
            this.labelCamBottom = new Label();
            this.labelCamRight = new Label();
            this.labelCamTop = new Label();
            this.labelCamLeft = new Label();
            this.checkBoxCamFoVEnabled = new CheckBox();
            this.panelROI = new Panel();
            this.groupBoxROI = new GroupBox();
            this.textBoxRight = new TextBox();
            this.labelLeft = new Label();
            this.labelRight = new Label();
            this.textBoxBottom = new TextBox();
            this.labelTop = new Label();
            this.textBoxTop = new TextBox();
            this.labelBottom = new Label();
            this.textBoxLeft = new TextBox();
            this.panelImage = new Panel();
            this.pictureBox = new PictureBox();
            this.panelBack = new Panel();
            this.panelButtonFullImage.SuspendLayout();
            this.panelFov.SuspendLayout();
            this.groupBoxCamFoV.SuspendLayout();
            this.panelROI.SuspendLayout();
            this.groupBoxROI.SuspendLayout();
            this.panelImage.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtonFullImage
            // 
            this.panelButtonFullImage.Controls.Add(this.buttonFullImage);
            this.panelButtonFullImage.Dock = DockStyle.Top;
            this.panelButtonFullImage.Location = new Point(0, 439);
            this.panelButtonFullImage.Margin = new Padding(0);
            this.panelButtonFullImage.MinimumSize = new Size(0, 40);
            this.panelButtonFullImage.Name = "panelButtonFullImage";
            this.panelButtonFullImage.Size = new Size(452, 40);
            this.panelButtonFullImage.TabIndex = 13;
            // 
            // buttonFullImage
            // 
            this.buttonFullImage.FlatStyle = FlatStyle.System;
            this.buttonFullImage.Location = new Point(78, 9);
            this.buttonFullImage.Name = "buttonFullImage";
            this.buttonFullImage.Size = new Size(296, 23);
            this.buttonFullImage.TabIndex = 3;
            this.buttonFullImage.Text = "button1";
            this.buttonFullImage.Click += new EventHandler(this.buttonFullImage_Click);
            // 
            // panelFov
            // 
            this.panelFov.Controls.Add(this.groupBoxCamFoV);
            this.panelFov.Controls.Add(this.checkBoxCamFoVEnabled);
            this.panelFov.Dock = DockStyle.Top;
            this.panelFov.Location = new Point(0, 344);
            this.panelFov.Margin = new Padding(0);
            this.panelFov.MinimumSize = new Size(452, 95);
            this.panelFov.Name = "panelFov";
            this.panelFov.Size = new Size(452, 95);
            this.panelFov.TabIndex = 10;
            // 
            // groupBoxCamFoV
            // 
            this.groupBoxCamFoV.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxCamFoV.Controls.Add(this.textBoxCamBottom);
            this.groupBoxCamFoV.Controls.Add(this.textBoxCamRight);
            this.groupBoxCamFoV.Controls.Add(this.textBoxCamTop);
            this.groupBoxCamFoV.Controls.Add(this.textBoxCamLeft);
            this.groupBoxCamFoV.Controls.Add(this.labelCamBottom);
            this.groupBoxCamFoV.Controls.Add(this.labelCamRight);
            this.groupBoxCamFoV.Controls.Add(this.labelCamTop);
            this.groupBoxCamFoV.Controls.Add(this.labelCamLeft);
            this.groupBoxCamFoV.ForeColor = SystemColors.ControlText;
            this.groupBoxCamFoV.Location = new Point(39, 5);
            this.groupBoxCamFoV.Name = "groupBoxCamFoV";
            this.groupBoxCamFoV.Size = new Size(375, 85);
            this.groupBoxCamFoV.TabIndex = 2;
            this.groupBoxCamFoV.TabStop = false;
            this.groupBoxCamFoV.Text = "camera fov";
            // 
            // textBoxCamBottom
            // 
            this.textBoxCamBottom.Location = new Point(265, 54);
            this.textBoxCamBottom.Name = "textBoxCamBottom";
            this.textBoxCamBottom.Size = new Size(64, 20);
            this.textBoxCamBottom.TabIndex = 7;
            this.textBoxCamBottom.Text = "0";
            this.textBoxCamBottom.KeyDown += new KeyEventHandler(this.textBoxCamBottom_KeyDown);
            this.textBoxCamBottom.Leave += new EventHandler(this.textBoxCamBottom_Leave);
            // 
            // textBoxCamRight
            // 
            this.textBoxCamRight.Location = new Point(265, 16);
            this.textBoxCamRight.Name = "textBoxCamRight";
            this.textBoxCamRight.Size = new Size(64, 20);
            this.textBoxCamRight.TabIndex = 5;
            this.textBoxCamRight.Text = "0";
            this.textBoxCamRight.KeyDown += new KeyEventHandler(this.textBoxCamRight_KeyDown);
            this.textBoxCamRight.Leave += new EventHandler(this.textBoxCamRight_Leave);
            // 
            // textBoxCamTop
            // 
            this.textBoxCamTop.Location = new Point(113, 54);
            this.textBoxCamTop.Name = "textBoxCamTop";
            this.textBoxCamTop.Size = new Size(64, 20);
            this.textBoxCamTop.TabIndex = 6;
            this.textBoxCamTop.Text = "0";
            this.textBoxCamTop.KeyDown += new KeyEventHandler(this.textBoxCamTop_KeyDown);
            this.textBoxCamTop.Leave += new EventHandler(this.textBoxCamTop_Leave);
            // 
            // textBoxCamLeft
            // 
            this.textBoxCamLeft.Location = new Point(113, 16);
            this.textBoxCamLeft.Name = "textBoxCamLeft";
            this.textBoxCamLeft.Size = new Size(64, 20);
            this.textBoxCamLeft.TabIndex = 4;
            this.textBoxCamLeft.Text = "0";
            this.textBoxCamLeft.KeyDown += new KeyEventHandler(this.textBoxCamLeft_KeyDown);
            this.textBoxCamLeft.Leave += new EventHandler(this.textBoxCamLeft_Leave);
            // 
            // labelCamBottom
            // 
            this.labelCamBottom.AutoSize = true;
            this.labelCamBottom.Location = new Point(201, 57);
            this.labelCamBottom.Name = "labelCamBottom";
            this.labelCamBottom.Size = new Size(35, 13);
            this.labelCamBottom.TabIndex = 3;
            this.labelCamBottom.Text = "label4";
            // 
            // labelCamRight
            // 
            this.labelCamRight.AutoSize = true;
            this.labelCamRight.Location = new Point(201, 16);
            this.labelCamRight.Name = "labelCamRight";
            this.labelCamRight.Size = new Size(35, 13);
            this.labelCamRight.TabIndex = 1;
            this.labelCamRight.Text = "label3";
            // 
            // labelCamTop
            // 
            this.labelCamTop.AutoSize = true;
            this.labelCamTop.Location = new Point(49, 57);
            this.labelCamTop.Name = "labelCamTop";
            this.labelCamTop.Size = new Size(35, 13);
            this.labelCamTop.TabIndex = 2;
            this.labelCamTop.Text = "label2";
            // 
            // labelCamLeft
            // 
            this.labelCamLeft.AutoSize = true;
            this.labelCamLeft.Location = new Point(49, 16);
            this.labelCamLeft.Name = "labelCamLeft";
            this.labelCamLeft.Size = new Size(35, 13);
            this.labelCamLeft.TabIndex = 0;
            this.labelCamLeft.Text = "label1";
            // 
            // checkBoxCamFoVEnabled
            // 
            this.checkBoxCamFoVEnabled.AutoSize = true;
            this.checkBoxCamFoVEnabled.Location = new Point(18, 5);
            this.checkBoxCamFoVEnabled.Name = "checkBoxCamFoVEnabled";
            this.checkBoxCamFoVEnabled.Size = new Size(15, 14);
            this.checkBoxCamFoVEnabled.TabIndex = 1;
            this.checkBoxCamFoVEnabled.UseVisualStyleBackColor = true;
            this.checkBoxCamFoVEnabled.CheckedChanged += new EventHandler(this.checkBoxCamFoVEnabled_CheckedChanged);
            // 
            // panelROI
            // 
            this.panelROI.Controls.Add(this.groupBoxROI);
            this.panelROI.Dock = DockStyle.Top;
            this.panelROI.Location = new Point(0, 249);
            this.panelROI.Margin = new Padding(0);
            this.panelROI.MinimumSize = new Size(452, 95);
            this.panelROI.Name = "panelROI";
            this.panelROI.Size = new Size(452, 95);
            this.panelROI.TabIndex = 11;
            // 
            // groupBoxROI
            // 
            this.groupBoxROI.Controls.Add(this.textBoxRight);
            this.groupBoxROI.Controls.Add(this.labelLeft);
            this.groupBoxROI.Controls.Add(this.labelRight);
            this.groupBoxROI.Controls.Add(this.textBoxBottom);
            this.groupBoxROI.Controls.Add(this.labelTop);
            this.groupBoxROI.Controls.Add(this.textBoxTop);
            this.groupBoxROI.Controls.Add(this.labelBottom);
            this.groupBoxROI.Controls.Add(this.textBoxLeft);
            this.groupBoxROI.ForeColor = SystemColors.ControlText;
            this.groupBoxROI.Location = new Point(39, 5);
            this.groupBoxROI.Name = "groupBoxROI";
            this.groupBoxROI.Size = new Size(375, 85);
            this.groupBoxROI.TabIndex = 0;
            this.groupBoxROI.TabStop = false;
            this.groupBoxROI.Text = "groupBox1";
            // 
            // textBoxRight
            // 
            this.textBoxRight.Location = new Point(265, 19);
            this.textBoxRight.Name = "textBoxRight";
            this.textBoxRight.Size = new Size(64, 20);
            this.textBoxRight.TabIndex = 6;
            this.textBoxRight.KeyDown += new KeyEventHandler(this.textBoxRight_KeyDown);
            this.textBoxRight.Leave += new EventHandler(this.textBoxRight_Leave);
            // 
            // labelLeft
            // 
            this.labelLeft.Location = new Point(49, 19);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new Size(64, 22);
            this.labelLeft.TabIndex = 0;
            this.labelLeft.Text = "Left:";
            // 
            // labelRight
            // 
            this.labelRight.Location = new Point(201, 19);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new Size(64, 22);
            this.labelRight.TabIndex = 1;
            this.labelRight.Text = "Right:";
            // 
            // textBoxBottom
            // 
            this.textBoxBottom.Location = new Point(265, 59);
            this.textBoxBottom.Name = "textBoxBottom";
            this.textBoxBottom.Size = new Size(64, 20);
            this.textBoxBottom.TabIndex = 8;
            this.textBoxBottom.KeyDown += new KeyEventHandler(this.textBoxBottom_KeyDown);
            this.textBoxBottom.Leave += new EventHandler(this.textBoxBottom_Leave);
            // 
            // labelTop
            // 
            this.labelTop.Location = new Point(49, 59);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new Size(56, 22);
            this.labelTop.TabIndex = 2;
            this.labelTop.Text = "Top:";
            // 
            // textBoxTop
            // 
            this.textBoxTop.Location = new Point(113, 59);
            this.textBoxTop.Name = "textBoxTop";
            this.textBoxTop.Size = new Size(64, 20);
            this.textBoxTop.TabIndex = 7;
            this.textBoxTop.KeyDown += new KeyEventHandler(this.textBoxTop_KeyDown);
            this.textBoxTop.Leave += new EventHandler(this.textBoxTop_Leave);
            // 
            // labelBottom
            // 
            this.labelBottom.Location = new Point(201, 59);
            this.labelBottom.Name = "labelBottom";
            this.labelBottom.Size = new Size(64, 22);
            this.labelBottom.TabIndex = 3;
            this.labelBottom.Text = "Bottom:";
            // 
            // textBoxLeft
            // 
            this.textBoxLeft.Location = new Point(113, 19);
            this.textBoxLeft.Name = "textBoxLeft";
            this.textBoxLeft.Size = new Size(64, 20);
            this.textBoxLeft.TabIndex = 5;
            this.textBoxLeft.KeyDown += new KeyEventHandler(this.textBoxLeft_KeyDown);
            this.textBoxLeft.Leave += new EventHandler(this.textBoxLeft_Leave);
            // 
            // panelImage
            // 
            this.panelImage.Controls.Add(this.pictureBox);
            this.panelImage.Dock = DockStyle.Top;
            this.panelImage.Location = new Point(0, 0);
            this.panelImage.Margin = new Padding(0);
            this.panelImage.MinimumSize = new Size(452, 249);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new Size(452, 249);
            this.panelImage.TabIndex = 12;
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = SystemColors.Control;
            this.pictureBox.Location = new Point(91, 12);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(270, 224);
            this.pictureBox.TabIndex = 9;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseMove += new MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseDown += new MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.Paint += new PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.MouseUp += new MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // panelBack
            // 
            this.panelBack.AutoSize = true;
            this.panelBack.Controls.Add(this.panelButtonFullImage);
            this.panelBack.Controls.Add(this.panelFov);
            this.panelBack.Controls.Add(this.panelROI);
            this.panelBack.Controls.Add(this.panelImage);
            this.panelBack.Location = new Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new Size(452, 479);
            this.panelBack.TabIndex = 10;
            // 
            // CameraFoVContainer
            // 
            this.AutoSize = true;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.panelBack);
            this.Name = "CameraFoVContainer";
            this.Size = new Size(455, 482);
            this.VisibleChanged += new EventHandler(this.CameraFoVContainer_VisibleChanged);
            this.panelButtonFullImage.ResumeLayout(false);
            this.panelFov.ResumeLayout(false);
            this.panelFov.PerformLayout();
            this.groupBoxCamFoV.ResumeLayout(false);
            this.groupBoxCamFoV.PerformLayout();
            this.panelROI.ResumeLayout(false);
            this.groupBoxROI.ResumeLayout(false);
            this.groupBoxROI.PerformLayout();
            this.panelImage.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
