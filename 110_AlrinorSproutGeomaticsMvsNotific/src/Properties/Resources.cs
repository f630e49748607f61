/*
 * Holds fixed strings: the manifest resource names of two toast icons, the words User and Machine,
 * and a completed and a failed toast text for each of four processing steps.
 */
namespace Alrinor.Sprout.Geomatics.Mvs.Notifications.Properties
{
    /// <summary>
    /// Texts of the toasts and the manifest names of their icons.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each icon name is namespace, Resources folder and file name, the form .NET gives
        /// embedded resources, so a moved or renamed icon needs this text changed too.
        /// </summary>
        public const string CompletedToast = "Alrinor.Sprout.Geomatics.Mvs.Notifications.Resources.CompletedToast.png";
        public const string FailureToast = "Alrinor.Sprout.Geomatics.Mvs.Notifications.Resources.FailureToast.png";

        public const string User = "User";
        public const string Machine = "Machine";

        /// <summary>
        /// Each step has a pair of texts named by the step, one ending in _Completed and one in
        /// _Failed.
        /// </summary>
        public const string Orientation_Completed = "Orientation completed";
        public const string Orientation_Failed = "Orientation failed";
        public const string DenseReconstruction_Completed = "Dense reconstruction completed";
        public const string DenseReconstruction_Failed = "Dense reconstruction failed";
        public const string FilterDensePointCloud_Completed = "Dense point cloud filtering completed";
        public const string FilterDensePointCloud_Failed = "Dense point cloud filtering failed";
        public const string CreateOrthophoto_Completed = "Orthophoto completed";
        public const string CreateOrthophoto_Failed = "Orthophoto failed";
    }
}
