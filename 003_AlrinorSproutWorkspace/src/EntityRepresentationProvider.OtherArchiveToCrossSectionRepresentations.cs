/*
 * Builds display representations, made of a label plus either an image key or a localized type
 * name, for archive audit log entries, average points, blocks, codes, comparison map references,
 * contours, control points and cross-section items. Each Get...Representation method wraps its
 * result in an EntityRepresentationCacheItem, taking the text from a matching label helper or
 * straight from the entity. Missing or empty names fall back to the Unknown resource label. The
 * average point path also collects entity dependencies for the cache item. Contour labels depend
 * on query cache lookups and on the project's unit settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Workspace
{
	public sealed partial class EntityRepresentationProvider
	{


		/// <summary>
		/// Reads the "ArchiveFilePath" entry from the entry's property dictionary and shows its
		/// string form. A null dictionary or a missing key gives the Unknown label.
		/// </summary>
		private string GetArchiveAuditLogEntryLabel(IArchiveAuditLogEntry archiveAuditLogEntry)
		{
			object obj;
			if (((IAuditLogEntry)archiveAuditLogEntry).Properties != null && ((IDictionary<string, object>)((IAuditLogEntry)archiveAuditLogEntry).Properties).TryGetValue("ArchiveFilePath", out obj))
			{
				return obj.ToString();
			}
			return Resources.EntityLabel_Unknown;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetArchiveAuditLogEntryRepresentation(IArchiveAuditLogEntry archiveAuditLogEntry)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(this.GetArchiveAuditLogEntryLabel(archiveAuditLogEntry))
			};
		}

		/// <summary>
		/// entityDependencies starts null and is passed by ref, so both the label helper and
		/// AddDependency can add to the same set before it is stored on the cache item.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetAveragePointRepresentation(IAveragePoint averagePoint)
		{
			StringIdSet entityDependencies = null;
			EntityRepresentationProvider.EntityRepresentationCacheItem result;
			// A direct cast yields null only when averagePoint itself is null, and that case alone
			// selects the Unknown branch below.
			ITechnicalPoint technicalPoint = (ITechnicalPoint)averagePoint;
			if (technicalPoint != null)
			{
				result = new EntityRepresentationProvider.EntityRepresentationCacheItem
				{
					EntityRepresentation = new EntityRepresentation(this.GetAbstractPointLabel(technicalPoint, ref entityDependencies), this.GetImageKeyForTechnicalPoint(technicalPoint))
				};
				// Adds the technical point itself, after the label helper's own dependencies, so
				// the cached representation is linked to the point it was built from.
				this.AddDependency(ref entityDependencies, technicalPoint);
				result.EntityDependencies = entityDependencies;
			}
			else
			{
				result = new EntityRepresentationProvider.EntityRepresentationCacheItem
				{
					EntityRepresentation = new EntityRepresentation(Resources.EntityLabel_Unknown)
				};
			}
			return result;
		}

		/// <summary>
		/// The label is the translated projected block kind, and the block's description goes in
		/// the second slot.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetBlockReferenceRepresentation(IBlockReference blockReference)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(EnumTranslationProvider.GetTranslation<ProjectedBlockKind>(blockReference.ProjectedBlockKind), blockReference.Description)
			};
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetBlockRepresentation(IBlock block)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(block.Name, Strings.EntityType_Block)
			};
		}

		private string GetCodeAttributeLabel(ICodeAttribute codeAttribute)
		{
			return this.RecurseCodeAttributeLabel(codeAttribute);
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetCodeAttributeRepresentation(ICodeAttribute codeAttribute)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(this.GetCodeAttributeLabel(codeAttribute), this.GetImageKeyForCodeAttribute(codeAttribute))
			};
		}

		private string GetCodeGroupLabel(ICodeGroup codeGroup)
		{
			return this.RecurseCodeGroupLabel(codeGroup);
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetCodeGroupRepresentation(ICodeGroup codeGroup)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(this.GetCodeGroupLabel(codeGroup), Strings.EntityType_CodeGroup)
			};
		}

		private string GetCodeLabel(ICode code)
		{
			return code.Name;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetCodeRepresentation(ICode code)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(this.GetCodeLabel(code), Strings.EntityType_Code)
			};
		}

		/// <summary>
		/// A known reference kind returns its own translation. Only for Unknown is a plane checked:
		/// if one is set, the plane kind translation replaces it, otherwise the translation of
		/// Unknown is returned.
		/// </summary>
		private string GetComparisonMapReferenceLabel(IComparisonMapReference comparisonMapReference)
		{
			string result = EnumTranslationProvider.GetTranslation<ComparisonMapReferenceKind>(comparisonMapReference.ReferenceKind);
			if (comparisonMapReference.ReferenceKind != ComparisonMapReferenceKind.Unknown)
			{
				return result;
			}
			Plane3? plane = comparisonMapReference.Plane;
			if (plane != null)
			{
				result = EnumTranslationProvider.GetTranslation<ComparisonMapReferencePlaneKind>(comparisonMapReference.PlaneKind);
			}
			return result;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetComparisonMapReferenceRepresentation(IComparisonMapReference comparisonMapReference)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(this.GetComparisonMapReferenceLabel(comparisonMapReference), this.GetImageKeyForComparisonMapReference(comparisonMapReference))
			};
		}

		/// <summary>
		/// Resolves the contour's owner through the query cache in a fixed order: surface, then
		/// cut/fill map, then comparison map. A contour found in none of them gets the generic
		/// kind-and-level label.
		/// </summary>
		private string GetContourLabel(IContour contour)
		{
			Surface surface;
			if (this.queryCache.ContourToSurface.TryGetValue(contour, out surface))
			{
				// A surface that is a FeatureEntity gives "<FeatureId> <surface type name>". Any
				// other surface falls back to the shared contours label.
				FeatureEntity featureEntity = surface as FeatureEntity;
				if (featureEntity != null)
				{
					return string.Format("{0} {1}", featureEntity.FeatureId, Strings.EntityType_Surface);
				}
				return Resources.ContoursLabel;
			}
			else
			{
				CutFillMap cutFillMap;
				if (this.queryCache.ContourToCutFillMap.TryGetValue(contour, out cutFillMap))
				{
					// Levels that match the map's maximum cut or fill tolerance within
					// MathPrecision get fixed labels. These checks come before the numeric
					// formatting, so a boundary contour never shows its level.
					if (MathPrecision.AlmostEqual(contour.Level, cutFillMap.MaxCutTolerance))
					{
						return Resources.ContourMaximumCutLabel;
					}
					if (MathPrecision.AlmostEqual(contour.Level, cutFillMap.MaxFillTolerance))
					{
						return Resources.ContourMaximumFillLabel;
					}
					// Unit and precision come from the current project settings. Without a
					// ProjectPerspective or settings they default to meters and 2 decimals.
					IUnitSettings unitSettings = (perspective as ProjectPerspective) != null ? ((ProjectPerspective)perspective).ProjectSettings.Current : null;
					LinearUnit unit = unitSettings != null ? unitSettings.DistanceUnit : LinearUnit.Meter;
					IUnitSettings unitSettings2 = (perspective as ProjectPerspective) != null ? ((ProjectPerspective)perspective).ProjectSettings.Current : null;
					int num = unitSettings2 != null ? unitSettings2.DistanceUnitPrecision : 2;
					// For example, kind translation "K", level 1.5 and precision 2 give "K 1.50",
					// with the unit abbreviation appended directly and no space.
					return string.Concat(new string[]
					{
						EnumTranslationProvider.GetTranslation<ContourKind>(contour.ContourKind),
						" ",
						contour.Level.ToString("F" + num.ToString()),
						LinearUnitConverter.GetLinearUnitAbbreviation(unit)
					});
				}
				else
				{
					ComparisonMap comparisonMap;
					// Comparison map contours at the min or max tolerance get the limit labels.
					// Other levels get the shared comparison map label rather than a numeric one.
					if (this.queryCache.ContourToComparisonMap.TryGetValue(contour, out comparisonMap))
					{
						if (MathPrecision.AlmostEqual(contour.Level, comparisonMap.MinTolerance))
						{
							return Strings.EntityType_ComparisonLimitMin;
						}
						if (MathPrecision.AlmostEqual(contour.Level, comparisonMap.MaxTolerance))
						{
							return Strings.EntityType_ComparisonLimitMax;
						}
						return Resources.ContourComparisonMapLabel;
					}
					else
					{
						// Uses the same unit fallback and "F<precision>" formatting as the
						// cut/fill branch, for contours not linked to any cached owner.
						IUnitSettings unitSettings3 = (perspective as ProjectPerspective) != null ? ((ProjectPerspective)perspective).ProjectSettings.Current : null;
						LinearUnit unit2 = unitSettings3 != null ? unitSettings3.DistanceUnit : LinearUnit.Meter;
						IUnitSettings unitSettings4 = (perspective as ProjectPerspective) != null ? ((ProjectPerspective)perspective).ProjectSettings.Current : null;
						int num2 = unitSettings4 != null ? unitSettings4.DistanceUnitPrecision : 2;
						return EnumTranslationProvider.GetTranslation<ContourKind>(contour.ContourKind) + " " + contour.Level.ToString("F" + num2.ToString()) + LinearUnitConverter.GetLinearUnitAbbreviation(unit2);
					}
				}
			}
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetContourRepresentation(IContour contour)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(this.GetContourLabel(contour), this.GetImageKeyForContour(contour))
			};
		}

		/// <summary>
		/// The label is the technical point's Id, and the second slot holds the translated point
		/// role.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetControlPointRepresentation(IControlPoint controlPoint)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(controlPoint.TechnicalPoint.Id, ControlPointRoleKindToLabelConverter.GetTranslation(controlPoint.PointRole))
			};
		}

		/// <summary>
		/// Uses the road element's name only when the element exists and the name is non-empty,
		/// otherwise the Unknown label.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetCrossSectionComponentRepresentation(ICrossSectionComponent crossSectionComponent)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation((crossSectionComponent.RoadElement != null && !string.IsNullOrEmpty(crossSectionComponent.RoadElement.Name)) ? crossSectionComponent.RoadElement.Name : Resources.EntityLabel_Unknown, Strings.EntityType_CrossSectionComponent)
			};
		}

		/// <summary>
		/// Templates share the cross-section component type name, so they display the same way as
		/// the components built from them.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetCrossSectionComponentTemplateRepresentation(ICrossSectionComponentTemplate crossSectionComponentTemplate)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation((!string.IsNullOrEmpty(crossSectionComponentTemplate.Name)) ? crossSectionComponentTemplate.Name : Resources.EntityLabel_Unknown, Strings.EntityType_CrossSectionComponent)
			};
		}

		/// <summary>
		/// An empty or null description falls back to the Unknown label under the points type name.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetCrossSectionConstructionPointRepresentation(ICrossSectionConstructionPoint crossSectionConstructionPoint)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(string.IsNullOrEmpty(crossSectionConstructionPoint.Description) ? Resources.EntityLabel_Unknown : crossSectionConstructionPoint.Description, Strings.EntityType_Points)
			};
		}

		/// <summary>
		/// An empty or null point name falls back to the Unknown label, and the same points type
		/// name is used as for construction points.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetCrossSectionPointRepresentation(ICrossSectionPoint crossSectionPoint)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(string.IsNullOrEmpty(crossSectionPoint.PointName) ? Resources.EntityLabel_Unknown : crossSectionPoint.PointName, Strings.EntityType_Points)
			};
		}
	}
}
