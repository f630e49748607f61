/*
 * Backs an inspector grid row for one alignment of a road element, or of one of its components.
 * SetAlignment binds a feature and rebuilds the lazily computed role and length values. The Use
 * property reads the surface-exclusion setting from the model once and then caches it. Writing Use
 * runs an application command and raises a change notification, so the grid and the model stay in
 * step.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    using System.Collections.Generic;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Features;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;

    using static Alrinor.Sprout.Utility.EnumTranslationProvider;

    internal sealed partial class RoadElementComponentGridViewModel : FeatureGridViewModel
    {
        /// <summary>
        /// Resolved on first access through ERef.
        /// </summary>
        private readonly FastLazy<IObjectReference> objectReference;
        private readonly IRoad road;
        private readonly IRoadElement roadElement;
        private readonly IRoadElementComponent roadElementComponent;

        private IAlignment alignment;
        /// <summary>
        /// Set to null when no alignment is bound, so both length properties then report NaN
        /// instead of a length.
        /// </summary>
        private FastLazy<ExtendedAlignment> extendedAligment;
        private FastLazy<string> role;
        /// <summary>
        /// Null means the value has not been read from the model yet. It is filled by the first
        /// read of Use or by any assignment to it.
        /// </summary>
        private bool? use;

        public override IObjectReference ERef => this.objectReference.Value;

        /// <summary>
        /// NaN when no alignment is bound. Otherwise the first read builds the ExtendedAlignment,
        /// which later reads reuse.
        /// </summary>
        public double Length2D => (this.extendedAligment?.Value.Length2D).GetValueOrDefault(double.NaN);

        public double Length3D => (this.extendedAligment?.Value.Length).GetValueOrDefault(double.NaN);

        public string Role => this.role.Value;

        public string StringLineId => (this.alignment as IFeature)?.FeatureId;

        public bool Use
        {
            get
            {
                if (this.use.HasValue)
                {
                    return this.use.Value;
                }

                // Stays null when there is neither a component nor a road element located by this
                // alignment, which makes Use default to true.
                bool? originalValue = null;

                if (this.roadElementComponent != null)
                {
                    originalValue = this.roadElementComponent.ExcludeFromSurface();
                }
                else if (this.roadElement != null && this.roadElement.LocatedBy.IsIdentical(this.alignment))
                {
                    originalValue = this.roadElement.ExcludeLocatedByFromSurface();
                }

                // Use is the inverse of the exclusion flag. For example, excluded true gives Use
                // false, and an unknown (null) flag gives Use true.
                this.use = !originalValue ?? true;

                return this.use.Value;
            }

            set
            {
                // Before Use has ever been read, this is null, so any assigned value counts as a
                // change and the command runs.
                var originalValue = this.use;

                if (originalValue == value)
                {
                    return;
                }

                // The cached value is updated before the command runs, so a read of Use during or
                // after the command sees the new value without going back to the model.
                this.use = value;

                var command = ApplicationCommand.Create("ExcludeFromMaterialLayer" /* 006 registers it; 097 invokes it as CommandIds.TabExcludeFromMaterialSurface */, true);
                // The command takes an exclude flag, which is the inverse of Use.
                var commandParameters = new ExcludeFromMaterialSurfaceParameters(
                    this.Context.DocumentContext,
                    !value,
                    ObjectProvider<IAlignment>.TryCreate(this.alignment),
                    ObjectProvider<IRoadElement>.TryCreate(this.roadElement),
                    ObjectProvider<IRoad>.TryCreate(this.road));

                command.Execute(commandParameters);

                this.NotifyOfPropertyChange("Use");
            }
        }

        private void Reset()
        {
            // Clears all cached values so the next reads reflect the newly bound feature.
            this.role = FastLazy.Empty;
            this.extendedAligment = null;
            this.use = null;
        }

        private void SetAlignment(IFeature feature)
        {
            this.SetData((Alrinor.Sprout.Model.IDomainObject)feature);
            this.Reset();
            // A feature that is not an alignment leaves every value cleared by Reset, and the
            // method returns early.
            this.alignment = feature as IAlignment;

            if (this.alignment == null)
            {
                return;
            }

            // These lambdas read the alignment field when they are first evaluated, not when they
            // are created.
            this.role = new FastLazy<string>(() => this.alignment.AlignmentFlags.GetFlagsTranslation());
            this.extendedAligment =
                new FastLazy<ExtendedAlignment>(() => new ExtendedAlignment(this.alignment, this.Context.DocumentContext?.Perspective, true));
        }
    }
}
