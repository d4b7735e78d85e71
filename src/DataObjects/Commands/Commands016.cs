namespace Cognex.GalnoRia.DataMan.DataObjects.Commands
{
    /// <summary>
    /// Values of the device's trigger commands that the program compares parameter values with.
    /// </summary>
    public static class Commands016
    {
        /// <summary>
        /// Trigger modes, as the values of "/Communication/Interfaces/Input/Operation mode".
        /// </summary>
        public enum TriggerMode
        {
            /// <summary>Self (internal): the reader triggers itself.</summary>
            Internal = 4
        }
    }
}
