namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Texts shared by the writers of physical values (distances, angles, heights).
    /// </summary>
    public static class PhysicalDimensions
    {
        /// <summary>
        /// The text written in place of a value that is missing, so a field list keeps its columns.
        /// </summary>
        public const string EmptyString = "";
    }
}
