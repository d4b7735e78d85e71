/*
 * Holds a boolean device setting and fits it into ContentParameter's text round trip: the base
 * class accepts text only through IsValidValueString, then keeps it through StoreValueString, and
 * raises ValueChanged only when that returns true. Setting Value directly skips the text path but
 * makes the same change check.
 */
namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Xml;

    /// <summary>A boolean setting. Its text form is "True"/"False"; "1"/"0" and "on"/"off" are also read.</summary>
    public class BooleanParameter : ContentParameter
    {
        private bool mValue;

        public BooleanParameter(XmlElement definition, ParameterTree parameterTree)
            : base(definition, parameterTree)
        {
            // Without a default in the definition, the value starts as false.
            if (HasDefault)
                mValue = Parse(DefaultValueString);
        }

        /// <summary>The value; setting a different value raises ValueChanged (to be transmitted).</summary>
        public bool Value
        {
            get { return mValue; }
            set
            {
                if (mValue == value)
                    return;
                mValue = value;
                OnValueChanged(true);
            }
        }

        protected override string FormatValue()
        {
            return mValue.ToString();
        }

        protected override bool IsValidValueString(string text)
        {
            string t = text.Trim().ToLowerInvariant();
            return t == "true" || t == "false" || t == "1" || t == "0" || t == "on" || t == "off";
        }

        protected override bool StoreValueString(string text, bool fromDevice)
        {
            bool value = Parse(text);
            if (mValue == value)
                return false;
            mValue = value;
            return true;
        }

        /// <summary>
        /// Any text other than "true", "1" or "on" parses as false, so for text set or reported
        /// later, the IsValidValueString check that runs first is what stops text like "yes" from
        /// turning the setting off.
        /// </summary>
        private static bool Parse(string text)
        {
            string t = text.Trim().ToLowerInvariant();
            return t == "true" || t == "1" || t == "on";
        }
    }
}
