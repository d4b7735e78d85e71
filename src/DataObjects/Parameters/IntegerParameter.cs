namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// An integer setting with range, step and unit. A value set on this side is clamped into
    /// Min..Max (the callers size their controls from Min/Max); a value the device reports is kept as reported.
    /// </summary>
    public class IntegerParameter : ContentParameter
    {
        #region Fields

        private int mValue;
        private int mMin;
        private int mMax;
        private int mStep;
        private string mUnit;

        #endregion

        public IntegerParameter(XmlElement definition, ParameterTree parameterTree)
            : base(definition, parameterTree)
        {
            mMin = ReadInt(definition, "min", int.MinValue);
            mMax = ReadInt(definition, "max", int.MaxValue);
            mStep = ReadInt(definition, "step", 1);
            mUnit = definition.GetAttribute("unit");
            if (HasDefault)
                mValue = int.Parse(DefaultValueString, CultureInfo.InvariantCulture);
        }

        #region Properties

        /// <summary>The value; a value outside Min..Max is clamped. A change raises ValueChanged (to be transmitted).</summary>
        public int Value
        {
            get { return mValue; }
            set
            {
                int clamped = Math.Min(Math.Max(value, mMin), mMax);
                if (mValue == clamped)
                    return;
                mValue = clamped;
                OnValueChanged(true);
            }
        }

        public int Min
        {
            get { return mMin; }
        }

        public int Max
        {
            get { return mMax; }
        }

        public int Step
        {
            get { return mStep; }
        }

        /// <summary>Unit shown after the value ("" when none).</summary>
        public string Unit
        {
            get { return mUnit; }
        }

        #endregion

        #region Overrides

        protected override string FormatValue()
        {
            return mValue.ToString(CultureInfo.InvariantCulture);
        }

        protected override bool IsValidValueString(string text)
        {
            int value;
            return int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        protected override bool StoreValueString(string text, bool fromDevice)
        {
            int value = int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
            if (!fromDevice)
                value = Math.Min(Math.Max(value, mMin), mMax);
            if (mValue == value)
                return false;
            mValue = value;
            return true;
        }

        #endregion

        private static int ReadInt(XmlElement definition, string name, int fallback)
        {
            return definition.HasAttribute(name) ? int.Parse(definition.GetAttribute(name), CultureInfo.InvariantCulture) : fallback;
        }
    }
}
