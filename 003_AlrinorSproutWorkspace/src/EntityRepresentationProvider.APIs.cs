/*
 * Builds the display representation of several kinds of workspace entities: label text plus an
 * image key, wrapped in an EntityRepresentationCacheItem. Label helpers compute the text, and the
 * representation methods pair it with an icon. For level measurements and measurements, the
 * representation also carries the StringIdSet of dependencies gathered while building the label.
 * Level measurement and level target labels look up their technical point's level line application
 * in queryCache when none is passed in. Dates are appended in parentheses only when
 * DateTimeFormatter does not report them as undefined.
 */
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Dom.Imaging;
using System.Linq;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Persistence.Extensions;

namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {

        private EntityRepresentationCacheItem GetInteriorOrientationRepresentation(IInteriorOrientation interiorOrientation)
        {
            // Interior orientations all share one fixed resource label rather than a name of their
            // own, while the image key is derived from the object's runtime type instead of the
            // declared interface.
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(Alrinor.Sprout.Dom.Properties.Resources.InteriorOrientation, GetTypeResourceKey(interiorOrientation.GetType()))
            };
        }

        private EntityRepresentationCacheItem GetLayerRepresentation(ILayer layer)
        {
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(layer.Name)
            };
        }

        /// <summary>
        /// The label is the line id, with the formatted date in parentheses when the date is
        /// defined. For example, id "L1" with a defined date gives "L1 (&lt;formatted date&gt;)",
        /// and with an undefined date just "L1".
        /// </summary>
        private string GetLevelLineApplicationLabel(ILevelLineApplication levelLineApplication)
        {
            string label = levelLineApplication.LineId;

            if (!Alrinor.Sprout.Math.Units.DateTimeFormatter.IsUndefined(levelLineApplication.DateTime))
                label += " (" + FormatDateTime(levelLineApplication.DateTime) + ")";

            return label;
        }

        private EntityRepresentationCacheItem GetLevelLineApplicationRepresentation(ILevelLineApplication levelLineApplication)
        {
            EntityRepresentationCacheItem entityRepresentationCacheItem = new EntityRepresentationCacheItem();
            entityRepresentationCacheItem.EntityRepresentation = new EntityRepresentation(GetLevelLineApplicationLabel(levelLineApplication), GetImageKeyForLevelLineApplication(levelLineApplication));
            return entityRepresentationCacheItem;
        }

        private EntityRepresentationCacheItem GetLevelMeasureApplicationRepresentation(ILevelMeasureApplication levelMeasureApplication)
        {
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(levelMeasureApplication.Name, Alrinor.Sprout.Workspace.Properties.Resources.Image_Icon_16x16_Measurement)
            };
        }

        /// <summary>
        /// Resolves which technical point the measurement is labelled by, then builds its label.
        /// With a level line application, the result is "&lt;translated kind&gt;: &lt;point
        /// label&gt;" and no date is added. Without one, the result is the point label plus the
        /// measurement date when that date is defined.
        /// </summary>
        private string GetLevelMeasurementLabel(ILevelMeasurement levelMeasurement, out StringIdSet dependencies, ILevelLineApplication levelLineApplication = null)
        {
            // The dependency set starts null and is passed by reference to AddDependency and
            // GetAbstractPointLabel, so those calls can extend it.
            dependencies = null;

            ITechnicalPoint associatedTp = levelMeasurement.TargetTechnicalPoint();

            // The type test also rejects a null target, so a measurement without a concrete
            // TechnicalPoint never consults the cache.
            if (levelLineApplication == null && associatedTp is TechnicalPoint)
            {
                // Only the first level line application linked to the point is used. When none is
                // linked, the application stays null and the label takes the no-application form.
                levelLineApplication = queryCache.TechnicalPointToLevelLineApplication[associatedTp].FirstOrDefault();
            }

            if (levelLineApplication != null)
            {
                // The application decides which technical point this measurement refers to,
                // replacing the one taken from the measurement itself.
                associatedTp = levelLineApplication.TargetTechnicalPoint(levelMeasurement);
            }

            IAbstractPoint mainAbstractPoint = associatedTp == null ? null : associatedTp.AbstractPoint;

            string kindLabel = EnumTranslationProvider.GetTranslation(levelMeasurement.Kind);

            // Both the target and the resolved technical point are recorded as dependencies, even
            // when no abstract point is found and the label falls back to the unknown text.
            AddDependency(ref dependencies, levelMeasurement.Target);
            AddDependency(ref dependencies, associatedTp);

            string label = Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown;

            if (mainAbstractPoint != null)
            {
                label = GetAbstractPointLabel(mainAbstractPoint, ref dependencies);

                // The date suffix is added only when no application is involved. In the
                // application form, the kind prefix takes its place.
                if (levelLineApplication == null && !Alrinor.Sprout.Math.Units.DateTimeFormatter.IsUndefined(levelMeasurement.DateTime))
                {
                    label += " (" + FormatDateTime(levelMeasurement.DateTime) + ")";
                }
            }

            if (levelLineApplication == null)
                return label;

            return kindLabel + ": " + label;
        }

        private EntityRepresentationCacheItem GetLevelMeasurementRepresentation(ILevelMeasurement levelMeasurement)
        {
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(GetLevelMeasurementLabel(levelMeasurement, out var levelMeasurementIdSet), GetImageKeyForLevelMeasurement(levelMeasurement)),
                EntityDependencies = levelMeasurementIdSet
            };
        }

        /// <summary>
        /// Uses the same technical-point resolution as GetLevelMeasurementLabel. The dependencies
        /// collected here go into a local set that is then dropped, so level target items carry no
        /// EntityDependencies. The abstract point is passed on even when it is null.
        /// </summary>
        private string GetLevelTargetLabel(ILevelTarget levelTarget, ILevelLineApplication levelLineApplication = null)
        {
            StringIdSet dependencies = null;

            ITechnicalPoint technicalPoint = levelTarget.TechnicalPoint;

            if (levelLineApplication == null && technicalPoint is TechnicalPoint)
            {
                levelLineApplication = queryCache.TechnicalPointToLevelLineApplication[technicalPoint].FirstOrDefault();
            }

            if (levelLineApplication != null)
            {
                technicalPoint = levelLineApplication.TargetTechnicalPoint(levelTarget);
            }

            IAbstractPoint abstractPoint = technicalPoint == null ? null : technicalPoint.AbstractPoint;

            return GetAbstractPointLabel(abstractPoint, ref dependencies);
        }

        private EntityRepresentationCacheItem GetLevelTargetRepresentation(ILevelTarget levelTarget)
        {
            EntityRepresentationCacheItem entityRepresentationCacheItem = default(EntityRepresentationCacheItem);

            entityRepresentationCacheItem.EntityRepresentation = new EntityRepresentation(GetLevelTargetLabel(levelTarget), GetImageKeyForLevelTarget(levelTarget));
            
            return entityRepresentationCacheItem;
        }

        private string GetMeasurementLabel(IMeasurement measurement, out StringIdSet dependencies)
        {
            dependencies = null;

            // Both point labels write into the same dependency set, giving "<source label> ->
            // <target label>".
            string label = GetAbstractPointLabel(measurement.Source.AbstractPoint(), ref dependencies) + " -> " + GetAbstractPointLabel(measurement.Target.AbstractPoint(), ref dependencies);

            // The measurement target is recorded as well, so the label depends on it alongside the
            // two abstract points.
            AddDependency(ref dependencies, measurement.Target);

            // The measurement's own date takes priority. The target's date is used only when the
            // measurement date is undefined and a target exists. If neither date is defined, no
            // suffix is added.
            if (!Alrinor.Sprout.Math.Units.DateTimeFormatter.IsUndefined(measurement.DateTime))
            {
                label += " (" + FormatDateTime(measurement.DateTime) + ")";
            }
            else if (measurement.Target != null && !Alrinor.Sprout.Math.Units.DateTimeFormatter.IsUndefined(measurement.Target.DateTime))
            {
                label += " (" + FormatDateTime(measurement.Target.DateTime) + ")";
            }

            return label;
        }

        private EntityRepresentationCacheItem GetMeasurementRepresentation(IMeasurement measurement)
        {
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(GetMeasurementLabel(measurement, out var measurementDependencyIdSet), GetImageKeyForMeasurement(measurement)),
                EntityDependencies = measurementDependencyIdSet
            };
        }

        /// <summary>
        /// Every path ends in the unknown-entity text. Only a surface that is a library object gets
        /// its FeatureId prepended, as "&lt;FeatureId&gt; : &lt;unknown label&gt;", and a mesh with
        /// no mapped surface gets the bare unknown text.
        /// </summary>
        private string GetMeshLabel(IUnconstrainedMesh mesh)
        {
            Surface surface = queryCache.MeshToSurface[mesh];

            if (surface == null)
                return Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown;

            if (surface.IsLibraryObject())
                return surface.FeatureId + " : " + Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown;

            return Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Unknown;
        }

        private EntityRepresentationCacheItem GetMeshRepresentation(IUnconstrainedMesh mesh)
        {
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(GetMeshLabel(mesh), Alrinor.Sprout.Workspace.Properties.Resources.Image_Icon_16x16_Mesh)
            };
        }

        private EntityRepresentationCacheItem GetMvsAerialTrajectoryRepresentation(IMvsAerialTrajectory mvsAerialTrajectory)
        {
            return new EntityRepresentationCacheItem()
            {
                EntityRepresentation = new EntityRepresentation(mvsAerialTrajectory.Name, Alrinor.Sprout.Workspace.Properties.Resources.Image_Icon_16x16_Scan),
            };
        }

        private EntityRepresentationCacheItem GetMvsProcessingResultRepresentation(IMvsProcessingResult mvsProcessingResult)
        {
            // A null or empty name falls back to "Mvs_" followed by the string form of
            // ProcessingTask. Otherwise the stored name is shown unchanged.
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(string.IsNullOrEmpty(mvsProcessingResult.Name) ? "Mvs_" + mvsProcessingResult.ProcessingTask : mvsProcessingResult.Name, Alrinor.Sprout.Workspace.Properties.Resources.Image_Icon_16x16_ProcessingResult)
            };
        }

        private EntityRepresentationCacheItem GetOperationAuditLogEntryRepresentation(IOperationAuditLogEntry operationAuditLogEntry)
        {
            // The audit entry's creation time is formatted like the other dates.
            string text = FormatDateTime(operationAuditLogEntry.Created);

            // Only the first data source's name is appended. If TryGetDataSources fails or returns
            // no sources, the label stays the formatted creation time alone.
            if (operationAuditLogEntry.TryGetDataSources(out var dataSources))
            {
                IDataSource dataSource = dataSources.FirstOrDefault();

                if (dataSource != null)
                {
                    text = text + " : " + dataSource.Name;
                }
            }

            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(text, Alrinor.Sprout.Workspace.Properties.Resources.Image_Transformation)
            };
        }

        private string GetPanoramaLabel(IPanorama panorama)
        {
            return panorama.Name;
        }

        private EntityRepresentationCacheItem GetPanoramaRepresentation(IPanorama panorama)
        {
            return new EntityRepresentationCacheItem
            {
                EntityRepresentation = new EntityRepresentation(GetPanoramaLabel(panorama), Alrinor.Sprout.Workspace.Properties.Resources.Image_Icon_16x16_Panorama)
            };
        }
    }
}
