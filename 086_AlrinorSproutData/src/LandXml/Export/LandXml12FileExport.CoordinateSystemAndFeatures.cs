using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Parser;
using Alrinor.Sprout.Dom.Coding;
using System.IO;
using Alrinor.Sprout.Dom.Persistence;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal partial class LandXml12FileExport: LandXmlFileExport
    {
        private void SetCode(PointType point, ITechnicalPoint technicalPoint)
        {
#if OTHER_DOMAIN_VERSION
            this.codeNameBuilder.ActiveCodeKind = GetActiveCodeKind(this.Options);
#endif

#if OTHER_DOMAIN_VERSION
            if (!String.IsNullOrEmpty(this.Options.CodeTemplate))
                point.code = this.codeNameBuilder.Parse(this.Options.CodeTemplate, new CodeEntityWrapper(technicalPoint, this.CodeLookupTable));
#endif
#if OTHER_DOMAIN_VERSION
            if (!String.IsNullOrEmpty(this.Options.DescriptionTemplate))
                point.desc = this.codeNameBuilder.Parse(this.Options.DescriptionTemplate, new CodeEntityWrapper(technicalPoint, this.CodeLookupTable));
#endif
        }

        /// <summary>
        /// Copies a model file into the export folder and returns only its file name, which is what
        /// the exported feature references. Returns null when the source name is empty, the file
        /// does not exist or no destination is given, so callers can skip the path attribute.
        /// </summary>
        protected static string CreateFieldFile(string fullFieldFileName, string destinationDirectory)
        {
            if (String.IsNullOrEmpty(fullFieldFileName) || !File.Exists(fullFieldFileName) || String.IsNullOrEmpty(destinationDirectory))
                return null;
            string relativeFieldFilePath = System.IO.Path.GetFileName(fullFieldFileName);
            if (string.IsNullOrEmpty(relativeFieldFilePath)) return null;
            string destinationFieldFilePath= System.IO.Path.Combine(destinationDirectory, relativeFieldFilePath);
            if (!Directory.Exists(destinationDirectory))
            {
                Directory.CreateDirectory(destinationDirectory);
            }
            // An existing file of the same name in the destination is kept, not overwritten, so
            // several features naming the same model share one copy.
            if (!File.Exists(destinationFieldFilePath))
            {
                File.Copy(fullFieldFileName, destinationFieldFilePath);
            }
            return relativeFieldFilePath;
        }

        /// <summary>
        /// Stores the project's default transformation set in TransformationSet as a side effect;
        /// AddFeatures reads that field, so this must run first. Returns null when no set is marked
        /// default.
        /// </summary>
        protected CoordinateSystem CreateCoordinateSystem(ICatalogOperationUnit workUnit)
        {
            CoordinateSystem CoordinateSystem = null;

            ICollection<TransformationSet> transformationSets = workUnit.Get<TransformationSet>();
            // FirstOrDefault picks the first default set if more than one is flagged.
#if OTHER_DOMAIN_VERSION
            TransformationSet = transformationSets.FirstOrDefault(m => m.IsDefault);
#endif
            if (TransformationSet != null)
            {
                CoordinateSystem = new CoordinateSystem();

                if (!string.IsNullOrEmpty(TransformationSet.Name))
                    CoordinateSystem.name = TransformationSet.Name;
                CoordinateSystem.desc = TransformationSet.TransformationSetKind.ToString();
                if (TransformationSet.Ellipsoid != null)
                    CoordinateSystem.ellipsoidName = TransformationSet.Ellipsoid.Name;
            }

            return CoordinateSystem;
        }

        /// <summary>
        /// Fills the coordinate system's features in a fixed order: ellipsoid, then projection or
        /// transformation, then geoid, then local grid model. Does nothing when either the
        /// coordinate system or the stored transformation set is null.
        /// </summary>
        private void AddFeatures(CoordinateSystem landXmlCoordinateSystem, ICatalogOperationUnit workUnit)
        {
            if (landXmlCoordinateSystem != null)
            {
                if (TransformationSet != null)
                {
                    List<Feature> features = new List<Feature>();

                    TransformationSetKind kind = TransformationSet.TransformationSetKind;
                    // Ellipsoid-based kinds take their ellipsoid and transformations from the
                    // projected transformation; every other kind uses the set's own ellipsoid,
                    // projection and datum transformation.
                    if (kind == TransformationSetKind.Ellipsoid || kind == TransformationSetKind.EllipsoidToStatic)
                    {
                        if (TransformationSet.ProjectedTransformation != null)
                        {
                            ITwostep ts = TransformationSet.ProjectedTransformation as ITwostep;
                            if(ts != null)
                            { 
                                //ellipsoid
#if OTHER_DOMAIN_VERSION
                                if (ts.Source3DTransformation != null)
                                {
                                    features.Add(this.CreateFeature(ts.Source3DTransformation.Source.Ellipsoid));
                                }
#endif

#if OTHER_DOMAIN_VERSION
                                if (ts.ThreeDimensionTransformation != null)
                                {
                                    // Only the algorithm and parameters of the 3D transformation
                                    // are carried into a new Transformation for the feature.
                                    Transformation transformation = new Transformation();
                                    transformation.Algorithm = ts.ThreeDimensionTransformation.Algorithm;
                                    transformation.Param = ts.ThreeDimensionTransformation.Param;
                                    features.Add(this.CreateFeature(transformation));
                                }
#endif
                            }

                            // A one-step transformation carries no source ellipsoid, so the WGS84
                            // ellipsoid is written in its place.
                            if (TransformationSet.ProjectedTransformation is IOnestep)
                            {
                                features.Add(this.CreateFeature(Ellipsoid.WGS84EllipsoidDeprecated));
                            }

#if OTHER_DOMAIN_VERSION
                            features.Add(this.CreateFeature((ITransformation)TransformationSet.ProjectedTransformation));
#endif
                        }
                    }
                    else
                    {
                        //ellipsoid
                        if (TransformationSet.Ellipsoid != null)
                        {
                            features.Add(this.CreateFeature(TransformationSet.Ellipsoid));
                        }

                        //projection
                        if (TransformationSet.Projection != null && !string.IsNullOrEmpty(TransformationSet.Projection.Name))
                            features.Add(this.CreateFeature(TransformationSet.Projection));

#if OTHER_DOMAIN_VERSION
                        if (TransformationSet.DatumTransformation != null)
                            features.Add(this.CreateFeature(TransformationSet.DatumTransformation));
#endif
                    }

                    //geoid
                    if (TransformationSet.GeoidModel != null)
                    {
                        features.Add(this.CreateFeature(TransformationSet.GeoidModel, workUnit));
                    }

                    if (TransformationSet.CscsModel != null)
                    {
                        features.Add(this.CreateFeature(TransformationSet.CscsModel, workUnit));
                    }

                    //coordinate system
                    landXmlCoordinateSystem.Feature = features.ToArray();
                }
            }
        }
        /// <summary>
        /// Writes the ellipsoid as a feature with its name, semi-major axis and inverse flattening.
        /// Numbers are formatted with the installed UI culture, so the decimal separator follows
        /// the machine's settings.
        /// </summary>
        private Feature CreateFeature(IEllipsoid ellipsoid)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            attributes.TryAdd("algorithm", ellipsoid.Name);
#if OTHER_DOMAIN_VERSION
            attributes.TryAdd("semiMajorAxis", ellipsoid.SemiMajorAxis.ConvertFrom(LinearUnit).ToString(CultureInfo.InstalledUICulture));
#endif
            // The inverse flattening is taken as 1 divided by the flattening ratio, e.g. 1 /
            // 0.0033528 ≈ 298.26. A zero ratio yields infinity rather than an exception.
#if OTHER_DOMAIN_VERSION
            attributes.TryAdd("InversefFlattening", (1.0 / ellipsoid.FlatteningRatio).ToString(CultureInfo.InstalledUICulture));
#endif

            // Always true here, because the attributes have just been added unconditionally.
            if (attributes.Count > 0)
            {
#if OTHER_DOMAIN_VERSION
                return attributes.ToFeature(FeatureClass.EllipsoidParameter);
#endif
            }

            return null;
        }
        /// <summary>
        /// Returns null when the projection has neither a name nor parameters, so callers may add a
        /// null feature.
        /// </summary>
        private Feature CreateFeature(IProjection projection)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            //name
            if (!string.IsNullOrEmpty(projection.Name))
                attributes.TryAdd("algorithm", projection.Name);

            //parameter
            if (projection.ProjectionParam != null)
            {
                // TryMerge keeps the already added algorithm entry when a parameter uses the same
                // key.
#if OTHER_DOMAIN_VERSION
                attributes.TryMerge(CreateFeatureDictionary(projection.ProjectionParam));
#endif
            }
            if (attributes.Count > 0)
            {
#if OTHER_DOMAIN_VERSION
                return attributes.ToFeature(FeatureClass.Projection);
#endif
            }

            return null;
        }
        /// <summary>
        /// Geoid feature; the path attribute is written only when the model has a name and its file
        /// could be copied into the export folder Path.
        /// </summary>
        private Feature CreateFeature(IGeoidModel geoidModel, ICatalogOperationUnit workUnit)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
