namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;

    /// <summary>
    /// One read setup: the main setup (Id 0) or an additional one. Its Name follows the setup's
    /// "/Setup control/Name" parameter when the tree has it.
    /// </summary>
    public class SetupTree : ParameterTree
    {
        /// <summary>Path of the parameter holding the setup's name.</summary>
        public const string NamePathId = "/Setup control/Name";

        #region Fields

        private int mId;
        private bool mIsMainSetup;
        private string mName = "";
        private TextParameter mNameParameter;

        #endregion

        #region Events

        public event EventHandler NameChanged;

        /// <summary>Raised when NameTranslated changes: with Name, or with the language.</summary>
        public event EventHandler NameTranslatedChanged;

        #endregion

        /// <summary>Creates an empty setup; call AttachNameParameter after filling it.</summary>
        public SetupTree(int id, bool isMainSetup, SetupContainer setupContainer)
            : base("Setup", setupContainer)
        {
            mId = id;
            mIsMainSetup = isMainSetup;
        }

        #region Properties

        public int Id
        {
            get { return mId; }
        }

        public bool IsMainSetup
        {
            get { return mIsMainSetup; }
        }

        /// <summary>The setup's own name ("" when none). Setting it sets the name parameter (to be transmitted).</summary>
        public string Name
        {
            get { return mNameParameter != null ? mNameParameter.Value : mName; }
            set
            {
                if (mNameParameter != null)
                {
                    mNameParameter.Value = value;
                }
                else if (mName != value)
                {
                    mName = value;
                    OnNameChanged();
                }
            }
        }

        /// <summary>The name to show: Name, or the localized main/default setup name when Name is empty.</summary>
        public string NameTranslated
        {
            get
            {
                string name = Name;
                if (!string.IsNullOrEmpty(name))
                    return name;
                if (mIsMainSetup)
                    return UIResources.GetString("MainSetupName");
                return string.Format(UIResources.GetString("DefaultSetupName"), mId);
            }
        }

        #endregion

        #region Methods

        /// <summary>Binds Name to the tree's name parameter, if it has one.</summary>
        public void AttachNameParameter()
        {
            mNameParameter = ContentDataObject(NamePathId) as TextParameter;
            if (mNameParameter != null)
                mNameParameter.ValueChanged += new ParameterValueChangedHandler(nameParameter_ValueChanged);
        }

        /// <summary>Raises NameTranslatedChanged, e.g. after the language changed.</summary>
        public void OnNameTranslatedChanged()
        {
            EventHandler handler = NameTranslatedChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void nameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            OnNameChanged();
        }

        private void OnNameChanged()
        {
            EventHandler handler = NameChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
            OnNameTranslatedChanged();
        }

        #endregion
    }
}
