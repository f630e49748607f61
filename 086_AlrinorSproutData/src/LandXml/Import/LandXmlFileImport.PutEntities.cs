using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Collections;

using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXmlFileImport : LandXmlFile
    {
        #region Instance Methods
        
        protected void PutImages(ICatalogOperationUnit unit, ITransformationSetProvider transformationSetProvider)
        {
            // A concurrent copy is taken because the lookup runs from several threads in the
            // parallel loop below.
            var imageFileNames = new ConcurrentDictionary<string, string>(ImageFileNames);
            
            Parallel.ForEach(Images.Values, image =>
            {
                // An image with no entry in the name map is passed with false and a null name.
                var exportingImageFile = imageFileNames.TryGetValue(image.FileName, out var temp);
                
#if OTHER_DOMAIN_VERSION
                ImportImageUtils.ImportImage(unit, DataSource, transformationSetProvider, image, exportingImageFile, temp);
#endif
            });
            
            // The count check guards the division below against zero; images whose LandXML data is
            // not an array add nothing to the total but still count in the average.
            if (Logger.IsDebugEnabled && Images.Count > 0)
            {
                long totalImageFileSizes = 0;
                
                foreach (var image in Images.Values)
                {
#if OTHER_DOMAIN_VERSION
                    if (image.GetLandXmlData() is Array landXmlDataArray)
                    {
                        totalImageFileSizes += landXmlDataArray.Length;
                    }
#endif
                }
                
                Logger.Info("Averagage size for {0} LandXML images: {1}", Images.Count, totalImageFileSizes / Images.Count);
            }
            
            foreach (var panorama in Panoramas.Values)
            {
                Put(unit, DataSource, panorama);
            }
            
            // Temporary files are removed only after images and panoramas have been stored.
            RemoveTemporaryCreatedFiles();
        }
        
        protected void PutInfrastructures(ICatalogOperationUnit unit)
        {
            foreach (var facilityPart in FacilityParts)
            {
                Put(unit, DataSource, facilityPart);
                
                if (facilityPart is IRoad road)
                {
                    // A road with neither elements nor cross sections is still stored above; only
                    // the flagging step is skipped.
                    if (road.RoadElements.Count == 0 &&
                        road.CrossSections.Count == 0)
                    {
                        continue;
                    }
                    
#if OTHER_DOMAIN_VERSION
                    var roadElements = road.RoadElements.Where(roadElement => roadElement.Operation != Operation.Delete);
#endif
                    
#if OTHER_DOMAIN_VERSION
                    foreach (var roadElement in roadElements)
                    {
                        if (null == roadElement)
                        {
                            continue;
                        }
                        
                        // Stationing is only flagged for roads with exactly one alignment; roads
                        // with none or several skip every element.
                        if (road.Alignments.Count != 1)
                        {
                            continue;
                        }
                        
                        // Only elements whose ordered top-surface string lines can be resolved
                        // take part; when the call fails, no component of this element is flagged.
                        if (InfrastructureBuilder.TryGetOrderedTopSurfaceStringLines(road, roadElement, true, out var roadElementComponents))
                        {
#if OTHER_DOMAIN_VERSION
                            var recordedRoadElementComponents = roadElementComponents.Where(roadElementComponent => roadElementComponent.Operation != Operation.Delete).Select(roadElementComponent => roadElementComponent.ToFeature());
#endif
                            // Membership is by reference identity, so a component counts as
                            // recorded only when ToFeature yields the same feature instance for it
                            // in both places, not an equal copy.
                            var recordedRoadElementComponentSet = new IdentitySet<IFeature>(recordedRoadElementComponents);
                            
                            // The loop runs over all of the element's components, so any component
                            // outside the filtered recorded set keeps its existing flags
                            // unchanged.
                            foreach (var roadElementComponent in roadElement.Components)
                            {
                                if (!recordedRoadElementComponentSet.Contains(roadElementComponent.ToFeature()))
                                {
                                    continue;
                                }
                                
                                // The flag is OR-ed in, so bits already set are kept and a
                                // repeated import sets it again without side effects.
                                roadElementComponent.Flags = roadElementComponent.Flags | RoadElementComponentFlags.StationingChanged;
                            }
                        }
                    }
#endif
                }
            }
            
            // After all parts are stored, every component in a non-empty template usage list has
            // IsPlanned cleared.
            foreach (var crossSectionComponentsPerTemplate in CrossSectionComponentTemplateUsages.Values.Where(crossSectionComponents => crossSectionComponents.Count != 0))
            {
#if OTHER_DOMAIN_VERSION
                crossSectionComponentsPerTemplate.ForEach(crossSectionComponent => crossSectionComponent.IsPlanned = false);
#endif
            }
        }
        
        protected void PutLevelLineApplications(ICatalogOperationUnit unit)
        {
            if (null == LevelLineApplications)
            {
                return;
            }
            
            foreach (var levelLineApplication in LevelLineApplications.Values)
            {
                Put(unit, DataSource, levelLineApplication);
            }
        }
        
        protected void PutLines(ICatalogOperationUnit unit)
        {
            if (null == Lines)
            {
                return;
            }
            foreach (var line in Lines.Values)
            {
                Put(unit, DataSource, line);
            }
        }

        protected void PutModifiedExistingEntities(ICatalogOperationUnit unit)
        {
            // A null unit is skipped here, whereas the other Put methods pass it on unchecked.
            if(null== unit)
            {
                return;
            }
            foreach(var entity in ModifiedExistingEntities)
            {
                // Existing entities are put with true, unlike the other records, which go through
                // the shared Put with DataSource.
                unit.Put(entity, true);
            }
        }
        
        protected void PutPoints(ICatalogOperationUnit unit)
        {
            // Points marked for deletion are not stored.
            foreach (var technicalPoint in TechnicalPoints.Values
#if OTHER_DOMAIN_VERSION // TechnicalPoint.Operation
                .Where(technicalPoint => technicalPoint.Operation != Operation.Delete)
#endif
                )
            {
                Put(unit, DataSource, technicalPoint);
            }
        }

        protected void PutScans(ICatalogOperationUnit unit)
        {
#if OTHER_DOMAIN_VERSION
            var scanUtils = IoC.Container.GetExport<IScanUtils>().Value;
#endif

            // Entries are keyed by scan reference identity, and TryRemove hands each scan's data
            // out once; a scan with no entry is imported with null data.
            var scansFileNames = new ConcurrentDictionary<Scan, string>(ScansFileNames, IdentityComparer.Instance);

            // Scans are imported in parallel, so ImportScan is called concurrently on the same
            // unit and the shared scanUtils instance.
#if OTHER_DOMAIN_VERSION
            Parallel.ForEach(Scans,
                scan => ImportScanUtils.ImportScan(unit, DataSource, ref scanUtils, scan, out var temp, scansFileNames.TryRemove(scan, out var scanData) ? scanData : null));
#endif
        }

        protected void PutStakeoutApplications(ICatalogOperationUnit unit)
        {
            if (StakeoutApplications.Count == 0)
            {
                return;
            }

            foreach (var stakeoutApplication in StakeoutApplications.Values)
            {
                Put(unit, DataSource, stakeoutApplication);
            }
        }
        
        #endregion
    }
}
