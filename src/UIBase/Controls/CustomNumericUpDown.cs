namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A NumericUpDown that clamps a value set from code into Minimum..Maximum (instead of
    /// throwing) and offers the clipboard commands of its text box to the panes' Cut/Copy/Paste.
    /// ValueChanged is raised once per real change.
    /// </summary>
    public class CustomNumericUpDown : NumericUpDown
    {
        /// <summary>The value; a value outside Minimum..Maximum is set to the nearest limit.</summary>
        public new decimal Value
        {
            get { return base.Value; }
            set
            {
                decimal clamped = Math.Min(Math.Max(value, Minimum), Maximum);
                if (clamped != base.Value)
                    base.Value = clamped;
                else
                    UpdateEditText();
            }
        }

        /// <summary>True while the control or one of its parts has the focus.</summary>
        public new bool Focused
        {
            get { return ContainsFocus; }
        }

        /// <summary>Number of characters selected in the text box.</summary>
        public int SelectionLength
        {
            get
            {
                TextBox box = GetTextBox();
                return box != null ? box.SelectionLength : 0;
            }
        }

        public void Cut()
        {
            TextBox box = GetTextBox();
            if (box != null)
                box.Cut();
        }

        public void Copy()
        {
            TextBox box = GetTextBox();
            if (box != null)
                box.Copy();
        }

        public void Paste()
        {
            TextBox box = GetTextBox();
            if (box != null)
                box.Paste();
        }

        /// <summary>The text box part of the control.</summary>
        private TextBox GetTextBox()
        {
            foreach (Control child in Controls)
            {
                TextBox box = child as TextBox;
                if (box != null)
                    return box;
            }
            return null;
        }
    }
}
