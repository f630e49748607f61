/*
 * Holds the string keys the adjustment UI uses to find its ribbon images and to name its network
 * compute commands. The image keys repeat across classes: each RibbonGroups run key equals the
 * Size32 key of the same dimension, and Size16 holds the same strings without "_Square".
 * ApplicationCommands re-exports the Unity network ids, so the two tables cannot drift apart.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment
{
    /// <summary>
    /// Image keys of the adjustment group and the ids of the commands its network menu invokes.
    /// </summary>
    public static class ResourcesKeys
    {
        public static class RibbonGroups
        {
            /// <summary>
            /// This key has neither a dimension nor a "_Square" suffix, so it has no counterpart in
            /// SizeBased.
            /// </summary>
            public const string NetworkAdjustment = "AdjustmentGroupAdjustmentIcon";
            public const string AdjustmentRun1D = "Adjustment1DGroupAdjustmentIcon_Square";
            public const string AdjustmentRun2D = "Adjustment2DGroupAdjustmentIcon_Square";
            public const string AdjustmentRun3D = "Adjustment3DGroupAdjustmentIcon_Square";
        }

        public static class SizeBased
        {
            public static class Size16
            {
                public const string Adjustment1D = "Adjustment1DGroupAdjustmentIcon";
                public const string Adjustment2D = "Adjustment2DGroupAdjustmentIcon";
                public const string Adjustment3D = "Adjustment3DGroupAdjustmentIcon";
            }

            public static class Size32
            {
                public const string Adjustment1D = "Adjustment1DGroupAdjustmentIcon_Square";
                public const string Adjustment2D = "Adjustment2DGroupAdjustmentIcon_Square";
                public const string Adjustment3D = "Adjustment3DGroupAdjustmentIcon_Square";
            }
        }

        /// <summary>
        /// The network adjustment commands that <see cref="Assembly.Initialize" /> registers.
        /// </summary>
        public static class ApplicationCommands
        {
            /// <summary>
            /// These are const aliases of Unity.DataAdjustment.Network, so their values are
            /// compiled into every assembly that uses them. Changing a Unity id therefore needs
            /// those callers rebuilt.
            /// </summary>
            public const string AdjustmentRun1D = Unity.DataAdjustment.Network.Compute1D;
            public const string AdjustmentRun2D = Unity.DataAdjustment.Network.Compute2D;
            public const string AdjustmentRun3D = Unity.DataAdjustment.Network.Compute3D;
        }
    }
}
