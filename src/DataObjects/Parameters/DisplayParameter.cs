/*
 * Keeps a read-only text whose only source is the device. Every text passes IsValidValueString,
 * but StoreValueString drops any value not reported through SetValueFromDevice, so setting
 * ValueString on this side never changes the value or raises ValueChanged.
 */
namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Xml;

    /// <summary>A read-only text (device information, status); only the device sets its value.</summary>
    public class DisplayParameter : ContentParameter
    {
        private string mValue = "";

        public DisplayParameter(XmlElement definition, ParameterTree parameterTree)
            : base(definition, parameterTree)
        {
            if (HasDefault)
                mValue = DefaultValueString;
        }

        /// <summary>Copies definition and value of source.</summary>
        public DisplayParameter(DisplayParameter source)
            : base(source)
        {
            mValue = source.mValue;
        }

        public string Value
        {
            get { return mValue; }
        }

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
            // A device reply equal to the held text also returns false, so a repeated report
            // raises no ValueChanged.
            if (!fromDevice || mValue == text)
                return false;
            mValue = text;
            return true;
        }
    }
}
