namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

    /// <summary>
    /// A tree of parameters addressed by path (a setup, or the device information). It is an
    /// XmlElement of its container's document; the parameters hang below RootDataObject in groups
    /// made from the path segments.
    /// </summary>
    public class ParameterTree : XmlElement
    {
        #region Fields

        private SetupContainer mSetupContainer;
        private ElementParameter mRoot;
        private Dictionary<string, ElementParameter> mGroups = new Dictionary<string, ElementParameter>();
        private ContentParameterCollection mParameters = new ContentParameterCollection();

        #endregion

        /// <summary>Creates an empty tree named name in the container's document.</summary>
        public ParameterTree(string name, SetupContainer setupContainer)
            : base("", name, "", setupContainer.Document)
        {
            mSetupContainer = setupContainer;
            mRoot = new ElementParameter("", "", "", this);
            mGroups[""] = mRoot;
        }

        #region Properties

        /// <summary>The root group: its Children are the top-level groups ("/Camera", ...).</summary>
        public ElementParameter RootDataObject
        {
            get { return mRoot; }
        }

        /// <summary>The container that holds this tree.</summary>
        public SetupContainer SetupContainer
        {
            get { return mSetupContainer; }
        }

        /// <summary>All parameters of the tree, by path.</summary>
        public ContentParameterCollection ContentDataObjects
        {
            get { return mParameters; }
        }

        /// <summary>True while the tree holds no parameter.</summary>
        public bool ContentDataObjectsIsNull
        {
            get { return mParameters.Count == 0; }
        }

        #endregion

        #region Methods

        /// <summary>The parameter with this path, or null when the tree has none.</summary>
        public ContentParameter ContentDataObject(string pathId)
        {
            return pathId == null ? null : mParameters[pathId];
        }

        /// <summary>Adds a parameter, creating the groups of its path.</summary>
        public void Add(ContentParameter parameter)
        {
            string path = parameter.ParameterPathIdentifier;
            GetGroup(path.Substring(0, Math.Max(0, path.LastIndexOf('/')))).Children.Add(parameter);
            mParameters.Add(parameter);
        }

        private ElementParameter GetGroup(string path)
        {
            ElementParameter group;
            if (mGroups.TryGetValue(path, out group))
                return group;
            group = new ElementParameter(path, "", "", this);
            GetGroup(path.Substring(0, Math.Max(0, path.LastIndexOf('/')))).Children.Add(group);
            mGroups[path] = group;
            return group;
        }

        #endregion
    }
}
