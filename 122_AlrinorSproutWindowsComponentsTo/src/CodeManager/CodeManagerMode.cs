namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// The modes in which the code manager can operate.
    /// </summary>
    public enum CodeManagerMode
    {
        /// <summary>
        /// The global code table is managed.
        /// </summary>
        GlobalCodeTable = 0,

        /// <summary>
        /// The project code table is managed.
        /// </summary>
        ProjectCodeTable = 1,
    }
}
