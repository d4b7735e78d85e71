namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The control of the setups toolbar where the active read setup is chosen. The main window
    /// places it on the toolbar through a SetupSelectorToolBarItem.
    /// </summary>
    public class SetupSelector : UserControl
    {
    }

    /// <summary>A toolbar item that hosts a SetupSelector on a SandBar toolbar.</summary>
    public class SetupSelectorToolBarItem : TD.SandBar.ToolbarItemBase
    {
        #region Fields

        private SetupSelector mSetupSelector;
        private int mControlHeight;
        private int mMinimumControlWidth;
        private ToolStripControlHost mHost;

        #endregion

        public SetupSelectorToolBarItem(SetupSelector setupSelector)
        {
            mSetupSelector = setupSelector;
        }

        #region Properties

        /// <summary>The hosted selector; it can be set until the item is shown on its toolbar.</summary>
        public SetupSelector SetupSelector
        {
            get { return mSetupSelector; }
            set
            {
                if (mHost == null)
                    mSetupSelector = value;
            }
        }

        /// <summary>The height of the hosted control.</summary>
        public int ControlHeight
        {
            get { return mControlHeight; }
            set
            {
                mControlHeight = value;
                UpdateHostSize();
            }
        }

        /// <summary>The width the hosted control gets at least.</summary>
        public int MinimumControlWidth
        {
            get { return mMinimumControlWidth; }
            set
            {
                mMinimumControlWidth = value;
                UpdateHostSize();
            }
        }

        #endregion

        protected override ToolStripItem CreateToolStripItem()
        {
            mHost = new ToolStripControlHost(mSetupSelector ?? new SetupSelector());
            mHost.AutoSize = false;
            UpdateHostSize();
            return mHost;
        }

        private void UpdateHostSize()
        {
            if (mHost == null)
                return;
            Size preferred = mHost.Control.PreferredSize;
            mHost.Size = new Size(Math.Max(mMinimumControlWidth, preferred.Width), mControlHeight > 0 ? mControlHeight : preferred.Height);
        }
    }
}
