/*
 * Wraps a stored comparison map so that its figures can be shown and reported: cut and fill
 * values, labels for references and targets, object counts, a horizontal plane height, and up to
 * three reference points with their ids and representations. Both constructors pick the project
 * settings and a query cache, then call Initialize. Initialize turns every derived value into a
 * lazy that is computed on its first read and kept from then on. The class also supplies one
 * validation rule, which requires the map's feature id to be non-empty and different from the ids
 * of the other comparison maps in the perspective's query cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    /// <summary>
    /// The extended representation of a <see cref="ComparisonMap"/>.
    /// </summary>
    public sealed class ExtendedComparisonMap : ExtendedDomainObject, IValidationRuleProvider
    {
        /// <summary>
        /// Every value exposed by this class is read from this wrapped map. The constructors make
        /// sure it is never null.
        /// </summary>
        private readonly IComparisonMap comparisonMap;
        /// <summary>
        /// Decides whether the cut and fill figures are passed through as stored or swapped. After
        /// construction it is never null, because each constructor falls back to a new
        /// ProjectSettings.
        /// </summary>
        private readonly IProjectSettings projectSettings;

        /// <summary>
        /// These lazies are assigned only in Initialize. Each constructor calls Initialize before
        /// returning, so the properties can dereference them directly. Only the label and type
        /// properties use a null-conditional read.
        /// </summary>
        private Lazy<HashSet<string>> existingComparisonMapNames;
        private Lazy<IPoint3> firstPoint;
        private Lazy<string> firstPointId;
        private Lazy<EntityRepresentation> firstPointRepresentation;
        private Lazy<double> horizontalPlaneHeight;
        private Lazy<int?> inToleranceCount;
        private Lazy<long> measuredObjectsCount;
        private Lazy<long?> outToleranceCount;
        private Lazy<string> referenceFeatureId;
        private Lazy<long> referenceObjectsCount;
        private Lazy<string> referenceType;
        private Lazy<IPoint3> secondPoint;
        private Lazy<string> secondPointId;
        private Lazy<EntityRepresentation> secondPointRepresentation;
        private Lazy<string> targetFeatureId;
        private Lazy<string> targetType;
        private Lazy<IPoint3> thirdPoint;
        private Lazy<string> thirdPointId;
        private Lazy<EntityRepresentation> thirdPointRepresentation;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedComparisonMap"/> class.
        /// </summary>
        /// <param name="comparisonMap">The comparison map that is to be wrapped.</param>
        /// <param name="perspective">The perspective that this comparison map belongs to.</param>
        public ExtendedComparisonMap(IComparisonMap comparisonMap, IPerspective perspective)
            : base(perspective)
        {
            this.comparisonMap = comparisonMap ?? throw new ArgumentNullException(nameof(comparisonMap));

            // A perspective that is not a ProjectPerspective, or one without current settings,
            // falls back to default project settings.
            projectSettings = (perspective as ProjectPerspective)?.ProjectSettings?.Current
                              ?? new ProjectSettings();

            // Here the perspective's query cache is dereferenced with no null check, so this
            // constructor needs a non-null perspective.
            Initialize(perspective.QueryCache);
        }

        /// <summary>
        /// A comparison map read without a perspective (as the reports do): its references come from the query cache,
        /// and the cut/fill convention from the given project settings.
        /// </summary>
        public ExtendedComparisonMap(IComparisonMap comparisonMap, Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider transformationSetProvider, IQueryCache queryCache, IProjectSettings projectSettings)
            : base((OrdinateProvider)null, transformationSetProvider)
        {
            this.comparisonMap = comparisonMap ?? throw new ArgumentNullException(nameof(comparisonMap));
            // A null settings argument falls back to defaults, which gives the same null-free
            // invariant as the other constructor.
            this.projectSettings = projectSettings ?? new ProjectSettings();
            // The given cache serves reference labels and scan-group lookups. The name-uniqueness
            // set still reads Perspective.QueryCache, and IsNameUnique skips that set when the
            // perspective has no cache.
            Initialize(queryCache);
        }

        /// <summary>
        /// Gets the area of the cut.
        /// </summary>
        public double CutArea
        {
            get
            {
                // A CutFillDefinitionKind of 0, or null settings, passes the stored values
                // through. Any other kind swaps cut and fill. For example, with kind 1 this
                // property returns the map's FillArea.
                return (projectSettings?.CutFillDefinitionKind ?? 0) == 0 ? comparisonMap.CutArea : comparisonMap.FillArea;
            }
        }

        /// <summary>
        /// Gets the cut area by tolerance.
        /// </summary>
        public double CutAreaByTolerance
        {
            get
            {
                return (projectSettings?.CutFillDefinitionKind ?? 0) == 0 ? comparisonMap.CutAreaByTolerance : comparisonMap.FillAreaByTolerance;
            }
        }

        /// <summary>
        /// Gets the volume of the cut.
        /// </summary>
        public double CutVolume
        {
            get
            {
                return (projectSettings?.CutFillDefinitionKind ?? 0) == 0 ? comparisonMap.CutVolume : comparisonMap.FillVolume;
            }
        }

        /// <summary>
        /// Gets the cut volume by tolerance.
        /// </summary>
        public double CutVolumeByTolerance
        {
            get
            {
                return (projectSettings?.CutFillDefinitionKind ?? 0) == 0 ? comparisonMap.CutVolumeByTolerance : comparisonMap.FillVolumeByTolerance;
            }
        }

        /// <summary>
        /// Gets the area of the fill.
        /// </summary>
        public double FillArea
        {
            get
            {
                // Each fill property is the mirror of its cut property. Under either kind, CutArea
                // and FillArea together return both stored areas, just with the roles exchanged.
                return (projectSettings?.CutFillDefinitionKind ?? 0) == 0 ? comparisonMap.FillArea : comparisonMap.CutArea;
            }
        }

        /// <summary>
        /// Gets the fill area by tolerance.
        /// </summary>
        public double FillAreaByTolerance
        {
            get
            {
                return (projectSettings?.CutFillDefinitionKind ?? 0) == 0 ? comparisonMap.FillAreaByTolerance : comparisonMap.CutAreaByTolerance;
            }
        }

        /// <summary>
        /// Gets the volume of the fill.
        /// </summary>
        public double FillVolume
        {
            get
            {
                return (projectSettings?.CutFillDefinitionKind ?? 0) == 0 ? comparisonMap.FillVolume : comparisonMap.CutVolume;
            }
        }

        /// <summary>
        /// Gets the fill volume by tolerance.
        /// </summary>
        public double FillVolumeByTolerance
        {
            get
            {
                return (projectSettings?.CutFillDefinitionKind ?? 0) == 0 ? comparisonMap.FillVolumeByTolerance : comparisonMap.CutVolumeByTolerance;
            }
        }

        /// <summary>
        /// Gets the first point.
        /// </summary>
        public IPoint3 FirstPoint => firstPoint.Value;

        /// <summary>
        /// Gets the first point identifier.
        /// </summary>
        public string FirstPointId => firstPointId.Value;

        /// <summary>
        /// Gets the first point representation.
        /// </summary>
        public EntityRepresentation FirstPointRepresentation => firstPointRepresentation.Value;

        /// <summary>
        /// Gets the height of the horizontal plane.
        /// </summary>
        public double HorizontalPlaneHeight => horizontalPlaneHeight.Value;

        /// <summary>
        /// Gets the amount of data points, which lie within the tolerance range.
        /// </summary>
        public int? InToleranceCount => inToleranceCount.Value;

        /// <summary>
        /// Gets a value which describes if the inspection direction is perpendicular or not.
        /// </summary>
        public bool IsInspectionDirectionPerpendicular
            => comparisonMap.DirectionKind() == ComparisonMapDirectionKind.Perpendicualr;

        /// <summary>
        /// Gets the measured objects count.
        /// </summary>
        public long MeasuredObjectsCount => measuredObjectsCount.Value;

        /// <summary>
        /// Gets the number of points which are out of the tolerance range meaning that they are more or less than the tolerance range.
        /// </summary>
        public long? OutToleranceCount => outToleranceCount.Value;

        /// <summary>
        /// Gets the reference feature identifier.
        /// </summary>
        public string ReferenceFeatureId => referenceFeatureId?.Value;

        /// <summary>
        /// Gets the reference objects count.
        /// </summary>
        public long ReferenceObjectsCount => referenceObjectsCount.Value;

        /// <summary>
        /// Gets the reference type.
        /// </summary>
        public string ReferenceType => referenceType?.Value;

        /// <summary>
        /// Gets the second point.
        /// </summary>
        public IPoint3 SecondPoint => secondPoint.Value;

        /// <summary>
        /// Gets the second point identifier.
        /// </summary>
        public string SecondPointId => secondPointId.Value;

        /// <summary>
        /// Gets the second point representation.
        /// </summary>
        public EntityRepresentation SecondPointRepresentation => secondPointRepresentation.Value;

        /// <summary>
        /// Gets the targeted  feature identifier.
        /// </summary>
        public string TargetFeatureId => targetFeatureId?.Value;

        /// <summary>
        /// Gets the target type.
        /// </summary>
        public string TargetType => targetType?.Value;

        /// <summary>
        /// Gets the third point.
        /// </summary>
        public IPoint3 ThirdPoint => thirdPoint.Value;

        /// <summary>
        /// Gets the third point identifier.
        /// </summary>
        public string ThirdPointId => thirdPointId.Value;

        /// <summary>
        /// Gets the third point representation.
        /// </summary>
        public EntityRepresentation ThirdPointRepresentation => thirdPointRepresentation.Value;

        /// <summary>
        /// The get references label.
        /// </summary>
        /// <param name="comparisonMapReferences">
        /// The comparison map references.
        /// </param>
        /// <param name="queryCache">
        /// The query cache.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetReferencesLabel(IReadOnlyCollection<IComparisonMapReference> comparisonMapReferences, IQueryCache queryCache)
        {
            // Only the first reference decides the kind and the base label. A null or empty
            // collection gives an empty string.
            var comparisonMapReference = comparisonMapReferences?.FirstOrDefault();
            if (comparisonMapReference == null)
            {
                return string.Empty;
            }

            var referenceKind = comparisonMapReference.ReferenceKind;
            if (referenceKind == ComparisonMapReferenceKind.Unknown)
            {
                return string.Empty;
            }

            // The label starts as the referenced entity's representation label. When that is
            // missing or empty, the translated name of the reference kind is used instead.
            var label = comparisonMapReference.GetItem<Entity>(queryCache)?.Representation().Label;
            if (string.IsNullOrEmpty(label))
            {
                label = referenceKind.GetTranslation();
            }

            // For an IFC model, a non-empty model name replaces the entity label.
            if (referenceKind == ComparisonMapReferenceKind.IfcModel)
            {
                var ifcModel = comparisonMapReference.GetItem<IfcModel>(queryCache);
                if (!string.IsNullOrEmpty(ifcModel?.Name))
                {
                    label = ifcModel.Name;
                }
            }

            // For a plane, the label is always the translated plane kind, and any entity label
            // found earlier is discarded.
            if (referenceKind == ComparisonMapReferenceKind.Plane)
            {
                label = comparisonMapReference.PlaneKind().GetTranslation();
            }

            // When there is more than one reference, a generic selection text built from the first
            // reference's kind overrides everything above. For example, two scans give the
            // selection format filled with the translated scan kind.
            if (comparisonMapReferences.Count() > 1)
            {
                label = string.Format(Resources.ComparisonMapReference_Selection, referenceKind.GetTranslation());
            }

            return label;
        }

        /// <inheritdoc />
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // The path points at the wrapped map's FeatureId, so the message from ValidateName is
            // attached to the name field.
            var path = new ValidationTargetPath(ObjectPath.Create<ExtendedComparisonMap, IComparisonMap>(x => x.comparisonMap));
            path.AddProperty(nameof(ComparisonMap.FeatureId));

            yield return new ValidationRuleContainer(
                this,
                ValidateName,
                path);
        }

        private void Initialize(IQueryCache queryCache)
        {
            // Holds the feature ids of all other comparison maps in the perspective's cache. This
            // map is left out through IsIdentical so that it does not clash with itself. The
            // comparison ignores case, so "Pit A" and "pit a" count as duplicates.
            existingComparisonMapNames = new Lazy<HashSet<string>>(() => Perspective.QueryCache.ComparisonMaps.Where(x => !comparisonMap.IsIdentical(x)).Select(x => x.FeatureId).ToHashSet(StringComparer.InvariantCultureIgnoreCase));
            // Reference and target labels share one labelling routine but use different
            // collections.
            referenceFeatureId = new Lazy<string>(() => GetReferencesLabel(comparisonMap.References, queryCache));
            targetFeatureId = new Lazy<string>(() => GetReferencesLabel(comparisonMap.Targets, queryCache));
            referenceType = new Lazy<string>(() => comparisonMap.ReferencesKind().GetTranslation());
            targetType = new Lazy<string>(() => comparisonMap.TargetsKind().GetTranslation());
            inToleranceCount = new Lazy<int?>(() => comparisonMap.InTolerance);
            // Subtraction binds tighter than ??. If the shape is a point cloud, the result is
            // PointCount minus InTolerance. Otherwise it is the number of cut/fill values minus
            // InTolerance. For example, 1000 cloud points with 940 in tolerance give 60. Without a
            // cloud, 500 values with 480 in tolerance give 20. A null InTolerance makes the result
            // null.
            outToleranceCount = new Lazy<long?>(() => (comparisonMap.Shape as PointCloud)?.PointCount - comparisonMap.InTolerance ?? comparisonMap.CutFillValues?.Length - comparisonMap.InTolerance);
            horizontalPlaneHeight = new Lazy<double>(() =>
            {
                // Only a horizontal plane reference that actually holds a plane yields a height.
                // Every other case gives NaN.
                if (comparisonMap.ReferencesKind() == ComparisonMapReferenceKind.Plane)
                {
                    var comparisonMapReference = comparisonMap.References.First();

                    if (comparisonMapReference != null &&
                        comparisonMapReference.PlaneKind() == ComparisonMapReferencePlaneKind.Horizontal)
                    {
                        var plane = comparisonMapReference.Plane;
                        if (plane.HasValue)
                        {
                            // The sign of D is flipped when the normal points up. For example, a
                            // normal with Z > 0 and D = -12.5 gives 12.5, and a normal with Z < 0
                            // and D = 12.5 also gives 12.5. A normal with Z = 0 returns D
                            // unchanged.
                            return plane.Value.Normal.Z > 0 ? -plane.Value.D : plane.Value.D;
                        }
                    }
                }

                return double.NaN;
            });
            // This counts reference items, not points.
            referenceObjectsCount = new Lazy<long>(() => comparisonMap.References.Count);
            measuredObjectsCount = new Lazy<long>(() =>
            {
                // For point-cloud targets the count comes from the map's own shape. It is 0 when
                // that shape is not a point cloud.
                if (comparisonMap.TargetsKind() == ComparisonMapReferenceKind.PointCloud)
                {
                    return (comparisonMap.Shape as PointCloud)?.PointCount ?? 0;
                }

                if (comparisonMap.TargetsKind() == ComparisonMapReferenceKind.Scan)
                {
                    // For scan targets, the scan group is looked up by the first target's key. A
                    // group that cannot be found counts as 0.
                    var scanGroup = queryCache.ScanGroups.Find(comparisonMap.Targets.First().EntityKey);
                    if (scanGroup == null)
                    {
                        return 0;
                    }

                    long targetShapesPointsCount = 0;

                    // Null scans and scans whose shape is not a point cloud are skipped. For
                    // example, clouds of 2,000,000 and 3,000,000 points plus one mesh give
                    // 5,000,000.
                    foreach (var scan in scanGroup.Scans)
                    {
                        var targetPointCloudShape = scan?.Shape as PointCloud;

                        if (targetPointCloudShape != null)
                        {
                            targetShapesPointsCount += targetPointCloudShape.PointCount;
                        }
                    }

                    return targetShapesPointsCount;
                }

                // For every other target kind, the count is the number of target items.
                return comparisonMap.Targets.Count;
            });
            // Each point slot reads the first reference. First() throws on an empty reference
            // collection, so a map with no references must not have its points read. A point the
            // reference cannot supply is null.
            firstPoint = new Lazy<IPoint3>(() =>
            {
                if (!comparisonMap.References.First().TryGetFirstPoint(out var result))
                {
                    return default;
                }
                return result;
            });
            secondPoint = new Lazy<IPoint3>(() =>
            {
                if (!comparisonMap.References.First().TryGetSecondPoint(out var result))
                {
                    return default;
                }
                return result;
            });
            thirdPoint = new Lazy<IPoint3>(() =>
            {
                if (comparisonMap.References.First().TryGetThirdPoint(out var resultThirdPoint))
                {
                    return resultThirdPoint;
                }
                return default;
            });
            // The `is not` test is also true for a null point, so a missing point and a
            // non-technical point both show a dash.
            firstPointId = new Lazy<string>(() =>
            {
                if (FirstPoint is not ITechnicalPoint firstTechnicalPoint)
                {
                    return Resources.Dash;
                }

                return firstTechnicalPoint.PointId();
            });
            secondPointId = new Lazy<string>(() =>
            {
                if (SecondPoint is not ITechnicalPoint secondTechnicalPoint)
                {
                    return Resources.Dash;
                }

                return secondTechnicalPoint.PointId();
            });
            thirdPointId = new Lazy<string>(() =>
            {
                if (ThirdPoint is not ITechnicalPoint thirdTechnicalPoint)
                {
                    return Resources.Dash;
                }

                return thirdTechnicalPoint.PointId();
            });
            firstPointRepresentation = new Lazy<EntityRepresentation>(() =>
            {
                // `!= false` covers both a null perspective and a disposed one, and both give the
                // undefined representation. This is the usual result when the map was built
                // without a perspective.
                if (Perspective?.IsDisposed != false)
                {
                    return EntityRepresentation.Undefined;
                }

                // A point that is missing or not technical gets a fixed per-slot label and the
                // image used for points that are not in the nominal role.
                if (!(FirstPoint is ITechnicalPoint))
                {
                    return new EntityRepresentation(Resources.ExtendedComparisonMapReference_FirstPoint, EntityRepresentationProvider.GetImageKeyForPointRole(PointRole.NotInRoleOfNominalPoint));
                }
                // Technical points take their representation from the perspective's representation
                // provider.
                return Perspective.RepresentationProvider.GetPointRepresentation(FirstPoint);
            });
            secondPointRepresentation = new Lazy<EntityRepresentation>(() =>
            {
                if (Perspective?.IsDisposed != false)
                {
                    return EntityRepresentation.Undefined;
                }

                if (!(SecondPoint is ITechnicalPoint))
                {
                    return new EntityRepresentation(Resources.ExtendedComparisonMapReference_SecondPoint, EntityRepresentationProvider.GetImageKeyForPointRole(PointRole.NotInRoleOfNominalPoint));
                }
                return Perspective.RepresentationProvider.GetPointRepresentation(SecondPoint);
            });
            thirdPointRepresentation = new Lazy<EntityRepresentation>(() =>
            {
                if (Perspective?.IsDisposed != false)
                {
                    return EntityRepresentation.Undefined;
                }

                if (!(ThirdPoint is ITechnicalPoint))
                {
                    return new EntityRepresentation(Resources.ExtendedComparisonMapReference_ThirdPoint, EntityRepresentationProvider.GetImageKeyForPointRole(PointRole.NotInRoleOfNominalPoint));
                }
                return Perspective.RepresentationProvider.GetPointRepresentation(ThirdPoint);
            });

            TrySetValidationAggregator(comparisonMap);
        }

        private bool IsNameUnique()
        {
            // The cache and set checks come first, so the lazy name set is built only when a
            // perspective cache exists. Without one, every name counts as unique.
            return Perspective?.QueryCache == null
                   || existingComparisonMapNames == null
                   || !existingComparisonMapNames.Value.Contains(comparisonMap.FeatureId);
        }

        private string ValidateName()
        {
            // A null or empty id fails before the uniqueness lookup. The empty string returned on
            // success is how this rule reports that the name is valid.
            if (string.IsNullOrEmpty(comparisonMap.FeatureId) || !IsNameUnique())
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return string.Empty;
        }
    }
}
