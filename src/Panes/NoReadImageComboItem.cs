using System;
using System.Text;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Item for ComBoBox for no read image symbology.
    /// </summary>
    public class NoReadImageComboItem
    {
        #region public types
        /// <summary>
        /// Definition of symbology.
        /// </summary>
        public enum Symbology
        {
            /// <summary>
            /// No read image for any symbology.
            /// </summary>
            Any,
            /// <summary>
            /// No read image for DataMatrix.
            /// </summary>
            DataMatrix,
            /// <summary>
            /// No read image for QR.
            /// </summary>
            QR,
            /// <summary>
            /// No read image for DotCode.
            /// </summary>
            DotCode,
            /// <summary>
            /// No read image for 1D.
            /// </summary>
            OneD
        }
        #endregion public types

        #region public methods
        /// <summary>
        /// Construcotr.
        /// </summary>
        /// <param name="symbology">Symbology, parameter of <see cref="Symbology"/>.</param>
        /// <param name="resourceKey">Resource key.</param>
        public NoReadImageComboItem(Symbology symbology, string resourceKey)
        {
            this._symbology = symbology;
            this._resourceKey = resourceKey;
        }

        /// <summary>
        /// Convert to string.
        /// </summary>
        /// <returns>String calculated from resource key.</returns>
        public override string ToString()
        {
            // Looked up on each call, so the shown text follows the current UI language.
            return UIResources.GetString(this._resourceKey);
        }
        #endregion public methods

        #region private members
        private Symbology _symbology;
        private string _resourceKey;
        #endregion private members

        #region public properties
        /// <summary>
        /// Symbology type, <see cref="Symbology"/>.
        /// </summary>
        public Symbology SymbologyType
        {
            get { return this._symbology; }
        }
        #endregion public properties
    }
}
