/*
 * Builds display representations, each a label text and an image key, for cross sections,
 * cross-section templates, coordinate system models, data sources, ellipsoids, features, foresight
 * observations and targets, free codes, geoid models, GNSS antennas, calibrations and chains, plus
 * a fallback for other metadata providers. Most Get...Representation methods pair a label from a
 * matching Get...Label helper with an image key and wrap both in a new cache item. Where a label
 * is built from related objects such as a reduced measurement, setup, technical point or track,
 * those objects are added through AddDependency to a StringIdSet, which is stored on the item as
 * EntityDependencies. Cross-section labels also read station-label and distance-unit settings when
 * the perspective is a ProjectPerspective.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Properties;
using ICscsModel = Alrinor.Sprout.Dom.CoordinateSystems.ICscsModel;
using IDataSource = Alrinor.Sprout.Dom.IDataSource;
using IEllipsoid = Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid;
using IFreeCode = Alrinor.Sprout.Dom.Coding.IFreeCode;
using IGeoidModel = Alrinor.Sprout.Dom.CoordinateSystems.IGeoidModel;
using IMetadataProvider = Alrinor.Sprout.Model.IMetadataProvider;

namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {

        /// <summary>
        /// The label is the formatted distance along, followed by a space and the name when the
        /// name is non-empty. For example, a distance text s and the name "Ramp" give "s Ramp",
        /// while an empty name gives just s. No dependencies are recorded, so the settings read
        /// here are not tracked on the item.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetCrossSectionRepresentation(ICrossSection crossSection)
        {
            // These defaults stay in force when the perspective is not a ProjectPerspective or its
            // settings objects are null. The infrastructure settings and the project settings are
            // checked separately, so either one can supply its values while the other keeps its
            // defaults.
            StationLabelFormatKind format = (StationLabelFormatKind) 0;
            int decimals = 3;
            string prefix = "";
            LinearUnit unit = (LinearUnit) 9;
            ProjectPerspective projectPerspective = this.perspective as ProjectPerspective;
            if (projectPerspective != null)
            {
                if (projectPerspective.InfrastructureSettings != null)
                {
                    // The settings are read through Current each time a representation is built.
                    InfrastructureSettings infrastructureSettings = projectPerspective.InfrastructureSettings.Current;
                    format = infrastructureSettings.StationLabelFormat;
                    decimals = infrastructureSettings.StationLabelPrecision;
                    prefix = infrastructureSettings.StationLabelCharacter;
                }
                if (projectPerspective.ProjectSettings != null)
                    unit = projectPerspective.ProjectSettings.Current.UnitSettings.DistanceUnit;
            }
            // GetCrossSectionLabelDistanceAlong turns the distance along into text using the
            // chosen format, prefix, precision and unit.
            string str1 = this.GetCrossSectionLabelDistanceAlong(crossSection.DistanceAlong, format, prefix, decimals, unit);
            string str2 = !string.IsNullOrEmpty(crossSection.Name) ? str1 + " " + crossSection.Name : str1;
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(str2, "EntityCrossSection.png")
            };
        }

        /// <summary>
        /// A null or empty template name is replaced by the missing-value resource, so the label is
        /// never blank for lack of a name.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetCrossSectionTemplateRepresentation(ICrossSectionTemplate crossSectionTemplate)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(!string.IsNullOrEmpty(crossSectionTemplate.Name) ? crossSectionTemplate.Name : Resources.MissingValueText_CrossSectionTemplateName, "EntityCrossSection.png")
            };
        }

        private string GetCscsModelLabel(ICscsModel cscsModel)
        {
            return cscsModel.Name;
        }

        private EntityRepresentationProvider.EntityRepresentationCacheItem GetCscsModelRepresentation(ICscsModel cscsModel)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(this.GetCscsModelLabel(cscsModel), "EntityCscsModel.png")
            };
        }

        private string GetDataSourceLabel(IDataSource dataSource)
        {
            return dataSource.Name;
        }

        /// <summary>
        /// Unlike most representations here, the image key is not a fixed file name but comes from
        /// the runtime type of the data source through GetTypeResourceKey.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetDataSourceRepresentation(IDataSource dataSource)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(this.GetDataSourceLabel(dataSource), GetTypeResourceKey(dataSource.GetType()))
            };
        }

        private string GetEllipsoidLabel(IEllipsoid elliposid)
        {
            // The ellipsoid label is looked up in the resources using its name as the resource
            // name; a name with no matching resource is shown as it is.
            return Resources.ResourceManager.GetString(elliposid.Name) ?? elliposid.Name;
        }

        private EntityRepresentationProvider.EntityRepresentationCacheItem GetEllipsoidRepresentation(
          IEllipsoid ellipsoid)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(this.GetEllipsoidLabel(ellipsoid), "EntityEllipsoid.png")
            };
        }

        /// <summary>
        /// The label is the unknown-entity resource, a space, then the short runtime type name of
        /// the object. The representation is constructed without an image key.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetFallbackRepresentation(
          IMetadataProvider domainObject)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(Resources.EntityLabelUnknown + " " + domainObject.GetType().Name)
            };
        }

        /// <summary>
        /// An id that is not null or empty always wins. Without one, the type checks run in order:
        /// line, label, area, surface, alignment, cut-fill map, else unknown. A feature that
        /// matches more than one interface gets the label of the first match.
        /// </summary>
        private string GetFeatureLabel(IFeature feature)
        {
            if (string.IsNullOrEmpty(feature.FeatureId))
            {
                if (feature is ILine)
                    return Resources.EntityLabel_Line;
                if (feature is ILabel)
                {
                    // A label feature shows its own text, and the label resource is used when the
                    // shape is not a Label or its text is null. Text longer than 20 characters
                    // keeps its first 17 and gains the ellipsis resource. For example, 25
                    // characters become 17 plus the suffix, while exactly 20 characters stay
                    // unchanged.
                    Alrinor.Sprout.Geometry.Shapes.Label label = feature.Shape as Alrinor.Sprout.Geometry.Shapes.Label;
                    string str = (label != null ? label.Text : (string) null) ?? Resources.EntityLabel_Label;
                    return str.Length <= 20 ? str : str.Substring(0, 17) + Resources.MissingValueText_WithEllipticalSuffix;
                }
                if (feature is IArea)
                    return Resources.EntityLabel_Surveyed;
                if (feature is ISurface)
                    return Resources.EntityLabel_Mesh;
                IAlignment alignment = feature as IAlignment;
                // The alignment and profile labels are both chosen for IAlignment features, and
                // IsAlignment decides between them.
                if (alignment != null)
                    return alignment.IsAlignment() ? Resources.EntityLabel_Alignment : Resources.EntityLabel_Profile;
                return feature is ICutFillMap ? Resources.EntityLabel_CutFillMap : Resources.EntityLabel_Unknown;
            }
            // A feature with an id is labelled by it.
            return feature.FeatureId;
        }

        private EntityRepresentationProvider.EntityRepresentationCacheItem GetFeatureRepresentation(
          IFeature feature)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(this.GetFeatureLabel(feature), GetImageKeyForFeature(feature))
            };
        }

        /// <summary>
        /// GetMeasurementLabel produces both the label and the dependency set stored with it. The
        /// image key is taken from the face-one measurement, not from the observation itself.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetForesightObservationRepresentation(
          ITPSMeasureForesightObservation observation)
        {
            StringIdSet dependencies;
            EntityRepresentation entityRepresentation = new EntityRepresentation(this.GetMeasurementLabel((IMeasurement) observation, out dependencies), this.GetImageKeyForMeasurement(observation.FaceOne));
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = entityRepresentation,
              EntityDependencies = dependencies
            };
        }

        /// <summary>
        /// When there is no reduced measurement, the method returns the unknown label with
        /// dependencies left null. Otherwise it follows the chain from the reduced measurement to
        /// its setup, then the technical point, then the abstract point. Null checks along the
        /// chain leave the later links null instead of throwing.
        /// </summary>
        private string GetForesightTargetLabel(ITPSMeasureForesightTarget target, out StringIdSet dependencies)
        {
            dependencies = (StringIdSet) null;
            ITPSReducedMeasurement reduced = target.Reduced;
            if (reduced == null)
                return Resources.EntityLabel_Unknown;
            ISetup setup = reduced.Source;
            ITechnicalPoint technicalPoint = setup != null ? setup.TechnicalPoint : (ITechnicalPoint) null;
            IAbstractPoint abstractPoint = technicalPoint != null ? technicalPoint.AbstractPoint : (IAbstractPoint) null;
            // The reduced measurement, setup and technical point are registered before the point
            // label is built, and that label can then add to the same set.
            EntityRepresentationProvider.AddDependency(ref dependencies, (IMetadataProvider) reduced);
            EntityRepresentationProvider.AddDependency(ref dependencies, (IMetadataProvider) setup);
            EntityRepresentationProvider.AddDependency(ref dependencies, (IMetadataProvider) technicalPoint);
            return this.GetAbstractPointLabel(abstractPoint, ref dependencies);
        }

        /// <summary>
        /// Every free code gets the same fixed label and icon, and nothing of the object itself is
        /// read.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetFreeCodeRepresentation(
          IFreeCode freeCode)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(Resources.EntityLabel_FreeCode, "EntityFreeCode.png")
            };
        }

        private string GetGeoidModelLabel(IGeoidModel geoidModel)
        {
            return geoidModel.Name;
        }

        private EntityRepresentationProvider.EntityRepresentationCacheItem GetGeoidModelRepresentation(
          IGeoidModel geoidModel)
        {
            // GetImageKeyForGeoidModel takes no argument, so the icon does not depend on the
            // particular model.
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(this.GetGeoidModelLabel(geoidModel), GetImageKeyForGeoidModel())
            };
        }

        private string GetGNSSAntennaCalibrationLabel(
          IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            return gnssAntennaCalibration.Description;
        }

        private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSAntennaCalibrationRepresentation(
          IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            // The label is the calibration description, while the image key is chosen from the
            // calibration object itself.
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(this.GetGNSSAntennaCalibrationLabel(gnssAntennaCalibration), GetImageKeyForGNSSAntennaCalibration(gnssAntennaCalibration))
            };
        }

        private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSAntennaRepresentation(
          IGNSSAntenna gnssAntenna)
        {
            // The label is the antenna's IGS name, and the image key takes no argument, so the
            // icon does not vary by antenna.
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(gnssAntenna.IGSName, GetImageKeyForGNSSAntenna())
            };
        }

        /// <summary>
        /// The track is registered as a dependency before the reference is looked at. The reference
        /// part of the label is added only when the reference exists and has a technical point. For
        /// example, track "T1" and point label "P5" give "T1", then the separator resource, then
        /// "P5".
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSChainRepresentation(
          IGNSSChain gnssChain)
        {
            StringIdSet dependencies = (StringIdSet) null;
            // A chain without a track yields a null start text, so the label can begin with the
            // separator alone.
            string str = gnssChain.Track?.Name;
            EntityRepresentationProvider.AddDependency(ref dependencies, gnssChain.Track);
            IGNSSInstrumentSetup reference = gnssChain.Reference;
            // The reference is cast to ISetup to reach its technical point.
            ITechnicalPoint technicalPoint = reference != null ? ((ISetup) reference).TechnicalPoint : (ITechnicalPoint) null;
            if (technicalPoint != null)
            {
                IAbstractPoint abstractPoint = technicalPoint.AbstractPoint;
                // The reference and its technical point become dependencies only on this branch,
                // so a chain without a reference point depends on its track alone.
                EntityRepresentationProvider.AddDependency(ref dependencies, gnssChain.Reference);
                EntityRepresentationProvider.AddDependency(ref dependencies, (IMetadataProvider) technicalPoint);
                // The label reads as the track name, the separator resource, then the reference
                // point label, which may add its own dependencies.
                str = str + Resources.EntityLabel_WithSpaceBeforeAfter + this.GetAbstractPointLabel(abstractPoint, ref dependencies);
            }
            // The item carries the collected dependencies, which stay null when nothing was added.
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
              EntityRepresentation = new EntityRepresentation(str, GetImageKeyForGNSSChain(gnssChain)),
              EntityDependencies = dependencies
            };
        }
    }
}
