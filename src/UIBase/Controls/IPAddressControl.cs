/*
 * Keeps an IPv4 address in four three-character text boxes with label dots between them, and
 * OnLayout spreads them across the client width. Key and text handlers on every field let through
 * only digits and control keys, clamp numbers above 255 and move the focus between fields through
 * MoveTo. ProcessDialogKey uses MoveTo as well for Tab. Each field stores its own index in Tag,
 * and the handlers read it to find the neighbouring field. The Text property joins and splits the
 * fields, and every field edit is passed on as the control's own TextChanged and KeyDown.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// An IPv4 address box: four number fields (0..255) separated by dots. Text is the dotted
    /// address ("..." when blank); setting a Text that is not four dot-separated fields of 0..255
    /// (or empty) is refused and leaves the fields as they are. Typing a dot or a third digit
    /// moves to the next field.
    /// </summary>
    public class IPAddressControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Index i in this array equals the field's Tag, and the key, text and Tab handlers rely on
        /// that to find neighbours.
        /// </summary>
        private readonly TextBox[] mFields = new TextBox[4];
        private readonly Label[] mDots = new Label[3];
        private bool mAllowInternalTab;
        private bool mAutoHeight = true;

        #endregion

        public IPAddressControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds four fields and three dots, with a dot after each field but the last; TabIndex
        /// and Tag both hold the field index, and OnLayout sets the positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < mFields.Length; i++)
            {
                TextBox field = new TextBox();
                field.BorderStyle = System.Windows.Forms.BorderStyle.None;
                field.MaxLength = 3;
                field.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                field.TabIndex = i;
                field.Tag = i;
                field.KeyDown += new System.Windows.Forms.KeyEventHandler(this.field_KeyDown);
                field.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.field_KeyPress);
                field.TextChanged += new System.EventHandler(this.field_TextChanged);
                mFields[i] = field;
                this.Controls.Add(field);
                if (i < mDots.Length)
                {
                    Label dot = new Label();
                    dot.AutoSize = false;
                    dot.Text = ".";
                    dot.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                    mDots[i] = dot;
                    this.Controls.Add(dot);
                }
            }
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Size = new System.Drawing.Size(120, 20);
            this.ResumeLayout(false);
        }

        #region Properties

        /// <summary>The dotted address; empty fields give "..." (see Blank).</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // Always yields three dots, so four empty fields read as "..." rather than an empty
            // string; fields 10, empty, 0 and 1 give "10..0.1".
            get { return string.Join(".", new string[] { mFields[0].Text, mFields[1].Text, mFields[2].Text, mFields[3].Text }); }
            set
            {
                string[] parts = string.IsNullOrEmpty(value) ? new string[] { "", "", "", "" } : value.Trim().Split('.');
                // A wrong part count, such as "1.2.3", leaves the fields unchanged and raises
                // nothing.
                if (parts.Length != mFields.Length)
                    return;
                // Every part is checked before any field is written, so one bad part such as "256"
                // changes nothing.
                foreach (string part in parts)
                {
                    if (!IsValidField(part.Trim()))
                        return;
                }
                // A field whose text changes also raises the control's TextChanged through
                // field_TextChanged, so one assignment can raise it several times.
                for (int i = 0; i < mFields.Length; i++)
                    mFields[i].Text = parts[i].Trim();
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>True when all four fields are empty.</summary>
        public bool Blank
        {
            get
            {
                foreach (TextBox field in mFields)
                {
                    if (field.Text.Length > 0)
                        return false;
                }
                return true;
            }
        }

        public bool ReadOnly
        {
            // The first field stands for all four, because the setter keeps them equal.
            get { return mFields[0].ReadOnly; }
            set
            {
                foreach (TextBox field in mFields)
                    field.ReadOnly = value;
            }
        }

        /// <summary>When true, Tab moves between the fields before it leaves the control.</summary>
        public bool AllowInternalTab
        {
            get { return mAllowInternalTab; }
            set { mAllowInternalTab = value; }
        }

        /// <summary>When true, the height follows the font.</summary>
        public bool AutoHeight
        {
            get { return mAutoHeight; }
            set
            {
                mAutoHeight = value;
                PerformLayout();
            }
        }

        /// <summary>True while the control or one of its parts has the focus.</summary>
        public new bool Focused
        {
            get { return ContainsFocus; }
        }

        /// <summary>Characters selected in the field that has the focus.</summary>
        public int SelectionLength
        {
            // 0 when none of the fields has the focus.
            get
            {
                TextBox field = GetActiveField();
                return field != null ? field.SelectionLength : 0;
            }
        }

        #endregion

        #region Clipboard

        public void Cut()
        {
            TextBox field = GetActiveField();
            if (field != null)
                field.Cut();
        }

        public void Copy()
        {
            TextBox field = GetActiveField();
            if (field != null)
                field.Copy();
        }

        /// <summary>Pastes a whole dotted address into the control, or a number into the active field.</summary>
        public void Paste()
        {
            // Text with a dot is taken as a whole address and goes through the Text setter, which
            // drops an invalid one. Text without a dot goes into the focused field, where KeyPress
            // filtering does not apply but field_TextChanged still clamps values over 255.
            string text = Clipboard.ContainsText() ? Clipboard.GetText().Trim() : "";
            if (text.IndexOf('.') >= 0)
            {
                Text = text;
                return;
            }
            TextBox field = GetActiveField();
            if (field != null && !field.ReadOnly)
                field.Paste();
        }

        #endregion

        #region Helpers

        private static bool IsValidField(string text)
        {
            int number;
            // NumberStyles.None accepts digits only, with no sign or spaces. "007" passes, "-1",
            // "256" and "1000" fail, and an empty field passes.
            return text.Length == 0 || (text.Length <= 3 && int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number) && number <= 255);
        }

        /// <summary>
        /// Null when the focus is outside the fields; every caller then does nothing.
        /// </summary>
        private TextBox GetActiveField()
        {
            foreach (TextBox field in mFields)
            {
                if (field.Focused)
                    return field;
            }
            return null;
        }

        private void MoveTo(int index, bool selectAll)
        {
            // Indexes out of range are ignored, so callers may pass index + 1 from the last field
            // or index - 1 from the first.
            if (index < 0 || index >= mFields.Length)
                return;
            mFields[index].Focus();
            // Selecting all lets typing replace the next field's content; otherwise the caret goes
            // to the end of its text.
            if (selectAll)
                mFields[index].SelectAll();
            else
                mFields[index].SelectionStart = mFields[index].Text.Length;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Layout can run before InitializeComponent has filled the array.
            if (mFields[0] == null)
                return;
            if (mAutoHeight)
            {
                // Height - ClientSize.Height is the border thickness, so the client area gets one
                // font line plus 2 pixels. Setting Height lays out again, and the equality check
                // ends that second pass.
                int height = Font.Height + (Height - ClientSize.Height) + 2;
                if (Height != height)
                    Height = height;
            }
            int dotWidth = Math.Max(4, TextRenderer.MeasureText(".", Font).Width - 4);
            // The three dots take their width and the rest is split evenly. A client width of 116
            // with dotWidth 4 gives fields of (116 - 12) / 4 = 26.
            int fieldWidth = Math.Max(8, (ClientSize.Width - 3 * dotWidth) / 4);
            int x = 0;
            for (int i = 0; i < mFields.Length; i++)
            {
                mFields[i].SetBounds(x, 1, fieldWidth, ClientSize.Height - 1);
                x += fieldWidth;
                if (i < mDots.Length)
                {
                    mDots[i].SetBounds(x, 0, dotWidth, ClientSize.Height);
                    x += dotWidth;
                }
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // The fields and dots are separate child controls, so they take the control's
            // background colour here.
            foreach (TextBox field in mFields)
                field.BackColor = BackColor;
            foreach (Label dot in mDots)
                dot.BackColor = BackColor;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only plain Tab and Shift+Tab are intercepted; Tab with other modifiers goes to the
            // base.
            if (mAllowInternalTab && (keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift)))
            {
                TextBox field = GetActiveField();
                int index = field != null ? (int)field.Tag : -1;
                int next = keyData == Keys.Tab ? index + 1 : index - 1;
                // Tab at the last field, or Shift+Tab at the first, falls through to the base so
                // the focus leaves the control.
                if (index >= 0 && next >= 0 && next < mFields.Length)
                {
                    MoveTo(next, true);
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region Event handlers

        private void field_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = (int)field.Tag;
            // A dot is never inserted. It jumps to the next field, and only from a non-empty
            // field, so typing two dots cannot skip a field.
            if (e.KeyChar == '.')
            {
                e.Handled = true;
                if (field.Text.Length > 0)
                    MoveTo(index + 1, true);
            }
            else if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                // Control characters such as Backspace and clipboard shortcuts still pass; letters
                // and other symbols are dropped.
                e.Handled = true;
            }
        }

        private void field_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = (int)field.Tag;
            // Backspace at the very start of a field, with nothing selected, moves to the end of
            // the previous field instead of deleting.
            if (e.KeyCode == Keys.Back && field.SelectionStart == 0 && field.SelectionLength == 0 && index > 0)
                MoveTo(index - 1, false);
            else if (e.KeyCode == Keys.Right && field.SelectionStart == field.Text.Length && index < mFields.Length - 1)
                MoveTo(index + 1, false);
            else if (e.KeyCode == Keys.Left && field.SelectionStart == 0 && index > 0)
                MoveTo(index - 1, false);
            // Passed on so that KeyDown handlers on the control see keys typed in any field.
            OnKeyDown(e);
        }

        private void field_TextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            int number;
            // Clamping re-enters this handler once with "255", which then passes.
            if (int.TryParse(field.Text, NumberStyles.None, CultureInfo.InvariantCulture, out number) && number > 255)
                field.Text = "255";
            // Moves on only from the field being typed in with the caret after the third digit;
            // typing "192" moves to the next field with its text selected.
            if (field.Focused && field.Text.Length == 3 && field.SelectionStart == 3)
                MoveTo((int)field.Tag + 1, true);
            OnTextChanged(EventArgs.Empty);
        }

        #endregion
    }
}
