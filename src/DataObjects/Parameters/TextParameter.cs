namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// A text setting with a maximum length. A value set on this side is cut to Length and refused
    /// while AcceptValues is false; the device's value is kept as reported.
    /// </summary>
    public class TextParameter : ContentParameter
    {
        #region Fields

        private string mValue = "";
        private int mLength;
        private bool mAcceptValues = true;

        #endregion

        public TextParameter(XmlElement definition, ParameterTree parameterTree)
            : base(definition, parameterTree)
        {
            mLength = definition.HasAttribute("length") ? int.Parse(definition.GetAttribute("length"), CultureInfo.InvariantCulture) : 32767;
            if (HasDefault)
                mValue = DefaultValueString;
        }

        /// <summary>Copies definition and value of source.</summary>
        public TextParameter(TextParameter source)
            : base(source)
        {
            mValue = source.mValue;
            mLength = source.mLength;
            mAcceptValues = source.mAcceptValues;
        }

        #region Properties

        /// <summary>The value; setting it behaves as setting ValueString.</summary>
        public string Value
        {
            get { return mValue; }
            set { ValueString = value; }
        }

        /// <summary>The default value ("" when the definition names none).</summary>
        public string DefaultValue
        {
            get { return DefaultValueString ?? ""; }
        }

        /// <summary>Maximum length of the text.</summary>
        public int Length
        {
            get { return mLength; }
        }

        /// <summary>While false, values set on this side are ignored (device values still arrive).</summary>
        public bool AcceptValues
        {
            get { return mAcceptValues; }
            set { mAcceptValues = value; }
        }

        #endregion

        #region Overrides

        protected override string FormatValue()
        {
            return mValue;
        }

        protected override bool IsValidValueString(string text)
        {
            return true;
        }

        protected override bool StoreValueString(string text, bool fromDevice)
        {
            if (!fromDevice)
            {
                if (!mAcceptValues)
                    return false;
                if (text.Length > mLength)
                    text = text.Substring(0, mLength);
            }
            if (mValue == text)
                return false;
            mValue = text;
            return true;
        }

        #endregion
    }
}
