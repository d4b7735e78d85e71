/*
 * Builds the editors of a parameter GUI generated from ContentParameter objects. Each editor puts
 * a name label beside an input control, shows the parameter's value and writes user changes back.
 * Editors derive from Janus2ParameterControl, which listens to the parameter's ValueChanged and
 * shows the value again, while mShowingValue keeps those displays from being written back.
 * Janus2GroupBox stacks its children vertically and resizes itself when a child appears, hides or
 * resizes, so size changes pass up through nested boxes. DynamicGuiTreeNode links a tree node to
 * its group box and gathers the sub-group boxes back when the box is read.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

    /// <summary>
    /// A group of the dynamic parameter GUI: its parameter editors stacked top-down, followed by
    /// the group boxes of its sub-groups. It sizes itself to its visible children.
    /// </summary>
    public class Janus2GroupBox : GroupBox
    {
        private const int Spacing = 4;
        /// <summary>
        /// Guards against re-entry, because setting Size at the end of OnLayout raises layout
        /// again.
        /// </summary>
        private bool mLayingOut;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (mLayingOut)
                return;
            mLayingOut = true;
            try
            {
                // Children start below the caption. With Font.Height 13 the first child sits at y
                // 21, and a 24-high child moves the next one to 49.
                int y = Font.Height + Spacing * 2;
                // The box is never narrower than its caption plus margins.
                int width = TextRenderer.MeasureText(Text, Font).Width + 4 * Spacing;
                foreach (Control child in Controls)
                {
                    // Hidden children take no space.
                    if (!child.Visible)
                        continue;
                    child.Location = new Point(2 * Spacing, y);
                    y += child.Height + Spacing;
                    width = Math.Max(width, child.Width + 4 * Spacing);
                }
                // Height ends 4 pixels below the last child. With a second 24-high child, y
                // reaches 77 and the height is 81.
                Size = new Size(width, y + Spacing);
            }
            finally
            {
                mLayingOut = false;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Size changes are handled like visibility changes, so a nested group box that resizes
            // itself makes this box lay out again.
            e.Control.VisibleChanged += new EventHandler(child_VisibleChanged);
            e.Control.SizeChanged += new EventHandler(child_VisibleChanged);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // Removing a new delegate for the same method detaches it, because delegates compare
            // by target and method. The layout is then redone to close the gap.
            e.Control.VisibleChanged -= new EventHandler(child_VisibleChanged);
            e.Control.SizeChanged -= new EventHandler(child_VisibleChanged);
            PerformLayout();
        }

        private void child_VisibleChanged(object sender, EventArgs e)
        {
            PerformLayout();
        }
    }

    /// <summary>
    /// The base of the editors of the dynamic parameter GUI: the parameter's name left of an
    /// input control. The editor follows the parameter's value until UnInit.
    /// </summary>
    public abstract class Janus2ParameterControl : UserControl
    {
        #region Fields

        private readonly ContentParameter mParameter;
        private readonly Label labelName;
        /// <summary>True while the editor shows a parameter value, so that showing it writes nothing back.</summary>
        protected bool mShowingValue;

        #endregion

        protected Janus2ParameterControl(ContentParameter parameter, int labelWidth, Control input)
        {
            mParameter = parameter;
            labelName = new Label();
            labelName.AutoEllipsis = true;
            labelName.Text = parameter.Name;
            labelName.TextAlign = ContentAlignment.MiddleLeft;
            // Label and input share a 22-pixel row; the editor is 24 high, which leaves 2 pixels
            // below.
            labelName.SetBounds(0, 0, labelWidth, 22);
            // The input keeps its own width. Subclasses that widen it after this constructor set
            // the editor's Width again, as both text box editors do.
            input.SetBounds(labelWidth + 4, 0, input.Width, 22);
            Controls.Add(labelName);
            Controls.Add(input);
            Size = new Size(labelWidth + 4 + input.Width, 24);
            // The parameter holds a reference to this editor until UnInit removes the handler.
            mParameter.ValueChanged += new ParameterValueChangedHandler(parameter_ValueChanged);
        }

        /// <summary>The parameter edited.</summary>
        public ContentParameter Parameter
        {
            get { return mParameter; }
        }

        /// <summary>Stops following the parameter.</summary>
        public void UnInit()
        {
            mParameter.ValueChanged -= new ParameterValueChangedHandler(parameter_ValueChanged);
        }

        /// <summary>Shows the parameter's current value in the input control.</summary>
        protected abstract void ShowValue();

        protected void ShowParameterValue()
        {
            // Set before ShowValue so that the input's change handler, raised by the display, does
            // not write the value back; finally clears it even if ShowValue throws.
            mShowingValue = true;
            try
            {
                ShowValue();
            }
            finally
            {
                mShowingValue = false;
            }
        }

        private void parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // When ValueChanged arrives on another thread, the display is posted to the UI thread.
            // It is dropped if no window handle exists yet, because BeginInvoke needs one.
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(ShowParameterValue));
                return;
            }
            ShowParameterValue();
        }
    }

    /// <summary>Editor of a BooleanParameter.</summary>
    public class Janus2CheckBox : Janus2ParameterControl
    {
        private readonly CheckBox checkBoxValue;

        public event EventHandler JanusCheckedChanged;

        public Janus2CheckBox(BooleanParameter parameter, int labelWidth)
            : this(parameter, labelWidth, new CheckBox())
        {
        }

        private Janus2CheckBox(BooleanParameter parameter, int labelWidth, CheckBox checkBox)
            : base(parameter, labelWidth, checkBox)
        {
            checkBoxValue = checkBox;
            // The value is shown before the change handler is attached, so the first display
            // raises nothing.
            ShowParameterValue();
            checkBoxValue.CheckedChanged += new EventHandler(checkBoxValue_CheckedChanged);
        }


        protected override void ShowValue()
        {
            checkBoxValue.Checked = ((BooleanParameter)Parameter).Value;
        }

        private void checkBoxValue_CheckedChanged(object sender, EventArgs e)
        {
            // JanusCheckedChanged fires for changes made by the user and by the parameter alike;
            // only user changes reach the parameter.
            if (!mShowingValue)
                ((BooleanParameter)Parameter).Value = checkBoxValue.Checked;
            if (JanusCheckedChanged != null)
                JanusCheckedChanged(this, e);
        }
    }

    /// <summary>Editor of an EnumerationParameter: a list of the items offered to the user.</summary>
    public class Janus2ComboBox : Janus2ParameterControl
    {
        private readonly ComboBox comboBoxValue;

        public event EventHandler SelectedIndexChanged;

        public Janus2ComboBox(EnumerationParameter parameter, int labelWidth)
            : this(parameter, labelWidth, new ComboBox())
        {
        }

        private Janus2ComboBox(EnumerationParameter parameter, int labelWidth, ComboBox comboBox)
            : base(parameter, labelWidth, comboBox)
        {
            comboBoxValue = comboBox;
            comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int i = 0; i < parameter.Items.Count; i++)
            {
                bool show;
                string item = (string)parameter.Items[i];
                // Items missing from Item2Show are shown, and only those mapped to false are left
                // out. Items and ItemsLocalized are read with the same index, so they have to
                // match in order.
                if (!parameter.Item2Show.TryGetValue(item, out show) || show)
                    comboBoxValue.Items.Add(new EnumerationItem(item, (string)parameter.ItemsLocalized[i]));
            }
            ShowParameterValue();
            comboBoxValue.SelectedIndexChanged += new EventHandler(comboBoxValue_SelectedIndexChanged);
        }


        protected override void ShowValue()
        {
            string current = ((EnumerationParameter)Parameter).ValueDescription;
            // Reset first so that a value not in the shown list, such as a hidden item, leaves
            // nothing selected.
            comboBoxValue.SelectedIndex = -1;
            for (int i = 0; i < comboBoxValue.Items.Count; i++)
            {
                // Matching uses the device name, not the text shown.
                if (((EnumerationItem)comboBoxValue.Items[i]).Name == current)
                    comboBoxValue.SelectedIndex = i;
            }
        }

        private void comboBoxValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnumerationItem item = comboBoxValue.SelectedItem as EnumerationItem;
            EnumerationParameter parameter = (EnumerationParameter)Parameter;
            // A null item means SelectedIndex is -1, as ShowValue can set it, and then nothing is
            // written.
            if (!mShowingValue && item != null)
                parameter.Value = (int)parameter.Items2Val[item.Name];
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        /// <summary>An item of the list: the device's name and the name shown.</summary>
        private class EnumerationItem
        {
            public readonly string Name;
            private readonly string mText;

            public EnumerationItem(string name, string text)
            {
                Name = name;
                mText = text;
            }

            public override string ToString()
            {
                return mText;
            }
        }
    }

    /// <summary>Editor of an IntegerParameter: a number box limited to the parameter's range and step.</summary>
    public class Janus2IntSelector : Janus2ParameterControl
    {
        private readonly CustomNumericUpDown numericUpDownValue;

        /// <summary>Raised when the value changed.</summary>
        public event EventHandler SelectedIndexChanged;

        public Janus2IntSelector(IntegerParameter parameter, int labelWidth)
            : this(parameter, labelWidth, new CustomNumericUpDown())
        {
        }

        private Janus2IntSelector(IntegerParameter parameter, int labelWidth, CustomNumericUpDown numericUpDown)
            : base(parameter, labelWidth, numericUpDown)
        {
            numericUpDownValue = numericUpDown;
            // Minimum and Maximum are set before the first ShowParameterValue, so the value is
            // checked against the parameter's range and not the NumericUpDown defaults.
            numericUpDownValue.Minimum = parameter.Min;
            numericUpDownValue.Maximum = parameter.Max;
            // A step of 0 or less becomes an increment of 1.
            numericUpDownValue.Increment = Math.Max(1, parameter.Step);
            ShowParameterValue();
            numericUpDownValue.ValueChanged += new EventHandler(numericUpDownValue_ValueChanged);
        }


        protected override void ShowValue()
        {
            numericUpDownValue.Value = ((IntegerParameter)Parameter).Value;
        }

        private void numericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value is cast to int for the parameter.
            if (!mShowingValue)
                ((IntegerParameter)Parameter).Value = (int)numericUpDownValue.Value;
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }
    }

    /// <summary>Editor of a TextParameter; the text is written back on Enter or when the box is left.</summary>
    public class Janus2TextBox : Janus2ParameterControl
    {
        private readonly TextBox textBoxValue;

        public Janus2TextBox(TextParameter parameter, int labelWidth)
            : this(parameter, labelWidth, new TextBox())
        {
        }

        private Janus2TextBox(TextParameter parameter, int labelWidth, TextBox textBox)
            : base(parameter, labelWidth, textBox)
        {
            textBoxValue = textBox;
            textBoxValue.Width = 200;
            // Typing is limited to the parameter's Length.
            textBoxValue.MaxLength = parameter.Length;
            // Set again because the base constructor sized the editor to the text box's earlier
            // width.
            Width = labelWidth + 4 + textBoxValue.Width;
            ShowParameterValue();
            textBoxValue.Leave += new EventHandler(textBoxValue_Leave);
            textBoxValue.KeyDown += new KeyEventHandler(textBoxValue_KeyDown);
        }


        protected override void ShowValue()
        {
            textBoxValue.Text = ((TextParameter)Parameter).Value;
        }

        private void WriteBack()
        {
            ((TextParameter)Parameter).Value = textBoxValue.Text;
            // Reading the value back shows what the parameter holds after the assignment. Pressing
            // Enter and then leaving the box writes the same text twice.
            ShowParameterValue();
        }

        private void textBoxValue_Leave(object sender, EventArgs e)
        {
            WriteBack();
        }

        private void textBoxValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                WriteBack();
        }
    }

    /// <summary>Shows a parameter that cannot be edited (a DisplayParameter).</summary>
    public class Janus2ReadOnlyTextBox : Janus2ParameterControl
    {
        private readonly TextBox textBoxValue;

        public Janus2ReadOnlyTextBox(ContentParameter parameter, int labelWidth)
            : this(parameter, labelWidth, new TextBox())
        {
        }

        private Janus2ReadOnlyTextBox(ContentParameter parameter, int labelWidth, TextBox textBox)
            : base(parameter, labelWidth, textBox)
        {
            textBoxValue = textBox;
            // No handlers are attached; updates arrive only through the base class's ValueChanged
            // handling.
            textBoxValue.ReadOnly = true;
            textBoxValue.Width = 200;
            Width = labelWidth + 4 + textBoxValue.Width;
            ShowParameterValue();
        }

        protected override void ShowValue()
        {
            // ValueString lets any ContentParameter type be shown as text.
            textBoxValue.Text = Parameter.ValueString;
        }
    }

    /// <summary>
    /// A node of the dynamic GUI's tree: one parameter group and its group box. Reading
    /// Janus2GroupBox puts the boxes of the sub-groups back into this box (a shown sub-group's
    /// box may have been moved out to be displayed alone).
    /// </summary>
    public class DynamicGuiTreeNode : TreeNode
    {
        private readonly Janus2GroupBox mGroupBox;

        public DynamicGuiTreeNode(string text, Janus2GroupBox groupBox)
            : base(text)
        {
            mGroupBox = groupBox;
        }

        public Janus2GroupBox Janus2GroupBox
        {
            get
            {
                // Recursive: reading child.Janus2GroupBox first reattaches that child's own
                // sub-groups, so the whole subtree is rebuilt.
                foreach (TreeNode node in Nodes)
                {
                    DynamicGuiTreeNode child = node as DynamicGuiTreeNode;
                    if (child == null)
                        continue;
                    Janus2GroupBox childBox = child.Janus2GroupBox;
                    // A box already in place keeps its position among the controls; a moved box is
                    // appended after the existing children and so is laid out last.
                    if (childBox.Parent != mGroupBox)
                    {
                        // The box is taken from its current parent first. The group boxes'
                        // ControlRemoved and ControlAdded handling then lays out both boxes again.
                        if (childBox.Parent != null)
                            childBox.Parent.Controls.Remove(childBox);
                        mGroupBox.Controls.Add(childBox);
                    }
                }
                return mGroupBox;
            }
        }
    }
}
