namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System.Collections.Generic;

    /// <summary>
    /// A node of a parameter tree: a group (such as "/Camera") or, through ContentParameter, a
    /// parameter with a value. It carries the path, the Show and State expressions and the owning
    /// tree; the dynamic views walk the groups from ParameterTree.RootDataObject.
    /// </summary>
    public class ElementParameter
    {
        #region Fields

        private string mPath;
        private string mShow;
        private string mState;
        private ParameterTree mParameterTree;
        private List<ElementParameter> mChildren = new List<ElementParameter>();

        #endregion

        #region Constructors

        /// <summary>Creates a node; null expressions are stored as "" (always shown / enabled).</summary>
        public ElementParameter(string path, string show, string state, ParameterTree parameterTree)
        {
            mPath = path;
            mShow = show ?? "";
            mState = state ?? "";
            mParameterTree = parameterTree;
        }

        #endregion

        #region Properties

        /// <summary>Full path of the node, e.g. "/1D Barcode/Decoder/Codabar/Any".</summary>
        public string ParameterPathIdentifier
        {
            get { return mPath; }
        }

        /// <summary>Last segment of the path.</summary>
        public string Name
        {
            get { return mPath.Substring(mPath.LastIndexOf('/') + 1); }
        }

        /// <summary>Expression telling whether the node is shown; "" means shown (see ParameterExpression).</summary>
        public string Show
        {
            get { return mShow; }
        }

        /// <summary>Expression telling whether the node is enabled; "" means enabled.</summary>
        public string State
        {
            get { return mState; }
        }

        /// <summary>The tree this node belongs to.</summary>
        public ParameterTree ParameterTree
        {
            get { return mParameterTree; }
        }

        /// <summary>Child nodes in definition order.</summary>
        public List<ElementParameter> Children
        {
            get { return mChildren; }
        }

        #endregion
    }
}
