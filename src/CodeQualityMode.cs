
namespace Cognex.GalnoRia.DataMan.UI
{
    /// <summary>
    /// This enumuration indicates the type of code quality mode to use
    /// </summary>
    public enum CodeQualityMode
    {
        /// <summary>
        /// Verifies to contract standard such as ISO 15415
        /// </summary>
        ContractCompliantVerification = 0,
        /// <summary>
        /// Provides Grades for two dimensional and one dimensional codes following ISO 15415,
        /// 15416 standards.
        /// </summary>
        MarkQualityAssesement = 1,
        /// <summary>
        /// In this mode the camera can no longer decode, but it will provide quality parameters.
        /// </summary>
        CalibrateSystem = 2,
    }
}
