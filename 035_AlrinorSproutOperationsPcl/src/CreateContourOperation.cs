/*
 * Regenerates the contour lines of a surface and applies optional per-kind style overrides to
 * them. The constructor checks and stores the surface and the contouring settings, and the style
 * settings may be null. Execute takes a writable clone of the surface from the operation unit and
 * copies the contouring settings onto it. It then clears the old contours, has a contour engine
 * from the service provider build new ones, applies the style overrides and hands the surface
 * entity back to the unit. Telemetry is collected at the end of Execute, and the audit entry
 * identifies the surface by its id.
 */
namespace Alrinor.Sprout.Operations.Pcl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Workspace.Project;

    using NLog;

    /// <summary>
    /// Encapsulates the functionality to create contour lines.
    /// </summary>
    [Serializable]
    public sealed class CreateContourOperation : Operation
    {
        /// <summary>
        /// Shared by all instances and used only for the info message written after contouring.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The settings fields are marked NonSerialized, so serialization of the operation does not
        /// carry them.
        /// </summary>
        [NonSerialized]
        private readonly ContouringParameters contouringParameters;
        [NonSerialized]
        private readonly ContouringStyleParameters contouringStyleParameters;

        /// <summary>
        /// Not readonly because Execute replaces it with the writable clone, so afterwards this
        /// field and ToAuditLogEntry refer to that clone.
        /// </summary>
        [NonSerialized]
        private ISurface surface;

        /// <summary>
        /// Stays null until Execute has completed, so GetTelemetryData returns null before then.
        /// </summary>
        [NonSerialized]
        private OperationTelemetryData telemetryData;

        /// <summary>
        /// Initializes an instance of the <see cref="CreateContourOperation" /> class.
        /// </summary>
        /// <param name="surface">The target surface.</param>
        /// <param name="contouringParameters">The settings used for creating contours.</param>
        /// <param name="contouringStyleParameters">The settings applied for creating contours.</param>
        public CreateContourOperation(ISurface surface, ContouringParameters contouringParameters, ContouringStyleParameters contouringStyleParameters)
        {
            {
                // The surface and the contouring settings are required, and a null for either
                // throws here rather than later in Execute.
                if (surface != null)
                {
                    this.surface = surface;
                }
                else
                {
                    throw new ArgumentNullException("surface");
                }
            }

            {
                if (contouringParameters != null)
                {
                    this.contouringParameters = contouringParameters;
                }
                else
                {
                    throw new ArgumentNullException("contouringParameters");
                }
            }

            // Null is accepted here and means no style overrides, because SetStyleParameters then
            // leaves every contour's style alone.
            this.contouringStyleParameters = contouringStyleParameters;
        }

        public override string AuditLogEntryKind
        {
            get
            {
                return "Surface Contouring";
            }
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get
            {
                return OperationLiveUpdateFlags.None;
            }
        }

        public override OperationTelemetryData GetTelemetryData()
        {
            return this.telemetryData;
        }

        public override Alrinor.Sprout.Dom.AuditLogEntry ToAuditLogEntry()
        {
            var logEntry = this.CreateAuditLogEntry();
            // Replaces any properties set by CreateAuditLogEntry with a dictionary that holds only
            // the surface id.
            logEntry.Properties = new Dictionary<string, object> { { "surface", this.surface.Id() } };
            return logEntry;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit != null)
            {
                // The engine is resolved on each execution, and a null instance throws before the
                // surface is cloned or changed.
                var contourEngine = ServiceProvider.Current.GetExport<IContourEngine>().Value;

                {
                    if (contourEngine == null)
                    {
                        throw new InvalidOperationException("The instance of " + typeof(IContourEngine).Name + " gotten from service provider is null.");
                    }
                }

                // The stored surface must be the concrete Surface type or this cast throws, and
                // all edits below go to the clone the unit returns.
                this.surface = operationUnit.GetWritableClone((Surface)this.surface);
                // Clearing first means contours from an earlier run never survive alongside the
                // newly generated ones.
                this.surface.Contours.Clear();
                // The engine call receives only the transformation provider and the surface, so
                // every contouring setting has to be on the surface before that call.
                this.surface.MinorContourInterval = this.contouringParameters.MinorInterval;
                this.surface.MajorContourFrequency = this.contouringParameters.MajorFrequency;
                this.surface.ContourSmoothingKind = this.contouringParameters.SmoothingKind;
                this.surface.MinNumberOfContourPoints = this.contouringParameters.MinNumberOfPoints;
                this.surface.ApplyMinContourEdgeLength = this.contouringParameters.ApplyMinEdgeLength;
                this.surface.MinContourEdgeLength = this.contouringParameters.MinEdgeLength;
                this.surface.MaxContourEdgeLength = this.contouringParameters.MaxEdgeLength;
                this.surface.ContourSmoothingIntensity = this.contouringParameters.SmoothingIntensity;

                // After this call the surface's Contours collection holds the generated contours
                // that the styling and telemetry steps read.
                contourEngine.CreateContours(operationUnit.TransformationSetProvider, this.surface);
                // Styling must follow generation because overrides are written onto each generated
                // contour.
                this.SetStyleParameters();
                // Hands the edited clone's entity back to the unit.
                operationUnit.Put(this.surface.Entity(), true);

                // A fresh telemetry object replaces any earlier one on every run.
                this.telemetryData = new OperationTelemetryData();
                // Contours are counted by kind, so 3 minor and 1 major contour give 3 and 1, and
                // contours of any other kind fall into neither count.
                this.telemetryData.AddMetric(
                    "minorContourLineCount",
                    this.surface.Contours.Count(x => x.ContourKind == ContourKind.MinorContour));
                this.telemetryData.AddMetric(
                    "contourLineCount",
                    this.surface.Contours.Count(x => x.ContourKind == ContourKind.MajorContour));

                this.telemetryData.AddMetric("minorContourInterval", this.surface.MinorContourInterval);
                this.telemetryData.AddMetric("majorContourInterval", this.surface.MajorContourFrequency);

                // The guard means the Any and Count arguments are evaluated only when info logging
                // is on, and the count is the line count of the first contour only, or 0 when
                // there are none.
                if (Logger.IsInfoEnabled)
                {
                    Logger.Info(
                        "Created {0} contour curves for the surface {1}",
                        surface.Id(),
                        surface.Contours.Any() ? surface.Contours[0].ContourLines.Count : 0);
                }
            }
            else
            {
                throw new ArgumentNullException("operationUnit");
            }
        }

        /// <summary>
        /// Makes sure a contour has a picker and a style before one style attribute is written. A
        /// missing picker is created reading from the layer, so attributes that are not overridden
        /// keep their layer values.
        /// </summary>
        private static void CheckStyleAndPicker(IContour contour)
        {
            if (contour.StylePicker == null)
            {
                contour.StylePicker = new FeatureStylePicker(FeatureStyleSource.Layer);
            }

            // An existing style is kept, so an attribute written by an earlier call in the same
            // pass is not lost when the next attribute calls this method.
            if (contour.Style != null)
            {
                return;
            }

            // Only major and minor contours receive a style built from the active project's
            // predefined layer, and any other kind keeps a null style.
            if (contour.ContourKind == ContourKind.MajorContour)
            {
                contour.Style = new FeatureStyle(ProjectPerspective.ActiveProject.PredefinedLayers.MajorSurfaceContour.Style);
            }
            else if (contour.ContourKind == ContourKind.MinorContour)
            {
                contour.Style = new FeatureStyle(ProjectPerspective.ActiveProject.PredefinedLayers.MinorSurfaceContour.Style);
            }
        }

        /// <summary>
        /// Color, stroke pattern and thickness are handled independently for each contour, and a
        /// null value skips that attribute. For example, with only MajorColor set, major contours
        /// get that stroke color while minor contours are left unchanged.
        /// </summary>
        private void SetStyleParameters()
        {
            if (this.contouringStyleParameters != null)
            {
                foreach (IContour contour in this.surface.Contours)
                {
                    if ((contour.ContourKind == ContourKind.MajorContour) &&
                        (this.contouringStyleParameters.MajorColor != null))
                    {
                        CheckStyleAndPicker(contour);
                        contour.Style.StrokeColor = this.contouringStyleParameters.MajorColor.Value;
                        // Switching only this attribute's source to the feature's own style makes the new value
                        // win without detaching the other attributes from the kind-based style.
                        contour.StylePicker.StrokeColorSource = FeatureStyleSource.Style;
                    }
                    else if ((contour.ContourKind == ContourKind.MinorContour) &&
                             (this.contouringStyleParameters.MinorColor != null))
                    {
                        CheckStyleAndPicker(contour);
                        contour.Style.StrokeColor = this.contouringStyleParameters.MinorColor.Value;
                        contour.StylePicker.StrokeColorSource = FeatureStyleSource.Style;
                    }

                    if ((contour.ContourKind == ContourKind.MajorContour) &&
                        (this.contouringStyleParameters.MajorStrokePattern != null))
                    {
                        CheckStyleAndPicker(contour);
                        // The null check above ensures the nullable pattern has a value, so this
                        // explicit cast does not throw.
                        contour.Style.StrokePattern = (int)this.contouringStyleParameters.MajorStrokePattern;
                        contour.StylePicker.StrokePatternSource = FeatureStyleSource.Style;
                    }
                    else if ((contour.ContourKind == ContourKind.MinorContour) &&
                             (this.contouringStyleParameters.MinorStrokePattern != null))
                    {
                        CheckStyleAndPicker(contour);
                        contour.Style.StrokePattern = (int)this.contouringStyleParameters.MinorStrokePattern;
                        contour.StylePicker.StrokePatternSource = FeatureStyleSource.Style;
                    }

                    if ((contour.ContourKind == ContourKind.MajorContour) &&
                        (this.contouringStyleParameters.MajorThickness != null))
                    {
                        CheckStyleAndPicker(contour);
                        // Thickness follows the same pattern as color and stroke pattern: the
                        // value is written to the contour's own style and only the thickness
                        // source is switched to that style.
                        contour.Style.StrokeThickness = (int)this.contouringStyleParameters.MajorThickness;
                        contour.StylePicker.StrokeThicknessSource = FeatureStyleSource.Style;
                    }
                    else if ((contour.ContourKind == ContourKind.MinorContour) &&
                             (this.contouringStyleParameters.MinorThickness != null))
                    {
                        CheckStyleAndPicker(contour);
                        contour.Style.StrokeThickness = (int)this.contouringStyleParameters.MinorThickness;
                        contour.StylePicker.StrokeThicknessSource = FeatureStyleSource.Style;
                    }
                }

                return;
            }

            return;
        }
    }
}
