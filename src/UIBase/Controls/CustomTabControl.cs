namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A TabControl whose tab headings can be hidden (the pages then act as switchable panels) and
    /// whose pages can be hidden and shown again at their former position.
    /// </summary>
    public class CustomTabControl : TabControl
    {
        #region Fields

        private bool mTabHeadingVisible = true;
        private Size mHeadingItemSize;
        private TabSizeMode mHeadingSizeMode;
        private readonly List<TabPage> mOrder = new List<TabPage>();

        #endregion

        /// <summary>Shows or hides the row of tab headings.</summary>
        public bool TabHeadingVisible
        {
            get { return mTabHeadingVisible; }
            set
            {
                if (mTabHeadingVisible == value)
                    return;
                mTabHeadingVisible = value;
                if (!value)
                {
                    mHeadingItemSize = ItemSize;
                    mHeadingSizeMode = SizeMode;
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
                else
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = mHeadingSizeMode;
                    ItemSize = mHeadingItemSize;
                }
            }
        }

        /// <summary>Removes the page from the tabs; ShowTabPage puts it back at its place.</summary>
        public void HideTabPage(TabPage tabPage)
        {
            RememberOrder();
            if (TabPages.Contains(tabPage))
                TabPages.Remove(tabPage);
        }

        /// <summary>Shows a page hidden by HideTabPage, before the next visible page that followed it.</summary>
        public void ShowTabPage(TabPage tabPage)
        {
            if (TabPages.Contains(tabPage))
                return;
            RememberOrder();
            int position = mOrder.IndexOf(tabPage);
            int insertAt = TabPages.Count;
            if (position >= 0)
            {
                for (int i = position + 1; i < mOrder.Count; i++)
                {
                    int index = TabPages.IndexOf(mOrder[i]);
                    if (index >= 0)
                    {
                        insertAt = index;
                        break;
                    }
                }
            }
            else
            {
                mOrder.Add(tabPage);
            }
            TabPages.Insert(insertAt, tabPage);
        }

        public void SetTabPageText(TabPage tabPage, string text)
        {
            tabPage.Text = text;
        }

        /// <summary>Keeps the order of all pages ever shown, so hidden pages find their place again.</summary>
        private void RememberOrder()
        {
            TabPage previous = null;
            foreach (TabPage page in TabPages)
            {
                if (!mOrder.Contains(page))
                {
                    int at = previous != null ? mOrder.IndexOf(previous) + 1 : 0;
                    mOrder.Insert(at, page);
                }
                previous = page;
            }
        }
    }
}
