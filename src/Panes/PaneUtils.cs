/*
 * Derives localized display text for enumeration parameter items and uses it to fill WinForms
 * combo boxes and grid combo cells. InitEnumeration rebuilds three lookups on the parameter,
 * namely the localized list, localized-to-value and value-to-localized, by turning each raw item
 * into a resource key. The combo methods call it first, add only the items marked to be shown,
 * widen the drop-down to fit the widest text, and select the entry for the parameter's current
 * value. InitStringCombo does the same for a plain string list without localization.
 */
using System;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System.Text.RegularExpressions;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Helpers for filling combo boxes with enumeration items.
    /// </summary>
    internal static class PaneUtils
    {
        private static Dictionary<string, string> _localizationsForVtEntry;

        /// <summary>
        /// Initalization tasks that is mandatory before any use of Items/ItemsLocalized/Val in enumerationParameter
        /// </summary>
        /// <param name="enumerationParameter">if null nothing is done</param>
        internal static void InitEnumeration(EnumerationParameter enumerationParameter)
        {
            if (enumerationParameter == null)
                return;

            // Clearing first lets the method run again without Add meeting entries from an earlier
            // run.
            enumerationParameter.ItemLocalizedToVal.Clear();
            enumerationParameter.Val2ItemLocalized.Clear();
            enumerationParameter.ItemsLocalized.Clear();

            foreach (string item in enumerationParameter.Items)
            {
                // The pattern matches runs of letters and digits (plus empty matches elsewhere),
                // so joining the matches drops every other character: "Auto-Detect" becomes
                // "AutoDetect".
                Regex rgx = new Regex("[A-Za-z0-9]*");
                MatchCollection matches = rgx.Matches(item);
                string searchKey = "";
                for (int i = 0; i < matches.Count; i++)
                {
                    searchKey += matches[i];
                }
                bool containsLetter = Regex.IsMatch(searchKey, "[A-Za-z]+");
                // Example: "2D Code" becomes "2DCode", starts with a digit and has a letter, so
                // the key is "key2DCode"; a purely numeric item such as "100" keeps its key and is
                // never looked up.
                if (searchKey.Length > 0 && Char.IsDigit(searchKey[0]))
                {
                    if (containsLetter)
                    {
                        searchKey = "key" + searchKey;
                    }
                }
                // The filter prefix goes before any "key" prefix, e.g. "filterkey2DCode".
                if (enumerationParameter.ParameterPathIdentifier.Contains(@"/Filter/"))
                {
                    searchKey = "filter" + searchKey;
                }

                string itemLocalized = item;
                // Items without letters, and items whose resource lookup returns null, keep their
                // raw text.
                if (containsLetter)
                {
                    string itemLocalizedResource = UIResources.GetString(searchKey);
                    if (itemLocalizedResource != null)
                        itemLocalized = itemLocalizedResource;
                }

                enumerationParameter.ItemsLocalized.Add(itemLocalized);
                // Both maps take the value from Items2Val for the raw item, so localized text and
                // value convert in either direction.
                enumerationParameter.ItemLocalizedToVal.Add(itemLocalized, enumerationParameter.Items2Val[item]);
                enumerationParameter.Val2ItemLocalized.Add(enumerationParameter.Items2Val[item], itemLocalized);
            }
        }

        /// <summary>
        /// Fills a combo box with the visible localized items of an enumeration parameter and selects its current value.
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="enumerationParameter"></param>
        internal static void InitEnumerationCombo(ComboBox comboBox, EnumerationParameter enumerationParameter)
        {
            if (enumerationParameter == null)
                return;

            InitEnumeration(enumerationParameter);
            comboBox.Items.Clear();
            // The Graphics object exists only to measure text and is disposed when the block ends.
            using (Graphics graphics = comboBox.CreateGraphics())
            {
                Size size = comboBox.PreferredSize;
                // Starting from the preferred width, with negatives clamped to 0, keeps the
                // drop-down at least as wide as the box; MeasureString widths are truncated by
                // ToSize.
                int width = size.Width >= 0 ? comboBox.PreferredSize.Width : 0;
                for (int i = 0; i < enumerationParameter.Items.Count; i++)
                {
                    string item = (string)enumerationParameter.Items[i];
                    string localizedItem = (string)enumerationParameter.ItemsLocalized[i];
                    // Hidden items stay in the parameter's lookups but not in the list; index i
                    // pairs raw and localized text because ItemsLocalized was built in Items
                    // order.
                    if (enumerationParameter.Item2Show[item])
                    {
                        comboBox.Items.Add(localizedItem);
                        width = Math.Max(width, graphics.MeasureString(localizedItem, comboBox.Font).ToSize().Width);
                    }
                }
                comboBox.DropDownWidth = width;
            }
            comboBox.SelectedItem = enumerationParameter.Val2ItemLocalized[enumerationParameter.Value];
        }

        internal static void InitStringCombo(ComboBox comboBox, List<string> enumerationItems, string selectedItem)
        {
            if (enumerationItems == null)
                return;

            comboBox.Items.Clear();
            using (Graphics graphics = comboBox.CreateGraphics())
            {
                Size size = comboBox.PreferredSize;
                int width = size.Width >= 0 ? comboBox.PreferredSize.Width : 0;
                for (int i = 0; i < enumerationItems.Count; i++)
                {
                    string item = enumerationItems[i];
                    comboBox.Items.Add(item);
                    width = Math.Max(width, graphics.MeasureString(item, comboBox.Font).ToSize().Width);
                }
                comboBox.DropDownWidth = width;
            }
            comboBox.SelectedItem = selectedItem;
        }

        internal static void InitEnumerationDataGridViewComboBoxCell(DataGridViewComboBoxCell comboBoxCell, EnumerationParameter enumerationParameter)
        {
            if (enumerationParameter == null)
                return;

            InitEnumeration(enumerationParameter);
            comboBoxCell.Items.Clear();
            // Graphics is null while the cell is not in a grid; using accepts null, width then
            // stays 0 and DropDownWidth is left as it was.
            using (Graphics graphics = comboBoxCell.DataGridView != null ? comboBoxCell.DataGridView.CreateGraphics() : null)
            {
                int width = 0;
                for (int i = 0; i < enumerationParameter.Items.Count; i++)
                {
                    string item = (string)enumerationParameter.Items[i];
                    string localizedItem = (string)enumerationParameter.ItemsLocalized[i];
                    if (enumerationParameter.Item2Show[item])
                    {
                        comboBoxCell.Items.Add(localizedItem);
                        if (graphics != null)
                            width = Math.Max(width, graphics.MeasureString(localizedItem, comboBoxCell.DataGridView.Font).ToSize().Width);
                    }
                }
                comboBoxCell.Value = enumerationParameter.Val2ItemLocalized[enumerationParameter.Value];

                if (width > 0)
                {
                    // When in a grid with items, the drop-down is at least the cell's preferred
                    // width; otherwise the measured width alone is used.
                    comboBoxCell.DropDownWidth = Math.Max(width,
                        (comboBoxCell.DataGridView != null) && (comboBoxCell.Items.Count > 0) && (comboBoxCell.PreferredSize.Width >= 0) ? comboBoxCell.PreferredSize.Width : 0);
                }
            }
        }
    }
}
