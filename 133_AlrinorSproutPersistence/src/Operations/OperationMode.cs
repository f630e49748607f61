namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// Mode in which an operation is run.
    /// </summary>
    public enum OperationMode
    {
        /// <summary>
        /// Zero is the default value, which marks a mode that was never set.
        /// </summary>
        Undefined = 0,
        Execute = 1,
        Undo = 2,
        Redo = 3,
    }
}
