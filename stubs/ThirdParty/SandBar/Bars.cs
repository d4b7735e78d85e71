// Stand-in for the TD.SandBar bars, docks and manager (third-party UI library, assembly "SandBar"):
// plain WinForms controls (ToolStrip, MenuStrip, panels) that lay out where the code docks them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
    /// <summary>How a container bar stacks its content.</summary>
    public enum ToolBarLayout
    {
        Horizontal,
        Vertical
    }

    /// <summary>The component that owns the bars of a form.</summary>
    public class SandBarManager : Component
    {
        public SandBarManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Whether right-clicking a dock offers a menu of its bars; this stand-in offers none.</summary>
        public bool EnableContextMenu { get; set; }

        public Form OwnerForm { get; set; }
    }

    /// <summary>
    /// A dock area at one edge of the form. Top and bottom docks put their visible bars (which size
    /// themselves) in rows by <see cref="ToolBar.DockLine"/>, left to right, and take the height of
    /// the rows; left and right docks put their bars side by side at full height and take their widths.
    /// </summary>
    public class ToolBarContainer : Control
    {
        private bool mLayingOut;

        public Guid Guid { get; set; }

        public SandBarManager Manager { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (mLayingOut)
                return;
            mLayingOut = true;
            try
            {
                LayoutBars();
            }
            finally
            {
                mLayingOut = false;
            }
        }

        private void LayoutBars()
        {
            List<Control> bars = new List<Control>();
            foreach (Control control in Controls)
            {
                if (control.Visible)
                    bars.Add(control);
            }
            int extent = 0;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
            {
                foreach (Control bar in bars)
                {
                    bar.SetBounds(extent, 0, bar.Width, Height);
                    extent += bar.Width;
                }
                Width = extent;
                return;
            }
            // Rows in DockLine order, each row left to right by the bars' positions.
            bars.Sort(delegate(Control a, Control b)
            {
                int byLine = DockLineOf(a).CompareTo(DockLineOf(b));
                if (byLine != 0)
                    return byLine;
                return a.Left != b.Left ? a.Left.CompareTo(b.Left) : Controls.GetChildIndex(a).CompareTo(Controls.GetChildIndex(b));
            });
            int index = 0;
            while (index < bars.Count)
            {
                int line = DockLineOf(bars[index]);
                int rowHeight = 0;
                int x = 0;
                int rowStart = index;
                for (; index < bars.Count && DockLineOf(bars[index]) == line; index++)
                    rowHeight = Math.Max(rowHeight, SizeOf(bars[index]).Height);
                for (int i = rowStart; i < index; i++)
                {
                    // The menu bar takes the rest of its row.
                    int width = bars[i] is MenuBar ? Math.Max(SizeOf(bars[i]).Width, Width - x) : SizeOf(bars[i]).Width;
                    bars[i].SetBounds(x, extent, width, rowHeight);
                    x += width;
                }
                extent += rowHeight;
            }
            Height = extent;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PerformLayout();
        }

        /// <summary>A top or bottom dock is as high as its shown bars (no bar: no height), so it stays shown.</summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value || Dock == DockStyle.Top || Dock == DockStyle.Bottom);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.VisibleChanged += bar_Changed;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            e.Control.VisibleChanged -= bar_Changed;
            base.OnControlRemoved(e);
        }

        private void bar_Changed(object sender, EventArgs e)
        {
            PerformLayout();
        }

        /// <summary>The size a bar needs: for a tool or menu strip, the size of its shown items.</summary>
        private static Size SizeOf(Control bar)
        {
            ToolStrip strip = bar as ToolStrip;
            if (strip == null)
                return bar.Size;
            int width = 0, height = 0;
            foreach (ToolStripItem item in strip.Items)
            {
                if (!item.Available)
                    continue;
                Size size = item.AutoSize ? item.GetPreferredSize(Size.Empty) : item.Size;
                width += size.Width + item.Margin.Horizontal;
                height = Math.Max(height, size.Height + item.Margin.Vertical);
            }
            return new Size(width + strip.Padding.Horizontal, Math.Max(height, strip.Font.Height) + strip.Padding.Vertical);
        }

        private static int DockLineOf(Control bar)
        {
            ToolBar toolBar = bar as ToolBar;
            return toolBar != null ? toolBar.DockLine : 0;
        }

    }

    /// <summary>A toolbar: a ToolStrip whose buttons are <see cref="Items"/>.</summary>
    public class ToolBar : ToolStrip
    {
        private readonly ToolbarItemCollection mItems;

        public ToolBar()
        {
            mItems = new ToolbarItemCollection(base.Items);
            GripStyle = ToolStripGripStyle.Hidden;
            Dock = DockStyle.None;
            AutoSize = false;
        }

        /// <summary>Lets the dock fit the bar to its items again.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (Parent is ToolBarContainer)
                Parent.PerformLayout();
        }

        public new ToolbarItemCollection Items
        {
            get { return mItems; }
        }

        /// <summary>The row of the dock the bar sits in.</summary>
        public int DockLine { get; set; }

        public Guid Guid { get; set; }

        /// <summary>Whether the bar offers to add and remove buttons; this stand-in offers none.</summary>
        public bool AddRemoveButtonsVisible { get; set; }

        /// <summary>Whether the bar draws a button with its actions; this stand-in draws none.</summary>
        public bool DrawActionsButton { get; set; }
    }

    /// <summary>The menu bar of a form: a MenuStrip whose entries are <see cref="Items"/>.</summary>
    public class MenuBar : MenuStrip
    {
        private readonly ToolbarItemCollection mItems;
        private Form mOwnerForm;

        public MenuBar()
        {
            mItems = new ToolbarItemCollection(base.Items);
            Dock = DockStyle.None;
            AutoSize = false;
        }

        /// <summary>Lets the dock fit the bar to its items again.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (Parent is ToolBarContainer)
                Parent.PerformLayout();
        }

        public new ToolbarItemCollection Items
        {
            get { return mItems; }
        }

        public Guid Guid { get; set; }

        /// <summary>The form whose main menu this is.</summary>
        public Form OwnerForm
        {
            get { return mOwnerForm; }
            set
            {
                mOwnerForm = value;
                if (value != null)
                    value.MainMenuStrip = this;
            }
        }
    }

    /// <summary>
    /// A docked bar with a caption (its Text) that shows one of its client panels, filling the
    /// space below the caption.
    /// </summary>
    public class ContainerBar : Control
    {
        private ContainerBarClientPanel mSelectedClientPanel;

        public ContainerBar()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Properties
        /// <summary>The area below the caption, where the client panels dock.</summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, CaptionHeight, Width, Math.Max(0, Height - CaptionHeight)); }
        }

        public Guid Guid { get; set; }

        public int DockLine { get; set; }

        public ToolBarLayout Flow { get; set; }

        /// <summary>Whether the user may drag the bar to another dock; this stand-in's bars stay where they are docked.</summary>
        public bool Movable { get; set; }

        /// <summary>Whether the user may resize the bar; this stand-in's bars keep the width they are given.</summary>
        public bool Resizable { get; set; }

        /// <summary>Whether the bar may be torn off into a window; this stand-in's bars stay docked.</summary>
        public bool Tearable { get; set; }

        /// <summary>Whether the bar offers to add and remove buttons; this stand-in offers none.</summary>
        public bool AddRemoveButtonsVisible { get; set; }

        /// <summary>Whether the bar draws a button with its actions; this stand-in draws none.</summary>
        public bool DrawActionsButton { get; set; }

        /// <summary>The client panel shown; the others are hidden.</summary>
        public ContainerBarClientPanel SelectedClientPanel
        {
            get { return mSelectedClientPanel; }
            set
            {
                mSelectedClientPanel = value;
                foreach (Control control in Controls)
                {
                    if (control is ContainerBarClientPanel)
                        control.Visible = control == value;
                }
            }
        }
        #endregion

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ContainerBarClientPanel panel = e.Control as ContainerBarClientPanel;
            if (panel != null)
            {
                panel.Dock = DockStyle.Fill;
                if (mSelectedClientPanel == null)
                    SelectedClientPanel = panel;
                else
                    panel.Visible = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, caption);
            caption.Inflate(-4, 0);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, SystemColors.ControlLightLight,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        private int CaptionHeight
        {
            get { return Font.Height + 6; }
        }
    }

    /// <summary>A page of a <see cref="ContainerBar"/> that holds the bar's controls.</summary>
    public class ContainerBarClientPanel : Panel
    {
    }
}
