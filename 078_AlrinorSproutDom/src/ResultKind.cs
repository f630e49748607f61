/*
 * String constants for result kinds, each equal to its own name; being const, their values are
 * compiled into calling assemblies, so changing one means rebuilding those callers.
 */
namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// The kinds a <see cref="IResult.ResultKind"/> names.
    /// </summary>
    public static class ResultKind
    {
        public const string GNSSProcessing = "GNSSProcessing";
        public const string Loops = "Loops";
        public const string MvsProcessing = "MvsProcessing";
        public const string NetworkProcessing = "NetworkProcessing";
        public const string PointCloudPreAnalysis = "PointCloudPreAnalysis";
    }
}
