namespace Cognex.GalnoRia.DataMan.Business
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using Cognex.GalnoRia.DataMan.UIBase;

    /// <summary>
    /// The USB mode of the device, kept in two device parameters: the communication mode
    /// (standard or vendor specific) and whether a vendor-specific device enumerates as HID only.
    /// Offers the modes the device supports for a selector combo box.
    /// </summary>
    public class UsbModeSettings
    {
        #region Nested types

        /// <summary>A mode offered in the selector, with its shown name.</summary>
        public class UsbModeItem
        {
            private string mName;

            public UsbModeItem(UsbMode mode)
            {
                Mode = mode;
                SetLanguage();
            }

            public UsbMode Mode { get; private set; }

            /// <summary>Takes the shown name in the current language.</summary>
            public void SetLanguage()
            {
                mName = UIResources.GetString("UsbMode" + Mode);
            }

            public override string ToString()
            {
                return mName;
            }
        }

        #endregion

        #region Fields

        private const string CommunicationModePathId = "/Communication/Interfaces/COM USB/Communication Mode";
        private const string EnumerateInHidModeOnlyPathId = "/Communication/Interfaces/COM USB/Enumerate in HID mode only";
        private const int StandardCommunicationMode = 0;
        private const int VendorSpecificCommunicationMode = 1;

        private ManagerBase mManager;
        private readonly List<UsbModeItem> mSupportedUsbModes = new List<UsbModeItem>();

        #endregion

        #region Properties

        public EnumerationParameter CommunicationModeParam { get; private set; }
        public BooleanParameter EnumerateInHidModeOnlyParam { get; private set; }

        /// <summary>Auto always; vendor specific when the device has it; HID vendor specific when it also has the HID-only switch.</summary>
        public List<UsbModeItem> SupportedUsbModes
        {
            get { return mSupportedUsbModes; }
        }

        /// <summary>Shown when the device has the mode parameter and more than one mode.</summary>
        public bool Visible
        {
            get { return CommunicationModeParam != null && mSupportedUsbModes.Count > 1; }
        }

        public bool Enabled
        {
            get { return Visible && mManager.EvaluateExpression(CommunicationModeParam.State, CommunicationModeParam); }
        }

        public UsbMode CurrentMode
        {
            get
            {
                if (CommunicationModeParam == null || CommunicationModeParam.Value != VendorSpecificCommunicationMode)
                {
                    return UsbMode.Auto;
                }
                return (EnumerateInHidModeOnlyParam != null && EnumerateInHidModeOnlyParam.Value) ? UsbMode.HidVendorSpecific : UsbMode.VendorSpecific;
            }
            set
            {
                if (CommunicationModeParam == null)
                {
                    return;
                }
                if (EnumerateInHidModeOnlyParam != null && value != UsbMode.Auto)
                {
                    EnumerateInHidModeOnlyParam.Value = (value == UsbMode.HidVendorSpecific);
                }
                CommunicationModeParam.Value = (value == UsbMode.Auto) ? StandardCommunicationMode : VendorSpecificCommunicationMode;
            }
        }

        #endregion

        #region Methods

        public void Init(ManagerBase manager)
        {
            mManager = manager;
            CommunicationModeParam = manager.CurrentParameter(CommunicationModePathId) as EnumerationParameter;
            EnumerateInHidModeOnlyParam = manager.CurrentParameter(EnumerateInHidModeOnlyPathId) as BooleanParameter;
            mSupportedUsbModes.Clear();
            mSupportedUsbModes.Add(new UsbModeItem(UsbMode.Auto));
            if (CommunicationModeParam != null && manager.DeviceDetails.Supports(ApplicationFeature.UsbVendorSpecificCommunicationIsSupported))
            {
                mSupportedUsbModes.Add(new UsbModeItem(UsbMode.VendorSpecific));
                if (EnumerateInHidModeOnlyParam != null)
                {
                    mSupportedUsbModes.Add(new UsbModeItem(UsbMode.HidVendorSpecific));
                }
            }
        }

        public void Uninit()
        {
            mManager = null;
            CommunicationModeParam = null;
            EnumerateInHidModeOnlyParam = null;
            mSupportedUsbModes.Clear();
        }

        /// <summary>Names the modes in the current language; the combo shows them through ToString once refilled.</summary>
        public void SetLanguage()
        {
            foreach (UsbModeItem item in mSupportedUsbModes)
            {
                item.SetLanguage();
            }
        }

        public void InitUsbModeSelectorCombo(ComboBox combo)
        {
            combo.Items.Clear();
            foreach (UsbModeItem item in mSupportedUsbModes)
            {
                combo.Items.Add(item);
            }
            UpdateUsbModeSelectorCombo(combo);
        }

        /// <summary>Selects the current mode in the combo.</summary>
        public void UpdateUsbModeSelectorCombo(ComboBox combo)
        {
            UsbMode mode = CurrentMode;
            for (int i = 0; i < mSupportedUsbModes.Count; i++)
            {
                if (mSupportedUsbModes[i].Mode == mode && i < combo.Items.Count)
                {
                    combo.SelectedIndex = i;
                }
            }
        }

        #endregion
    }
}
