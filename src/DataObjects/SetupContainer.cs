namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

    /// <summary>
    /// All trees of the connected device, built from the definitions for its device type: the main
    /// setup (every parameter the type has), the additional and secret read setups (the
    /// per-read-setup parameters), the device information (the "/Info" parameters), the scripts and
    /// the status statistics. The values come from the device through ContentParameter.SetValueFromDevice.
    /// </summary>
    public class SetupContainer
    {
        /// <summary>Path prefix of the parameters that also form the DeviceInfo tree.</summary>
        public const string DeviceInfoPathPrefix = "/Info/";

        #region Fields

        private static SetupContainer mCurrent;
        private static string mResourceBase;

        private XmlDocument mDocument = new XmlDocument();
        private ParameterDefinitions mDefinitions;
        private string mDeviceType;
        private SetupTree mMainSetup;
        private List<SetupTree> mAdditionalSetups = new List<SetupTree>();
        private List<SetupTree> mSecretSetups = new List<SetupTree>();
        private ParameterTree mDeviceInfo;
        private ScriptContainer mScripts = new ScriptContainer();
        private StatusContainer mStatusContainer = new StatusContainer();

        #endregion

        /// <summary>
        /// Builds the main setup and the device information for deviceType (Data.DeviceID's name;
        /// null takes every definition). Additional setups are added with AddSetup.
        /// </summary>
        public SetupContainer(ParameterDefinitions definitions, string deviceType)
        {
            mDefinitions = definitions;
            mDeviceType = deviceType;
            mMainSetup = new SetupTree(0, true, this);
            definitions.Fill(mMainSetup, deviceType, false, null);
            mMainSetup.AttachNameParameter();
            mDeviceInfo = new ParameterTree("DeviceInfo", this);
            definitions.Fill(mDeviceInfo, deviceType, false, DeviceInfoPathPrefix);
            mCurrent = this;
        }

        #region Properties

        /// <summary>The document the trees (XmlElements) belong to.</summary>
        public XmlDocument Document
        {
            get { return mDocument; }
        }

        public SetupTree MainSetup
        {
            get { return mMainSetup; }
        }

        public List<SetupTree> AdditionalSetups
        {
            get { return mAdditionalSetups; }
        }

        public List<SetupTree> SecretSetups
        {
            get { return mSecretSetups; }
        }

        /// <summary>The main setup followed by the additional setups (a new list).</summary>
        public List<SetupTree> AllPublicSetups
        {
            get
            {
                List<SetupTree> all = new List<SetupTree>();
                all.Add(mMainSetup);
                all.AddRange(mAdditionalSetups);
                return all;
            }
        }

        /// <summary>The device information ("/Info" parameters).</summary>
        public ParameterTree DeviceInfo
        {
            get { return mDeviceInfo; }
        }

        public ScriptContainer Scripts
        {
            get { return mScripts; }
        }

        public StatusContainer StatusContainer
        {
            get { return mStatusContainer; }
        }

        #endregion

        #region Methods

        /// <summary>Records the language of the translated names and tells the current setups that their NameTranslated changed.</summary>
        public static void SetResourceBase(string s)
        {
            if (mResourceBase == s)
                return;
            mResourceBase = s;
            if (mCurrent == null)
                return;
            foreach (SetupTree setup in mCurrent.AllPublicSetups)
                setup.OnNameTranslatedChanged();
        }

        /// <summary>Adds an additional (public) read setup with the per-read-setup parameters.</summary>
        public SetupTree AddSetup(int id)
        {
            SetupTree setup = CreateReadSetup(id);
            mAdditionalSetups.Add(setup);
            return setup;
        }

        /// <summary>Adds a secret read setup (shown only in the advanced view).</summary>
        public SetupTree AddSecretSetup(int id)
        {
            SetupTree setup = CreateReadSetup(id);
            mSecretSetups.Add(setup);
            return setup;
        }

        /// <summary>The public setup (main or additional) with this id, or null.</summary>
        public SetupTree SearchPublicSetupsById(int id)
        {
            foreach (SetupTree setup in AllPublicSetups)
            {
                if (setup.Id == id)
                    return setup;
            }
            return null;
        }

        /// <summary>The first additional setup, or null when there is none.</summary>
        public SetupTree GetFirstAdditionalSetup()
        {
            return mAdditionalSetups.Count > 0 ? mAdditionalSetups[0] : null;
        }

        private SetupTree CreateReadSetup(int id)
        {
            SetupTree setup = new SetupTree(id, false, this);
            mDefinitions.Fill(setup, mDeviceType, true, null);
            setup.AttachNameParameter();
            return setup;
        }

        #endregion
    }
}
