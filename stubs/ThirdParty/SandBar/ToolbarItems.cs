// Stand-in for the TD.SandBar menu and toolbar items (third-party UI library, assembly "SandBar"):
// the items are components that show as WinForms ToolStrip items.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
    /// <summary>How a toolbar button toggles when clicked.</summary>
    public enum AutoToggleType
    {
        None,
        Check
    }

    /// <summary>Arguments of <see cref="MenuButtonItem.OnBeforePopup"/>: the control that holds the menu.</summary>
    public class MenuPopupEventArgs : EventArgs
    {
        public MenuPopupEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
    }

    /// <summary>
    /// Common base of every menu and toolbar item. Each item shows as one ToolStrip item, preceded by
    /// a separator that is shown when <see cref="BeginGroup"/> is set.
    /// </summary>
    public class ToolbarItemBase : Component
    {
        #region Fields
        private ToolStripItem mStripItem;
        private readonly ToolStripSeparator mSeparator = new ToolStripSeparator();
        private bool mVisible = true;
        private bool mEnabled = true;
        private bool mBeginGroup;
        #endregion

        /// <summary>Raised when the user clicks the item or presses its shortcut.</summary>
        public event EventHandler Activate;

        public ToolbarItemBase()
        {
            mSeparator.Available = false;
        }

        #region Properties
        /// <summary>
        /// The ToolStrip item this item shows as, created on first use by <see cref="CreateToolStripItem"/>
        /// (after the derived constructor has run).
        /// </summary>
        protected internal ToolStripItem StripItem
        {
            get
            {
                if (mStripItem == null)
                {
                    mStripItem = CreateToolStripItem();
                    mStripItem.Available = mVisible;
                    mStripItem.Enabled = mEnabled;
                    mStripItem.Click += stripItem_Click;
                }
                return mStripItem;
            }
        }

        internal ToolStripSeparator Separator { get { return mSeparator; } }

        public string Text
        {
            get { return StripItem.Text; }
            set { StripItem.Text = value; }
        }

        /// <summary>The visibility set on the item (not whether its bar is shown at the moment).</summary>
        public bool Visible
        {
            get { return mVisible; }
            set
            {
                mVisible = value;
                StripItem.Available = value;
                mSeparator.Available = value && mBeginGroup;
            }
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = StripItem.Enabled = value; }
        }

        /// <summary>Shows a separator in front of the item.</summary>
        public bool BeginGroup
        {
            get { return mBeginGroup; }
            set
            {
                mBeginGroup = value;
                mSeparator.Available = value && mVisible;
            }
        }

        public object Tag { get; set; }
        #endregion

        /// <summary>Creates the ToolStrip item this item shows as; a derived item may host a control here.</summary>
        protected virtual ToolStripItem CreateToolStripItem()
        {
            return new ToolStripButton();
        }

        protected virtual void OnActivate(EventArgs e)
        {
            if (Activate != null)
                Activate(this, e);
        }

        private void stripItem_Click(object sender, EventArgs e)
        {
            OnActivate(e);
        }
    }

    /// <summary>Base of the items that can be checked and show an image.</summary>
    public class ButtonItemBase : ToolbarItemBase
    {
        private Icon mIcon;

        public bool Checked
        {
            get
            {
                ToolStripButton button = StripItem as ToolStripButton;
                if (button != null)
                    return button.Checked;
                return ((ToolStripMenuItem)StripItem).Checked;
            }
            set
            {
                ToolStripButton button = StripItem as ToolStripButton;
                if (button != null)
                    button.Checked = value;
                else
                    ((ToolStripMenuItem)StripItem).Checked = value;
            }
        }

        /// <summary>The icon; the item shows it as its image.</summary>
        public Icon Icon
        {
            get { return mIcon; }
            set
            {
                mIcon = value;
                StripItem.Image = value == null ? null : value.ToBitmap();
            }
        }

        public Image Image
        {
            get { return StripItem.Image; }
            set { StripItem.Image = value; }
        }

        /// <summary>Index into the image list of the bar or menu that holds the item.</summary>
        public int ImageIndex
        {
            get { return StripItem.ImageIndex; }
            set { StripItem.ImageIndex = value; }
        }

        public string ToolTipText
        {
            get { return StripItem.ToolTipText; }
            set { StripItem.ToolTipText = value; }
        }
    }

    /// <summary>A toolbar button.</summary>
    public class ButtonItem : ButtonItemBase
    {
        public AutoToggleType AutoToggle
        {
            get { return ((ToolStripButton)StripItem).CheckOnClick ? AutoToggleType.Check : AutoToggleType.None; }
            set { ((ToolStripButton)StripItem).CheckOnClick = value == AutoToggleType.Check; }
        }

        /// <summary>The button's rectangle in the coordinates of its toolbar.</summary>
        public Rectangle ButtonBounds
        {
            get { return StripItem.Bounds; }
        }
    }

    /// <summary>A menu entry; its <see cref="Items"/> form its sub-menu.</summary>
    public class MenuButtonItem : ButtonItemBase
    {
        private ToolbarItemCollection mItems;

        public ToolbarItemCollection Items
        {
            get
            {
                if (mItems == null)
                    mItems = new ToolbarItemCollection(MenuItem.DropDownItems);
                return mItems;
            }
        }

        public Shortcut Shortcut
        {
            get { return (Shortcut)MenuItem.ShortcutKeys; }
            set { MenuItem.ShortcutKeys = (Keys)value; }
        }

        private ToolStripMenuItem MenuItem
        {
            get { return (ToolStripMenuItem)StripItem; }
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.DropDownOpening += menuItem_DropDownOpening;
            return item;
        }

        /// <summary>Called before the sub-menu pops up; the sub-menu takes the image list of the menu that holds the item.</summary>
        protected virtual void OnBeforePopup(MenuPopupEventArgs e)
        {
            if (MenuItem.Owner != null)
                MenuItem.DropDown.ImageList = MenuItem.Owner.ImageList;
        }

        private void menuItem_DropDownOpening(object sender, EventArgs e)
        {
            OnBeforePopup(new MenuPopupEventArgs(MenuItem.Owner));
        }
    }

    /// <summary>A top-level entry of a <see cref="MenuBar"/>; it behaves like a menu entry with a sub-menu.</summary>
    public class MenuBarItem : MenuButtonItem
    {
    }

    /// <summary>
    /// The items of a bar or menu. Each item puts its separator and its ToolStrip item into the
    /// ToolStrip collection it mirrors, at twice its own index.
    /// </summary>
    public class ToolbarItemCollection : Collection<ToolbarItemBase>
    {
        private readonly ToolStripItemCollection mStripItems;

        internal ToolbarItemCollection(ToolStripItemCollection stripItems)
        {
            mStripItems = stripItems;
        }

        public void AddRange(ToolbarItemBase[] items)
        {
            foreach (ToolbarItemBase item in items)
                Add(item);
        }

        /// <summary>Adds a menu entry with the given text.</summary>
        public MenuButtonItem Add(string text)
        {
            MenuButtonItem item = new MenuButtonItem();
            item.Text = text;
            Add(item);
            return item;
        }

        protected override void InsertItem(int index, ToolbarItemBase item)
        {
            base.InsertItem(index, item);
            mStripItems.Insert(2 * index, item.Separator);
            mStripItems.Insert(2 * index + 1, item.StripItem);
        }

        protected override void RemoveItem(int index)
        {
            mStripItems.Remove(this[index].StripItem);
            mStripItems.Remove(this[index].Separator);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, ToolbarItemBase item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            mStripItems.Clear();
            base.ClearItems();
        }
    }
}
