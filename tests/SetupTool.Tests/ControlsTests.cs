/*
 * Checks the program's controls in isolation: ROIDialog tab layout, CustomNumericUpDown clamping
 * and change events, IPAddressControl parsing, Viewer scroll sizes per size mode and zoom, and the
 * dynamic parameter GUI built from a definitions file. Only the ROI test connects to a StandIn
 * reader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Xunit;

namespace SetupTool.Tests
{
    /// <summary>The rules the panes rest on in the program's own controls and the dynamic parameter GUI.</summary>
    public class ControlsTests
    {
        [Fact]
        public void ROIDialog_SetUpBeforeItIsFirstShown_DrawsItsPageInsideItsTabs()
        {
            using (StandIn reader = new StandIn("DM300", ""))
            using (ROIDialog dialog = new ROIDialog())
            using (Form form = new Form())
            {
                // As in the main window: held hidden, set up with its language, then shown.
                dialog.Visible = false;
                form.Controls.Add(dialog);
                form.Show();
                // The manager is set only after the form is shown, and SetLanguage runs before the
                // dialog becomes visible, matching the main window's order.
                dialog.Manager = reader.Connect();
                dialog.SetLanguage();
                dialog.Visible = true;
                Application.DoEvents();
                TabControl tabs = StandIn.Find<TabControl>(dialog, "tabControlROI");
                // The selected page's client area, in screen coordinates, must lie wholly inside
                // the tab control's client area.
                Assert.True(tabs.RectangleToScreen(tabs.ClientRectangle).Contains(tabs.SelectedTab.RectangleToScreen(tabs.SelectedTab.ClientRectangle)));
                // Detaches the manager before the using blocks dispose the dialog and the reader.
                dialog.Manager = null;
            }
        }

        [Fact]
        public void NumericBoxKeepsTheValueInRangeAndRaisesOneChangePerChange()
        {
            using (CustomNumericUpDown box = new CustomNumericUpDown())
            {
                box.Minimum = 0;
                box.Maximum = 100;
                int changes = 0;
                box.ValueChanged += delegate { changes++; };

                // 500 is clamped to the maximum 100, which is one change.
                box.Value = 500;
                Assert.Equal(100m, box.Value);
                Assert.Equal(1, changes);
                // 250 also clamps to 100; the value does not change, so no event is raised.
                box.Value = 250;
                Assert.Equal(1, changes);
                // -3 is clamped to the minimum 0, which is the second change.
                box.Value = -3;
                Assert.Equal(0m, box.Value);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void AddressBoxAcceptsADottedAddressAndRefusesABadOne()
        {
            using (IPAddressControl box = new IPAddressControl())
            {
                Assert.True(box.Blank);
                // A blank box shows as four empty parts joined by dots.
                Assert.Equal("...", box.Text);

                box.Text = "192.168.0.10";
                Assert.Equal("192.168.0.10", box.Text);
                Assert.False(box.Blank);

                // An out-of-range part, too few or too many parts, letters and a negative part are
                // each refused, leaving the last good address.
                foreach (string bad in new[] { "300.1.2.3", "1.2.3", "1.2.3.4.5", "a.b.c.d", "1.2.-3.4" })
                {
                    box.Text = bad;
                    Assert.Equal("192.168.0.10", box.Text);
                }

                // Empty text makes the box blank again.
                box.Text = "";
                Assert.True(box.Blank);
            }
        }

        [Fact]
        public void ViewerScalesFromImageAndClientSizesTimesTheZoom()
        {
            using (Viewer viewer = new Viewer())
            using (Bitmap image = new Bitmap(200, 100))
            {
                viewer.Size = new Size(100, 100);
                viewer.Image = image;

                // Fit scales the 200x100 image by min(100/200, 100/100) = 0.5, giving 100x50; zoom
                // 0.5 halves that to 50x25.
                viewer.ImageSizeMode = SizeMode.Fit;
                Assert.Equal(new Size(100, 50), viewer.AutoScrollMinSize);
                viewer.Zoom(new Point(-1, -1), 0.5f);
                Assert.Equal(new Size(50, 25), viewer.AutoScrollMinSize);
                viewer.Zoom(new Point(-1, -1), 1.0f);

                // Fill stretches to the 100x100 client without keeping the aspect ratio.
                viewer.ImageSizeMode = SizeMode.Fill;
                Assert.Equal(new Size(100, 100), viewer.AutoScrollMinSize);

                viewer.Image = new Bitmap(40, 20);
                // ForceContained leaves the 40x20 image, smaller than the client, at its own size;
                // FIT scales it by min(100/40, 100/20) = 2.5 to 100x50.
                viewer.ImageSizeMode = SizeMode.ForceContained;
                Assert.Equal(new Size(40, 20), viewer.AutoScrollMinSize);
                viewer.ImageSizeMode = SizeMode.FIT;
                Assert.Equal(new Size(100, 50), viewer.AutoScrollMinSize);

                viewer.Image = image;
                // ActualSize gives the 200x100 image its pixel size, and zoom 2 doubles it to
                // 400x200.
                viewer.ImageSizeMode = SizeMode.ActualSize;
                Assert.Equal(new Size(200, 100), viewer.AutoScrollMinSize);
                viewer.Zoom(new Point(-1, -1), 2.0f);
                Assert.Equal(new Size(400, 200), viewer.AutoScrollMinSize);
            }
        }

        [Fact]
        public void DynamicGuiBuildsAnEditorPerParameterKindAndWritesEditsBack()
        {
            string file = Path.GetTempFileName();
            try
            {
                // One parameter of each kind in group G, plus a nested group Sub that must become
                // its own node and its own group box.
                File.WriteAllText(file,
                    "<Parameters>" +
                    "<Boolean path=\"/G/Flag\" default=\"False\"/>" +
                    "<Integer path=\"/G/Count\" min=\"0\" max=\"10\" step=\"1\" default=\"2\"/>" +
                    "<Enumeration path=\"/G/Mode\" default=\"A\"><Item value=\"0\">A</Item><Item value=\"5\">B</Item></Enumeration>" +
                    "<Text path=\"/G/Name\" length=\"8\" default=\"x\"/>" +
                    "<Display path=\"/G/Version\"/>" +
                    "<Boolean path=\"/G/Sub/Other\" default=\"False\"/>" +
                    "</Parameters>");
                SetupTree setup = new SetupContainer(ParameterDefinitions.Load(file), null).MainSetup;

                TreeNode root;
                // The builder is given a Graphics made from a small bitmap, so no window is
                // needed.
                using (Bitmap bitmap = new Bitmap(10, 10))
                using (Graphics g = Graphics.FromImage(bitmap))
                    root = DynamicGuiBuilder.CreateGuiForParameters(setup.RootDataObject, g);

                DynamicGuiTreeNode group = (DynamicGuiTreeNode)root.Nodes[0];
                Assert.Equal("G", group.Text);
                Assert.Equal("Sub", group.Nodes[0].Text);
                // The editors sit in the group box in definition order, and the nested group comes
                // last as a Janus2GroupBox.
                Control.ControlCollection editors = group.Janus2GroupBox.Controls;
                Assert.Equal(new[] { typeof(Janus2CheckBox), typeof(Janus2IntSelector), typeof(Janus2ComboBox),
                    typeof(Janus2TextBox), typeof(Janus2ReadOnlyTextBox), typeof(Janus2GroupBox) },
                    new[] { editors[0].GetType(), editors[1].GetType(), editors[2].GetType(), editors[3].GetType(),
                        editors[4].GetType(), editors[5].GetType() });

                int checkedEvents = 0;
                ((Janus2CheckBox)editors[0]).JanusCheckedChanged += delegate { checkedEvents++; };
                Input<CheckBox>(editors[0]).Checked = true;
                Input<NumericUpDown>(editors[1]).Value = 7;
                // Index 1 selects item B, whose value is 5; the parameter stores 5, not 1.
                Input<ComboBox>(editors[2]).SelectedIndex = 1;
                Assert.True(((BooleanParameter)setup.ContentDataObject("/G/Flag")).Value);
                // Checking the box raises JanusCheckedChanged exactly once.
                Assert.Equal(1, checkedEvents);
                Assert.Equal(7, ((IntegerParameter)setup.ContentDataObject("/G/Count")).Value);
                Assert.Equal(5, ((EnumerationParameter)setup.ContentDataObject("/G/Mode")).Value);

                IntegerParameter count = (IntegerParameter)setup.ContentDataObject("/G/Count");
                // A value from the device reaches the editor; after UnInit a later value no longer
                // does, so the editor stays at 3.
                count.SetValueFromDevice("3");
                Assert.Equal(3m, Input<NumericUpDown>(editors[1]).Value);
                ((Janus2IntSelector)editors[1]).UnInit();
                count.SetValueFromDevice("4");
                Assert.Equal(3m, Input<NumericUpDown>(editors[1]).Value);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>The input control of a dynamic GUI editor.</summary>
        private static T Input<T>(Control editor) where T : Control
        {
            // Returns the first direct child of type T and throws, naming the type, when the
            // editor has none.
            foreach (Control child in editor.Controls)
            {
                if (child is T)
                    return (T)child;
            }
            throw new InvalidOperationException(typeof(T).Name);
        }
    }
}
