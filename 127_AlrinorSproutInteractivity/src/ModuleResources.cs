/*
 * Gives the geometry-editing commands module-local names. Each constant equals its matching
 * application command key, so a handler registered under one of these names is the one that runs
 * when the shared key is invoked. The names differ from the keys only by the Command suffix, and
 * there is no mapping step between them. Because a const is copied into whatever code uses it at
 * compile time, code built against these names keeps the key values it was compiled with.
 */
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Ids of the geometry-editing commands this module registers with the command enforcer: the
    /// application command keys the ribbon and context menus run them by.
    /// </summary>
    internal static class ModuleResources
    {
        /// <summary>
        /// Each value must stay identical to its key; a different string would register a command
        /// that nothing invokes.
        /// </summary>
        public const string AddBetweenCommand = ApplicationCommandKeys.AddBetween;
        public const string AddToEndCommand = ApplicationCommandKeys.AddToEnd;
        public const string AddToStartCommand = ApplicationCommandKeys.AddToStart;
        public const string BeginCreateArcCommand = ApplicationCommandKeys.BeginCreateArc;
        public const string BeginCreateAreaCommand = ApplicationCommandKeys.BeginCreateArea;
        public const string BeginCreateLineCommand = ApplicationCommandKeys.BeginCreateLine;
        public const string BeginCreateSplineCommand = ApplicationCommandKeys.BeginCreateSpline;
        public const string CancelShapeEditingCommand = ApplicationCommandKeys.CancelShapeEditing;
        public const string CloseCurrentShapeCommand = ApplicationCommandKeys.CloseCurrentShape;
        public const string ConvertToArcCommand = ApplicationCommandKeys.ConvertToArc;
        public const string ConvertToLineCommand = ApplicationCommandKeys.ConvertToLine;
        public const string ConvertToSplineCommand = ApplicationCommandKeys.ConvertToSpline;
        public const string FinishShapeEditingCommand = ApplicationCommandKeys.FinishShapeEditing;
        public const string JoinFeaturesCommand = ApplicationCommandKeys.JoinFeatures;
        public const string RemoveFromFeatureCommand = ApplicationCommandKeys.RemoveFromFeature;
        public const string ReverseShapeCommand = ApplicationCommandKeys.ReverseShape;
        public const string RevertLastShapeEditCommand = ApplicationCommandKeys.RevertLastShapeEdit;
        public const string SplitFeaturesCommand = ApplicationCommandKeys.SplitFeatures;
    }
}
