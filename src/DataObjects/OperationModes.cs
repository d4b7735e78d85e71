namespace Cognex.GalnoRia.DataMan.DataObjects
{
    /// <summary>
    /// Operation modes, as the values of "/Communication/Interfaces/Input/Operation mode" that the
    /// image filtering dialog compares with.
    /// </summary>
    public enum OperationModes
    {
        /// <summary>Single (external): one read per external trigger.</summary>
        Trigger = 0,
        /// <summary>Continuous (external): reads continuously while triggered.</summary>
        Continuous = 5
    }
}