#if OTHER_DOMAIN_VERSION
            attributes.TryAdd("algorithm", geoidModel.Kind());
#endif
#if OTHER_DOMAIN_VERSION
            attributes.TryAdd("datum", geoidModel.GeodeticDatum.Name());
#endif
#if OTHER_DOMAIN_VERSION
            attributes.TryAdd("isDefault", Alrinor.Sprout.Data.LandXml.Conversion.ToString(geoidModel.IsDefault));
#endif

            if (!String.IsNullOrEmpty(geoidModel.Name))
            {
                string path = CreateFieldFile(GeoidModelManager.GetFullGeoidModelFileName(workUnit, geoidModel), Path);
                if (!string.IsNullOrEmpty(path))
                {
                    attributes.TryAdd("path", path);
                }
            }

            if (attributes.Count > 0)
            {
#if OTHER_DOMAIN_VERSION
                return attributes.ToFeature(FeatureClass.GeoidModel);
#endif
            }

            return null;
        }
        /// <summary>
        /// Local grid (Cscs) feature, built the same way as the geoid feature: kind, transformation
        /// method and, when available, the name of the copied model file.
        /// </summary>
        private Feature CreateFeature(ICscsModel cscsModel, ICatalogOperationUnit workUnit)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();

#if OTHER_DOMAIN_VERSION
            attributes.TryAdd("algorithm", cscsModel.Kind());
#endif
#if OTHER_DOMAIN_VERSION
            attributes.TryAdd("approach", Alrinor.Sprout.Data.LandXml.Conversion.ToString(cscsModel.TransformationMethod));
#endif
            if (!string.IsNullOrEmpty(cscsModel.Name))
            {
                string path = CreateFieldFile(CscsModelManager.GetFullCscsModelFileName(workUnit, cscsModel), Path);
                if (!string.IsNullOrEmpty(path))
                {
                    attributes.TryAdd("path", path);
                }
            }

            if (attributes.Count > 0)
            {
#if OTHER_DOMAIN_VERSION
                return attributes.ToFeature(FeatureClass.CscsModel);
#endif
            }

            return null;
        }
    }
}
