namespace Alrinor.Sprout.Data.EllipseNeo.Base
{
    /// <summary>
    /// Contract for file types that write data from a DataContext; Export reports success as bool.
    /// </summary>
    internal interface IEllipseNeoFile
    {
        /// <summary>
        /// Export the specified file.
        /// </summary>
        bool Export(DataContext context);
    }
}
