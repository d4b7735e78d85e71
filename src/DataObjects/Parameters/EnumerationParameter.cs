namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// An enumerated setting: an int Value and the tables between values, item names (as the device
    /// names them) and localized item names. The localized tables start as the item names; the panes
    /// fill them from the string tables. Its text form is the item name (a number the definitions do
    /// not know is shown as the number). A value or item set on this side that the definitions do
    /// not know is ignored; the device's value is kept as reported.
    /// </summary>
    public class EnumerationParameter : ContentParameter
    {
        #region Fields

        private int mValue;
        private ArrayList mItems = new ArrayList();
        private ArrayList mItemsLocalized = new ArrayList();
        private Hashtable mItems2Val = new Hashtable();
        private Hashtable mVal2Items = new Hashtable();
        private Hashtable mItemLocalizedToVal = new Hashtable();
        private Hashtable mVal2ItemLocalized = new Hashtable();
        private Dictionary<string, bool> mItem2Show = new Dictionary<string, bool>();

        #endregion

        #region Constructors

        /// <summary>Creates the parameter from its definition: &lt;Item value="n" show="false"&gt;name&lt;/Item&gt; children.</summary>
        public EnumerationParameter(XmlElement definition, ParameterTree parameterTree)
            : base(definition, parameterTree)
        {
            foreach (XmlNode node in definition.ChildNodes)
            {
                XmlElement item = node as XmlElement;
                if (item == null || item.Name != "Item")
                    continue;
                string name = item.InnerText;
                int value = int.Parse(item.GetAttribute("value"), CultureInfo.InvariantCulture);
                mItems.Add(name);
                mItemsLocalized.Add(name);
                mItems2Val[name] = value;
                mVal2Items[value] = name;
                mItemLocalizedToVal[name] = value;
                mVal2ItemLocalized[value] = name;
                mItem2Show[name] = item.GetAttribute("show") != "false";
            }
            mValue = DefaultValue;
        }

        /// <summary>Copies definition, tables and value of source.</summary>
        public EnumerationParameter(EnumerationParameter source)
            : base(source)
        {
            mValue = source.mValue;
            mItems = new ArrayList(source.mItems);
            mItemsLocalized = new ArrayList(source.mItemsLocalized);
            mItems2Val = new Hashtable(source.mItems2Val);
            mVal2Items = new Hashtable(source.mVal2Items);
            mItemLocalizedToVal = new Hashtable(source.mItemLocalizedToVal);
            mVal2ItemLocalized = new Hashtable(source.mVal2ItemLocalized);
            mItem2Show = new Dictionary<string, bool>(source.mItem2Show);
        }

        #endregion

        #region Properties

        /// <summary>The value; a value with no item is ignored. A change raises ValueChanged (to be transmitted).</summary>
        public int Value
        {
            get { return mValue; }
            set
            {
                if (mValue == value || !mVal2Items.ContainsKey(value))
                    return;
                mValue = value;
                OnValueChanged(true);
            }
        }

        /// <summary>The value of the default item (the first item when the definition names none).</summary>
        public int DefaultValue
        {
            get
            {
                if (HasDefault && mItems2Val.ContainsKey(DefaultValueString))
                    return (int)mItems2Val[DefaultValueString];
                return mItems.Count > 0 ? (int)mItems2Val[mItems[0]] : 0;
            }
        }

        /// <summary>Item name of the current value ("" when the value has none).</summary>
        public string ValueDescription
        {
            get { return mVal2Items.ContainsKey(mValue) ? (string)mVal2Items[mValue] : ""; }
        }

        /// <summary>Item names in definition order.</summary>
        public ArrayList Items
        {
            get { return mItems; }
        }

        /// <summary>Localized item names, index-aligned with Items.</summary>
        public ArrayList ItemsLocalized
        {
            get { return mItemsLocalized; }
        }

        /// <summary>Item name → value (int).</summary>
        public Hashtable Items2Val
        {
            get { return mItems2Val; }
        }

        /// <summary>Value (int) → item name.</summary>
        public Hashtable Val2Items
        {
            get { return mVal2Items; }
        }

        /// <summary>Localized item name → value (int).</summary>
        public Hashtable ItemLocalizedToVal
        {
            get { return mItemLocalizedToVal; }
        }

        /// <summary>Value (int) → localized item name.</summary>
        public Hashtable Val2ItemLocalized
        {
            get { return mVal2ItemLocalized; }
        }

        /// <summary>Item name → whether the item is offered to the user.</summary>
        public Dictionary<string, bool> Item2Show
        {
            get { return mItem2Show; }
        }

        #endregion

        #region Overrides

        protected override string FormatValue()
        {
            return mVal2Items.ContainsKey(mValue) ? (string)mVal2Items[mValue] : mValue.ToString(CultureInfo.InvariantCulture);
        }

        protected override bool IsValidValueString(string text)
        {
            int value;
            return mItems2Val.ContainsKey(text) || int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        protected override bool StoreValueString(string text, bool fromDevice)
        {
            int value = mItems2Val.ContainsKey(text) ? (int)mItems2Val[text] : int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
            if (mValue == value || (!fromDevice && !mVal2Items.ContainsKey(value)))
                return false;
            mValue = value;
            return true;
        }

        #endregion
    }
}
