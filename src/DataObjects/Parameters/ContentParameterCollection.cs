namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;
    using System.Collections.Generic;

    /// <summary>Parameters keyed by ParameterPathIdentifier, in the order they were added.</summary>
    public class ContentParameterCollection
    {
        private Dictionary<string, ContentParameter> mParameters = new Dictionary<string, ContentParameter>();
        private List<string> mOrder = new List<string>();

        /// <summary>Adds p; a parameter with the same path replaces the one held.</summary>
        public void Add(ContentParameter p)
        {
            if (!mParameters.ContainsKey(p.ParameterPathIdentifier))
                mOrder.Add(p.ParameterPathIdentifier);
            mParameters[p.ParameterPathIdentifier] = p;
        }

        /// <summary>The parameter with this path, or null.</summary>
        public ContentParameter this[string pathId]
        {
            get
            {
                ContentParameter p;
                return mParameters.TryGetValue(pathId, out p) ? p : null;
            }
        }

        public int Count
        {
            get { return mOrder.Count; }
        }

        /// <summary>The parameters in the order they were added.</summary>
        public ICollection<ContentParameter> Values
        {
            get { return ToArray(); }
        }

        public ContentParameter[] ToArray()
        {
            ContentParameter[] result = new ContentParameter[mOrder.Count];
            for (int i = 0; i < result.Length; i++)
                result[i] = mParameters[mOrder[i]];
            return result;
        }
    }
}
