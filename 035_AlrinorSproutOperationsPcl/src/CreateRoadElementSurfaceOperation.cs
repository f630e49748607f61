/*
 * Builds a mesh surface for a road element and links the element to it. The constructor checks
 * that the road is the concrete Road type and resolves the element inside that road. Execute takes
 * a writable clone of the road and, for each stored element, calls CreateSurface, then stores the
 * surface and the updated road in the operation unit. CreateSurface names and styles the surface,
 * picks a meshing method from app settings, and hands mesh building to an IMeshCalculation export.
 * The created surfaces then feed the audit entry's ids, the telemetry counts and the log line.
 */
namespace Alrinor.Sprout.Operations.Pcl
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using NLog;

    [Serializable]
    public sealed class CreateRoadElementSurfaceOperation : Operation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// These fields are marked NonSerialized, so they are left out when the operation is
        /// serialized.
        /// </summary>
        [NonSerialized] private readonly Road road;
        [NonSerialized] private readonly List<IRoadElement> roadElements;
        [NonSerialized] private readonly List<Surface> surfaces;
        /// <summary>
        /// Set only at the end of Execute, so GetTelemetryData returns null before Execute has run.
        /// </summary>
        [NonSerialized] private OperationTelemetryData telemetryData;

        public CreateRoadElementSurfaceOperation(IRoad road, IRoadElement roadElement)
        {
            this.roadElements = new List<IRoadElement>();
            this.surfaces = new List<Surface>();

            if (roadElement == null)
                throw new ArgumentNullException("roadElement");
            // A null road also fails this type test, so both a null road and a non-Road
            // implementation raise ArgumentNullException.
            if (!(road is Road))
                throw new ArgumentNullException("road");
            this.road = (Road) road;
            // Stores the road's own instance of the element rather than the caller's reference;
            // Execute later looks it up again in the clone.
            var roadElement2 = road.RoadElement(roadElement);
            if (roadElement2 == null)
                throw new ArgumentException("Unable to find road element");
            this.roadElements.Add(roadElement2);
        }

        public override string AuditLogEntryKind => "add_surface";

        public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.UpdateFeatures | OperationLiveUpdateFlags.UpdateSurfaces;

        public override OperationTelemetryData GetTelemetryData()
        {
            return this.telemetryData;
        }

        public override AuditLogEntry ToAuditLogEntry()
        {
            var auditLogEntry = this.CreateAuditLogEntry();
            auditLogEntry.Properties = new Dictionary<string, dynamic>
            {
                {"surface_names", this.surfaces.Select(s => s.Id).ToList()}
            };
            return auditLogEntry;
        }

        internal static Surface CreateSurface(OperationUnit operationUnit, IRoad road, IRoadElement roadElement)
        {
            // The name joins the element and road names with an underscore, skipping empty ones:
            // "Lane1" and "Main" give "Lane1_Main", only "Main" gives "Main", and both empty give
            // "".
            var names = new StringBuilder();
            if (!string.IsNullOrEmpty(roadElement.Name))
                names.Append(roadElement.Name);
            if (!string.IsNullOrEmpty(road.Name))
            {
                if (names.Length > 0)
                    names.Append("_");
                names.Append(road.Name);
            }

            // The style is copied from the default layer for road elements, and its shading colour
            // is replaced with that layer's stroke colour.
            var layerStyle = ProjectPerspective.ActiveProject.LayerFactory
                .GetDefaultLayer(new RoadElement()).Style;
            var style = new FeatureStyle(layerStyle)
            {
                ShadingColor = layerStyle.StrokeColor
            };

            var surface = new Surface
            {
                FeatureId = names.ToString(),
                DataSource = DataSource.UserEntered,
                DateTime = DateTime.Now,
                CRS = CoordinateReferenceSystem.LocalGrid,
                SurfaceKind = SurfaceKind.Unknown,
                StylePicker = new FeatureStylePicker
                {
                    StrokeColorSource = FeatureStyleSource.Style,
                    StrokeThicknessSource = FeatureStyleSource.Style,
                    StrokePatternSource = FeatureStyleSource.Style,
                    ShadingColorSource = FeatureStyleSource.Default,
                    ShadingPatternSource = FeatureStyleSource.Default
                },
                Style = style
            };

            // A missing or unrecognised setting makes TryParse fail, and the regular method is used instead.
            if (!Enum.TryParse(System.Configuration.ConfigurationManager.AppSettings["MeshingMethod"], out MeshingMethod meshingMethod))
                meshingMethod = MeshingMethod.Regular;

            surface.MeshingMethod = meshingMethod;

            // A null export value raises InvalidOperationException rather than failing inside
            // CreateMesh.
            var exportedValue = ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
            if (exportedValue == null)
                throw new InvalidOperationException("Unable to get reference to IMeshCalculation");
            exportedValue.CreateMesh(operationUnit, operationUnit.TransformationSetProvider, road, roadElement, surface);

            // CreateMesh is expected to fill in Shape; if Shape is still null, null is returned
            // and Execute skips the element.
            return surface.Shape == null ? null : surface;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException("operationUnit");
            var stopwatch = Stopwatch.StartNew();
            var numOfTriangles = 0;
            var numOfVertices = 0;

            // Changes are made to a writable clone from the operation unit, not to the road held
            // by this operation.
            var roadClone = operationUnit.GetWritableClone(this.road);
            foreach (var roadElement in this.roadElements)
            {
                // The element is resolved again within the clone, so the Surface assignment below
                // changes the clone's element.
                var rd = roadClone.RoadElement(roadElement);
                if (rd == null)
                    throw new InvalidDataException("Unable to find road element");
                var surface = CreateSurface(operationUnit, roadClone, rd);
                if (surface == null)
                    continue;
                // Assumes the shape produced by CreateMesh is an IMesh.
                var mesh = (IMesh) surface.Shape;
                operationUnit.Put(surface, true);
                // The element refers to the surface by its Id. The road clone is put back only
                // after this link is set, and only for elements that produced a surface.
                rd.Surface = surface.Id;
                operationUnit.Put(roadClone, true);
                this.surfaces.Add(surface);
                numOfTriangles += mesh.GetTriangles().Count();
                numOfVertices += mesh.GetVertices().Count();
            }

            stopwatch.Stop();

            // Metrics cover the whole run: for example, two surfaces of 10 and 20 triangles report
            // 2 surfaces and 30 triangles.
            this.telemetryData = new OperationTelemetryData();
            this.telemetryData.AddMetric("Num. of surfaces created", this.surfaces.Count);
            this.telemetryData.AddMetric("Compute time", stopwatch.ElapsedMilliseconds);
            this.telemetryData.AddMetric("Triangles", numOfTriangles);
            this.telemetryData.AddMetric("Vertices", numOfVertices);

            // With Info logging off, nothing below needs to run.
            if (!Logger.IsInfoEnabled)
                return;

            // A single surface is logged by its feature id; zero or several surfaces take the
            // second branch, which logs only totals.
            if (this.surfaces.Count == 1)
                Logger.Info("Created surface {name}, TIME: {elapsedTime}", new object[] { this.surfaces[0].FeatureId, stopwatch.ElapsedMilliseconds, numOfVertices, numOfTriangles });
            else
                Logger.Info("Created surface, TIME: {0}, NUMVERTICES: {1}, NUMTRIANGLES: {2}",
                    stopwatch.ElapsedMilliseconds, numOfVertices, numOfTriangles);
        }
    }
}
