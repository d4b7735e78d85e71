namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Xml;

    /// <summary>
    /// A device parameter with a value. Values set on this side (Value, ValueString) raise ValueChanged
    /// with TransmitValueToDevice = true; values the device reports are put in with
    /// SetValueFromDevice and raise it with false. ValueChanged is raised only on a real change.
    /// </summary>
    public abstract class ContentParameter : ElementParameter
    {
        #region Fields

        private string mDefaultValueString;

        #endregion

        #region Events

        /// <summary>Raised after the value changed (not when the same value is set again).</summary>
        public event ParameterValueChangedHandler ValueChanged;

        /// <summary>Raised by the owner of the connection after it sent this parameter's value.</summary>
        public event EventHandler ValueTransmitComplete;

        #endregion

        #region Constructors

        /// <summary>Creates a parameter from its definition element in Parameters.xml.</summary>
        protected ContentParameter(XmlElement definition, ParameterTree parameterTree)
            : base(definition.GetAttribute("path"), definition.GetAttribute("show"), definition.GetAttribute("state"), parameterTree)
        {
            mDefaultValueString = definition.HasAttribute("default") ? definition.GetAttribute("default") : null;
        }

        /// <summary>Copies definition and value of source; subscribers are not copied.</summary>
        protected ContentParameter(ContentParameter source)
            : base(source.ParameterPathIdentifier, source.Show, source.State, source.ParameterTree)
        {
            mDefaultValueString = source.mDefaultValueString;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value as text (the form the device uses). Setting it parses the text like a value set
        /// on this side; text that does not parse leaves the value unchanged.
        /// </summary>
        public string ValueString
        {
            get { return FormatValue(); }
            set
            {
                if (value != null && IsValidValueString(value) && StoreValueString(value, false))
                    OnValueChanged(true);
            }
        }

        /// <summary>True when the definition names a default value.</summary>
        public bool HasDefault
        {
            get { return mDefaultValueString != null; }
        }

        /// <summary>The default value in ValueString form, or null.</summary>
        public string DefaultValueString
        {
            get { return mDefaultValueString; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Takes the value the device reported (its reply text). Raises ValueChanged with
        /// TransmitValueToDevice = false when the value changed. Returns false for text that does not parse.
        /// </summary>
        public bool SetValueFromDevice(string reply)
        {
            if (reply == null || !IsValidValueString(reply))
                return false;
            if (StoreValueString(reply, true))
                OnValueChanged(false);
            return true;
        }

        /// <summary>Raises ValueChanged (to be transmitted) without a change, e.g. to resend the value.</summary>
        public void FireValueChanged()
        {
            OnValueChanged(true);
        }

        /// <summary>Raises ValueTransmitComplete; called once the value reached the device.</summary>
        public void RaiseValueTransmitComplete()
        {
            EventHandler handler = ValueTransmitComplete;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion

        #region Protected members

        /// <summary>The value in text form.</summary>
        protected abstract string FormatValue();

        /// <summary>
        /// Stores text that IsValidValueString accepted; returns true when the stored value changed. fromDevice is true
        /// for a device reply (kept as reported), false for a value set on this side.
        /// </summary>
        protected abstract bool StoreValueString(string text, bool fromDevice);

        /// <summary>Tells whether text parses for this kind.</summary>
        protected abstract bool IsValidValueString(string text);

        protected void OnValueChanged(bool transmitValueToDevice)
        {
            ParameterValueChangedHandler handler = ValueChanged;
            if (handler != null)
                handler(this, new ParameterValueChangedEventArgs(transmitValueToDevice));
        }

        #endregion

    }
}
