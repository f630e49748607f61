using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Imaging;

using Alrinor.Sprout.Extensions;

using NLog;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Defines commonly used extension methods related to persistence concerns.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Determines the JPEG codec.
        /// </summary>
        private static readonly ImageCodecInfo codec;

        /// <summary>
        /// Determines the encoder parameters.
        /// </summary>
        private static readonly EncoderParameters encoderParameters;

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes the <see cref="Extensions"/> class.
        /// </summary>
        static Extensions()
        {
            // arrive at the JPEG image encoder available on the system
            codec = GetEncoder(ImageFormat.Jpeg);

            // determine the encoding parameters for writing to itmPROCAM.jpg
            encoderParameters = new EncoderParameters(1);
            // The quality is 60 on a 0–100 scale. This single parameter set is shared by every
            // ImportImage re-encode, so changing it changes every imported image.
            encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 60L);
        }

        #region ICscsModel

        /// <summary>
        /// Copies the specified CSCS model between persistence contexts by reference.
        /// </summary>
        /// <param name="cscsModel">The CSCS model to copy.</param>
        /// <param name="src">The source persistence context.</param>
        /// <param name="dst">The destination persistence context.</param>
        /// <param name="overwrite">A value indicating whether to overwrite an already-existing CSCS model.</param>
        public static void CopyCscsModel(this ICscsModel cscsModel, IPersistenceCatalog src, ICatalogOperationUnit dst, bool overwrite)
        {
            // The read unit on the source catalog is owned and disposed here. The destination unit
            // belongs to the caller and stays open.
            using (ICatalogOperationUnit srcUnit = src.CreateOperationUnit(CatalogOperation.Read, null))
            {
                CopyCscsModel(cscsModel, srcUnit, dst, overwrite);
            }
        }

        /// <summary>
        /// Copies the specified CSCS model between persistence contexts by reference.
        /// </summary>
        /// <param name="cscsModel">The CSCS model to copy.</param>
        /// <param name="src">The source persistence context.</param>
        /// <param name="dst">The destination persistence context.</param>
        /// <param name="overwrite">A value indicating whether to overwrite an already-existing CSCS model.</param>
        public static void CopyCscsModel(this ICscsModel cscsModel, ICatalogOperationUnit src, ICatalogOperationUnit dst, bool overwrite)
        {
            // is the source file present? approximately? hah
            if (!cscsModel.IsNotEmptyOrNullReference())
            {
                // nope
                if (log.IsInfoEnabled)
                {
                    log.Info("CSCS model catalog data is unavailable; local filename and whether data is available or requires download are unknown");
                }
            }
            else
            {
                // TryGetCscsModel returns false with null data when there is no blob, the path is
                // blank, the file is missing, or anything throws. The blob load below only picks
                // which message is logged.
                if (!cscsModel.TryGetCscsModel(src, out byte[] cscsModelData))
                {
                    Blob loadedBlob = cscsModel.LoadCscsModelBlob(src);
                    if(null == loadedBlob)
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info("CSCS model data is unavailable; local file is undetermined and cannot be copied");
                        }
                    }
                    else
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info("CSCS model catalog data is available but CSCS model data is not loaded - in other words, we have a filename but not the file contents");
                        }
                    }
                }

                // The data is non-null only when TryGetCscsModel succeeded.
                if (null != cscsModelData)
                {
                    if (log.IsInfoEnabled)
                    {
                        log.Info("CSCS model data present");
                    }
                }

                // ok we definitely have the data so let's store it
                if (null != cscsModelData)
                {
                    // With overwrite off, an existing model in the destination is left untouched
                    // and nothing is written.
                    if (cscsModel.ExistsInCatalog(dst))
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info($"CSCS model already exists");
                        }

                        if (overwrite)
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info($"CSCS model overwrite is enabled");
                            }

                            // StoreCscsModel writes nothing if the data array is empty.
                            cscsModel.StoreCscsModel(dst, cscsModelData);

                            if (log.IsInfoEnabled)
                            {
                                log.Info($"CSCS model overwrite succeeded");
                            }
                        }
                        else
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info($"CSCS model overwrite is disabled");
                            }
                        }
                    }
                    else
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info($"CSCS model is new");
                        }

                        cscsModel.StoreCscsModel(dst, cscsModelData);

                        if (log.IsInfoEnabled)
                        {
                            log.Info($"CSCS model copy succeeded");
                        }
                    }
                }
            }
        }

        #endregion ICscsModel

        #region IGeoidModel

        /// <summary>
        /// Copies the specified geoid model between persistence contexts by reference.
        /// </summary>
        /// <param name="geoidModel">The geoid model to copy.</param>
        /// <param name="src">The source persistence context.</param>
        /// <param name="dst">The destination persistence context.</param>
        /// <param name="overwrite">A value indicating whether to overwrite an already-existing geoid model.</param>
        public static void CopyGeoidModel(this IGeoidModel geoidModel, IPersistenceCatalog src, ICatalogOperationUnit dst, bool overwrite)
        {
            // The source read unit is disposed here; the destination unit remains the caller's.
            using (ICatalogOperationUnit srcUnit = src.CreateOperationUnit(CatalogOperation.Read, null))
            {
                CopyGeoidModel(geoidModel, srcUnit, dst, overwrite);
            }
        }

        /// <summary>
        /// Copies the specified geoid model between persistence contexts by reference.
        /// </summary>
        /// <param name="geoidModel">The geoid model to copy.</param>
        /// <param name="src">The source persistence context.</param>
        /// <param name="dst">The destination persistence context.</param>
        /// <param name="overwrite">A value indicating whether to overwrite an already-existing geoid model.</param>
        public static void CopyGeoidModel(this IGeoidModel geoidModel, ICatalogOperationUnit src, ICatalogOperationUnit dst, bool overwrite)
        {
            // is the source file present? approximately? hah
            if (!geoidModel.IsNotEmptyOrNullReference())
            {
                // nope
                if (log.IsInfoEnabled)
                {
                    log.Info("CSCS model catalog data is unavailable; local filename and whether data is available or requires download are unknown");
                }
            }
            else
            {
                // A false result leaves the data null, so the store step below is skipped.
                if (!geoidModel.TryGetGeoidModel(src, out byte[] geoidModelData))
                {
                    Blob loadedBlob = geoidModel.LoadGeoidModelBlob(src);
                    if (null == loadedBlob)
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info("CSCS model data is unavailable; local file is undetermined and cannot be copied");
                        }
                    }
                    else
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info("CSCS model catalog data is available but CSCS model data is not loaded - in other words, we have a filename but not the file contents");
                        }
                    }
                }

                if (null != geoidModelData)
                {
                    if (log.IsInfoEnabled)
                    {
                        log.Info("CSCS model data present");
                    }
                }

                // ok we definitely have the data so let's store it!!!
                if (null != geoidModelData)
                {
                    if (geoidModel.ExistsInCatalog(dst))
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info($"CSCS model already exists");
                        }

                        if (overwrite)
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info($"CSCS model overwrite is enabled");
                            }

                            geoidModel.StoreGeoidModel(dst, geoidModelData);

                            if (log.IsInfoEnabled)
                            {
                                log.Info($"CSCS model overwrite succeeded");
                            }
                        }
                        else
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info($"CSCS model overwrite is disabled");
                            }
                        }
                    }
                    else
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info($"CSCS model catalog data is new");
                        }

                        geoidModel.StoreGeoidModel(dst, geoidModelData);

                        if (log.IsInfoEnabled)
                        {
                            log.Info($"CSCS model copy succeeded");
                        }
                    }
                }
            }
        }

        #endregion IGeoidModel

        /// <summary>
        /// Copies the specified transformation set between persistence contexts by reference.
        /// </summary>
        /// <param name="transformationSet">The transformation set to deal with.</param>
        /// <param name="src">The source persistence context.</param>
        /// <param name="dst">The destination persistence context.</param>
        /// <param name="overwrite">A value indicating whether to overwrite already-existing related models.</param>
        /// <param name="dstCscsModel">The destination CSCS model whose <see cref="IDomainObjectReference"/> is suitable for storage in the transformation set.</param>
        /// <param name="dstGeoidModel">The destination geoid model whose <see cref="IDomainObjectReference"/> is suitable for storage in the transformation set.</param>
        public static void CopyModels(this ITransformationSet transformationSet, IPersistenceCatalog src, ICatalogOperationUnit dst, bool overwrite, out CscsModel dstCscsModel, out GeoidModel dstGeoidModel)
        {
            // does the transformation set refer to a CSCS model?
            dstCscsModel = null;
            // Both conditions must hold: the id must be non-empty and the model must be a concrete
            // CscsModel. Otherwise the out value stays null.
            if (transformationSet.CscsModelId.IsNotEmptyOrNullReference() && (transformationSet.CscsModel is CscsModel cscsModel))
            {
                // yep - the target of this transformation set is a blob. we need the blob's file path...
                cscsModel.CopyCscsModel(src, dst, overwrite);

                // no sweat, our CopyCscsModel call above will have unveiled whether or not the actual is available, so now we just create a domain object reference for the
                // transformation set to refer to, and we're done.
                dstCscsModel = cscsModel.ToDomainObjectReference<CscsModel>(dst);
            }

            // does the transformation set refer to a geoid model?
            dstGeoidModel = null;
            // The same rule applies to the geoid model; an interface-only implementation is
            // skipped and the out value stays null.
            if (transformationSet.GeoidModelId.IsNotEmptyOrNullReference() && (transformationSet.GeoidModel is GeoidModel geoidModel))
            {
                // yep - the target of this transformation set is a blob. we need the blob's file path...
                geoidModel.CopyGeoidModel(src, dst, overwrite);

                // no sweat, our CopyGeoidModel call above will have unveiled whether or not the actual is available, so now we just create a domain object reference for the
                // transformation set to refer to, and we're done.
                dstGeoidModel = geoidModel.ToDomainObjectReference<GeoidModel>(dst);
            }
        }

        /// <summary>
        /// Determines filenames of zero or more models used by the specified transformation set. This makes possible the creation of a copy of the transformation set where file
        /// references are localized and entirely self-contained.
        /// </summary>
        /// <param name="transformationSet">
        /// The transformation set whose models exist somewhere as files that need to be copied, but that copy doesn't yet exist.
        /// </param>
        /// <param name="unit">
        /// The persistence context (operation unit).
        /// </param>
        public static void EstablishLocalFilenames(this ITransformationSet transformationSet, ICatalogOperationUnit unit)
        {
            // if we have models, we need to copy those models locally so when loaded, they'll be next to each other on the file system and the dataset reference to models will unambiguously refer to them...
            if (transformationSet.CscsModel is CscsModel cm)
            {
                // The blob is null for an empty or all-zero model id, and in that case the
                // existing filename is kept.
                if (cm.LoadCscsModelBlob(unit) is Blob blob)
                {
                    transformationSet.CscsModelFilename = blob.RelativeFilePath.ToString();
                }
            }

            if (transformationSet.GeoidModel is GeoidModel gm)
            {
                // The geoid filename is updated only when a blob is found, just like the CSCS
                // filename.
                if (gm.LoadGeoidModelBlob(unit) is Blob blob)
                {
                    transformationSet.GeoidModelFilename = blob.RelativeFilePath.ToString();
                }
            }
        }

        /// <summary>
        /// Generates and assigns an identifier for the blob, based on its filename.
        /// </summary>
        /// <param name="blob">
        /// The blob for which the identifier is to be generated.
        /// </param>
        /// <param name="operationUnit">
        /// The operation unit, which cannot be null.
        /// </param>
        /// <returns>
        /// The generated identifier.
        /// </returns>
        public static string GenerateAndUpdateId(this Blob blob, ICatalogOperationUnit operationUnit)
        {
            // The identifier is derived from the blob's filename, so two blobs with the same
            // RelativeFilePath get the same UUID. The Store methods rely on this to find and
            // replace an existing entry instead of adding a duplicate. For example, every stored
            // image uses "itmPROCAM.jpg" and therefore maps to one blob per unit.
            return operationUnit.CreateDeterministicIdentifierFromFilename(blob);
        }

        /// <summary>
        /// Returns the project domain object referenced by the specified domain object reference.
        /// </summary>
        /// <param name="reference">The domain object reference.</param>
        /// <returns>The project domain object.</returns>
        public static IMetadataProvider GetProjectDomainObject(this IDomainObjectReference reference)
        {
            return reference.GetProjectDomainObject<IMetadataProvider>();
        }

        /// <summary>
        /// Returns the project domain object referenced by the specified domain object reference.
        /// </summary>
        /// <typeparam name="T">The type of the local domain object.</typeparam>
        /// <param name="reference">The domain object reference.</param>
        /// <returns>The project domain object.</returns>
        public static T GetProjectDomainObject<T>(this IDomainObjectReference reference) where T : class, IMetadataProvider
        {
            return null;
        }

        /// <summary>
        /// Returns the project domain object referenced by the specified domain object reference.
        /// </summary>
        /// <param name="reference">The domain object reference.</param>
        /// <param name="projectPerspective">The project perspective.</param>
        /// <returns>The project domain object.</returns>
        public static IMetadataProvider GetProjectDomainObject(this IDomainObjectReference reference, ProjectPerspective projectPerspective)
        {
            // The reference and its SystemType are required; a blank SystemType throws before any
            // lookup happens.
            if (null == reference) throw new ArgumentNullException(nameof(reference));
            if (string.IsNullOrWhiteSpace(reference.SystemType)) throw new ArgumentException("Reference must include a system type");

            // Dispatch is by the full type name string, which Representation fills from
            // GetType().FullName. Moving or renaming a domain type requires updating its key here.
            // "Result" deliberately yields null, and any unlisted name throws. An entity that does
            // not implement IMetadataProvider comes back as null through the final "as" cast.
            return reference.SystemType switch
            {
                // aggregates
                "Alrinor.Sprout.Dom.Survey" => (object)projectPerspective.GetEntity<Survey>(reference.Id),
                "Alrinor.Sprout.Dom.Job" => projectPerspective.GetEntity<Job>(reference.Id),
                "Alrinor.Sprout.Dom.Session" => projectPerspective.GetEntity<Session>(reference.Id),
                "Alrinor.Sprout.Dom.Setup" => projectPerspective.GetEntity<Setup>(reference.Id),
                "Alrinor.Sprout.Dom.Control" => projectPerspective.GetEntity<Control>(reference.Id),
                // additional entities
                "Alrinor.Sprout.Dom.InstrumentType" => projectPerspective.GetEntity<InstrumentType>(reference.Id),
                "Alrinor.Sprout.Dom.InstrumentModel" => projectPerspective.GetEntity<InstrumentModel>(reference.Id),
                "Alrinor.Sprout.Dom.Instrument" => projectPerspective.GetEntity<Instrument>(reference.Id),
                "Alrinor.Sprout.Dom.UserDefinedField" => projectPerspective.GetEntity<UserDefinedField>(reference.Id),
                "Alrinor.Sprout.Dom.CoordinateSystems.CoordinateSystem" => projectPerspective.GetEntity<CoordinateSystem>(reference.Id),
                "Alrinor.Sprout.Dom.CoordinateSystems.VerticalCoordinateSystem" => projectPerspective.GetEntity<VerticalCoordinateSystem>(reference.Id),
                "Alrinor.Sprout.Dom.CoordinateSystems.CscsModel" => projectPerspective.GetEntity<CscsModel>(reference.Id),
                "Alrinor.Sprout.Dom.CoordinateSystems.GeoidModel" => projectPerspective.GetEntity<GeoidModel>(reference.Id),
                "Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet" => projectPerspective.GetEntity<TransformationSet>(reference.Id),
                "Alrinor.Sprout.Dom.Datum" => projectPerspective.GetEntity<Datum>(reference.Id),
                "Alrinor.Sprout.Dom.UnitOfMeasure" => projectPerspective.GetEntity<UnitOfMeasure>(reference.Id),
                "Alrinor.Sprout.Dom.BlockClass" => projectPerspective.GetEntity<BlockClass>(reference.Id),
                "Alrinor.Sprout.Dom.ControlType" => projectPerspective.GetEntity<ControlType>(reference.Id),
                "Alrinor.Sprout.Dom.GeometricConstraintClass" => projectPerspective.GetEntity<GeometricConstraintClass>(reference.Id),
                "Alrinor.Sprout.Dom.ObservationClass" => projectPerspective.GetEntity<ObservationClass>(reference.Id),
                "Alrinor.Sprout.Dom.PositionalPrecision" => projectPerspective.GetEntity<PositionalPrecision>(reference.Id),
                "Alrinor.Sprout.Dom.PositionalSpecificationSet" => projectPerspective.GetEntity<PositionalSpecificationSet>(reference.Id),
                "Alrinor.Sprout.Dom.VectorSubtype" => projectPerspective.GetEntity<VectorSubtype>(reference.Id),
                // rsequipment
                "Alrinor.Sprout.Dom.ExternalRsEquipment" => projectPerspective.GetEntity<ExternalRsEquipment>(reference.Id),
                "Alrinor.Sprout.Dom.RsEquipment" => projectPerspective.GetEntity<RsEquipment>(reference.Id),
                "Alrinor.Sprout.Dom.RsEquipmentList" => projectPerspective.GetEntity<RsEquipmentList>(reference.Id),
                // XMLDTMS interchange
                "Alrinor.Sprout.Dom.AbstractPoint" => projectPerspective.GetEntity<AbstractPoint>(reference.Id),
                "Alrinor.Sprout.Dom.AbstractVectorObservation" => projectPerspective.GetEntity<AbstractVectorObservation>(reference.Id),
                "Alrinor.Sprout.Dom.Connection" => projectPerspective.GetEntity<Connection>(reference.Id),
                "Alrinor.Sprout.Dom.ControlPoint" => projectPerspective.GetEntity<ControlPoint>(reference.Id),
                "Alrinor.Sprout.Dom.DistanceObservation" => projectPerspective.GetEntity<DistanceObservation>(reference.Id),
                "Alrinor.Sprout.Dom.DistanceObservationType" => projectPerspective.GetEntity<DistanceObservationType>(reference.Id),
                "Alrinor.Sprout.Dom.EdmMode" => projectPerspective.GetEntity<EdmMode>(reference.Id),
                "Alrinor.Sprout.Dom.HorizontalDirectionObservation" => projectPerspective.GetEntity<HorizontalDirectionObservation>(reference.Id),
                "Alrinor.Sprout.Dom.Intersection" => projectPerspective.GetEntity<Intersection>(reference.Id),
                "Alrinor.Sprout.Dom.TargetPoint" => projectPerspective.GetEntity<TargetPoint>(reference.Id),
                "Alrinor.Sprout.Dom.TiltObservation" => projectPerspective.GetEntity<TiltObservation>(reference.Id),
                "Alrinor.Sprout.Dom.VerticalAngleMode" => projectPerspective.GetEntity<VerticalAngleMode>(reference.Id),
                "Alrinor.Sprout.Dom.VerticalDirectionObservation" => projectPerspective.GetEntity<VerticalDirectionObservation>(reference.Id),
                "Alrinor.Sprout.Dom.VerticalReductionMode" => projectPerspective.GetEntity<VerticalReductionMode>(reference.Id),
                // units
                "Alrinor.Sprout.Dom.LengthUnit" => projectPerspective.GetEntity<LengthUnit>(reference.Id),
                "Alrinor.Sprout.Dom.AngleUnit" => projectPerspective.GetEntity<AngleUnit>(reference.Id),
                "Alrinor.Sprout.Dom.AreaUnit" => projectPerspective.GetEntity<AreaUnit>(reference.Id),
                "Alrinor.Sprout.Dom.TemperatureUnit" => projectPerspective.GetEntity<TemperatureUnit>(reference.Id),
                // calculations
                "Alrinor.Sprout.Dom.AlgorithmChoice" => projectPerspective.GetEntity<AlgorithmChoice>(reference.Id),
                "Alrinor.Sprout.Dom.CalculationRequest" => projectPerspective.GetEntity<CalculationRequest>(reference.Id),
                "Alrinor.Sprout.Dom.ClassCriterion" => projectPerspective.GetEntity<ClassCriterion>(reference.Id),
                "Alrinor.Sprout.Dom.ConfidenceLevel" => projectPerspective.GetEntity<ConfidenceLevel>(reference.Id),
                "Alrinor.Sprout.Dom.LinearUnits" => projectPerspective.GetEntity<LinearUnits>(reference.Id),
                "Alrinor.Sprout.Dom.ProcessingException" => projectPerspective.GetEntity<ProcessingException>(reference.Id),
                "Alrinor.Sprout.Dom.ProcessingPhase" => projectPerspective.GetEntity<ProcessingPhase>(reference.Id),
                "Alrinor.Sprout.Dom.ProcessingStatistic" => projectPerspective.GetEntity<ProcessingStatistic>(reference.Id),
                "Alrinor.Sprout.Dom.ProcessingSummary" => projectPerspective.GetEntity<ProcessingSummary>(reference.Id),
                "Alrinor.Sprout.Dom.ProcessingSummaryUnits" => projectPerspective.GetEntity<ProcessingSummaryUnits>(reference.Id),
                "Alrinor.Sprout.Dom.ProjectionParameter" => projectPerspective.GetEntity<ProjectionParameter>(reference.Id),
                "Alrinor.Sprout.Dom.StatisticsMetaType" => projectPerspective.GetEntity<StatisticsMetaType>(reference.Id),
                "Alrinor.Sprout.Dom.StatisticsType" => projectPerspective.GetEntity<StatisticsType>(reference.Id),
                "Alrinor.Sprout.Dom.ConvergenceTable" => projectPerspective.GetEntity<ConvergenceTable>(reference.Id),
                "Alrinor.Sprout.Dom.ConvergenceTableRow" => projectPerspective.GetEntity<ConvergenceTableRow>(reference.Id),
                // dip
                "Alrinor.Sprout.Dom.ResultFormatSynopsis" => projectPerspective.GetEntity<ResultFormatSynopsis>(reference.Id),
                "Alrinor.Sprout.Dom.ResultFormat" => projectPerspective.GetEntity<ResultFormat>(reference.Id),
                "Alrinor.Sprout.Dom.DataInfo" => projectPerspective.GetEntity<DataInfo>(reference.Id),
                "Alrinor.Sprout.Dom.DataStatistic" => projectPerspective.GetEntity<DataStatistic>(reference.Id),
                // result
                "Alrinor.Sprout.Dom.Result" => null,
                _ => throw new Exception("Could not convert domain object reference to an entity"),
            } as IMetadataProvider;
        }

        /// <summary>
        /// Returns the project domain object referenced by the specified domain object reference.
        /// </summary>
        /// <typeparam name="T">The type of the local domain object.</typeparam>
        /// <param name="reference">The domain object reference.</param>
        /// <param name="projectPerspective">The project perspective.</param>
        /// <returns>The project domain object.</returns>
        public static T GetProjectDomainObject<T>(this IDomainObjectReference reference, ProjectPerspective projectPerspective) where T : class, IMetadataProvider
        {
            // "as T" returns null on a type mismatch instead of throwing, so a wrong T cannot be
            // told apart from a missing entity.
            return reference.GetProjectDomainObject(projectPerspective) as T;
        }

        /// <summary>
        /// Imports the specified image from raw file bytes.
        /// </summary>
        /// <param name="image">The image to be imported.</param>
        /// <param name="operationUnit">The operation unit from which the data is to be loaded.</param>
        /// <param name="imageFilename">The filename of the image.</param>
        public static bool ImportImage(this IImage image, ICatalogOperationUnit operationUnit, string imageFilename)
        {
            // redundant but clarifying
            image.Mime = "image/jpeg";

            // load up the full raw data
            if (image.SaveImage(operationUnit, imageFilename))
            {
                // load the saved image back from the file
                using var sourceItmImage = System.Drawing.Image.FromFile(imageFilename);
                // SaveImage has just written the file. It is reloaded and re-encoded with the
                // shared JPEG quality setting, and FromFile keeps the file open until the using
                // scope ends.
                using var itmStream = new MemoryStream();
                // save given said standards (magic numbers all fall here)
                sourceItmImage.Save(itmStream, codec, encoderParameters);
                // seek to the beginning of the stream
                itmStream.Seek(0, SeekOrigin.Begin);
                // take over the re-encoded data
                image.Data = itmStream.ToArray();
                // set up
                image.MediumId = "itmPROCAM.jpg";
                // MediumId and SourceName both become the fixed import name, whatever the file was
                // originally called.
                image.SourceName = "itmPROCAM.jpg";
                // The suffix is appended each time, so importing the same image twice gives
                // "label:itmPROCAM:itmPROCAM".
                image.Label = $"{image.Label}:itmPROCAM";
                image.Description = $"{image.Description}:itmPROCAM";
                // done importing image
                return true;
            }

            // When SaveImage fails, only Mime has been changed.
            return false;
        }

        /// <summary>
        /// Determines whether the specified generic settings instance is a project settings instance.
        /// </summary>
        /// <param name="genericSettings">The generic settings in question.</param>
        /// <returns><c>true</c> if the generic settings instance is a project settings instance; otherwise, <c>false</c>.</returns>
        public static bool IsProjectSettings(this IGenericSettings genericSettings)
        {
            // A null settings instance counts as not project settings.
            if (null != genericSettings)
            {
                // The application name and the scope are both compared case-insensitively, and
                // both must match.
                if (genericSettings.Application.Equals(SproutBranding.ApplicationName, StringComparison.OrdinalIgnoreCase))
                {
                    if (genericSettings.Scope.Equals("Project", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the CSCS model blob.
        /// </summary>
        /// <param name="cscsModel">The CSCS model whose blob is to be loaded.</param>
        /// <param name="operationUnit">The operation unit from which the blob is to be loaded.</param>
        /// <returns>The CSCS model blob.</returns>
        /// <remarks>
        /// In the case of the deleted model, this method will always return <c>null</c>.
        /// </remarks>
        public static Blob LoadCscsModelBlob(this ICscsModel cscsModel, ICatalogOperationUnit operationUnit)
        {
            // An empty reference and the all-zero id are both treated as "no content" and give
            // null.
            if (cscsModel.CscsModelId.IsNotEmptyOrNullReference())
            {
                // does the worlds first actually have valid content?
                if (cscsModel.CscsModelId.Id != "00000000-0000-0000-0000-000000000000")
                {
                    // The operation unit must actually be a ProjectPerspective, or this cast
                    // throws InvalidCastException.
                    return cscsModel.CscsModelId.GetProjectDomainObject<Blob>((ProjectPerspective)operationUnit);
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the geoid model blob.
        /// </summary>
        /// <param name="geoidModel">The geoid model whose blob is to be loaded.</param>
        /// <param name="operationUnit">The operation unit from which the blob is to be loaded.</param>
        /// <returns>The geoid model blob.</returns>
        /// <remarks>
        /// In the case of the deleted model, this method will always return <c>null</c>.
        /// </remarks>
        public static Blob LoadGeoidModelBlob(this IGeoidModel geoidModel, ICatalogOperationUnit operationUnit)
        {
            // The all-zero id is treated the same as an empty reference.
            if (geoidModel.GeoidModelId.IsNotEmptyOrNullReference())
            {
                // does the worlds first actually have valid content?
                if (geoidModel.GeoidModelId.Id != "00000000-0000-0000-0000-000000000000")
                {
                    return geoidModel.GeoidModelId.GetProjectDomainObject<Blob>((ProjectPerspective)operationUnit);
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the image blob.
        /// </summary>
        /// <param name="image">The image whose blob is to be loaded.</param>
        /// <param name="operationUnit">The operation unit from which the blob is to be loaded.</param>
        /// <returns>The image blob.</returns>
        /// <remarks>
        /// In the case of the deleted image, this method will always return <c>null</c>.
        /// </remarks>
        public static Blob LoadImageBlob(this IImage image, ICatalogOperationUnit operationUnit)
        {
            if (image.FullId.IsNotEmptyOrNullReference())
            {
                // does the worlds first actually have valid content?
                if (image.FullId.Id != "00000000-0000-0000-0000-000000000000")
                {
                    // The image's FullId points at its blob. The unit must be a ProjectPerspective
                    // for this cast to succeed.
                    return image.FullId.GetProjectDomainObject<Blob>((ProjectPerspective)operationUnit);
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the result blob.
        /// </summary>
        /// <param name="result">The result whose blob is to be loaded.</param>
        /// <param name="operationUnit">The operation unit from which the blob is to be loaded.</param>
        /// <returns>The result blob.</returns>
        /// <remarks>
        /// In the case of the deleted result, this method will always return <c>null</c>.
        /// </remarks>
        public static Blob LoadResultBlob(this IResult result, ICatalogOperationUnit operationUnit)
        {
            if (result.DataReferenceId.IsNotEmptyOrNullReference())
            {
                // does the worlds first actually have valid content?
                if (result.DataReferenceId.Id != "00000000-0000-0000-0000-000000000000")
                {
                    // The unit must be a ProjectPerspective for this cast to succeed.
                    return result.DataReferenceId.GetProjectDomainObject<Blob>((ProjectPerspective)operationUnit);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the entity representation for the specified metadata provider.
        /// </summary>
        /// <param name="metadataProvider">The metadata provider in question.</param>
        /// <returns>The entity representation.</returns>
        public static EntityRepresentation Representation(this IMetadataProvider metadataProvider)
        {
            // SystemType is the runtime type's full name, the same form the switch in
            // GetProjectDomainObject matches against.
            return new EntityRepresentation()
            {
                SystemType = metadataProvider.GetType().FullName,
                Id = metadataProvider.Id,
                Label = metadataProvider.Label,
                Description = metadataProvider.Description,
                UUID = metadataProvider.UUID,
            };
        }

        /// <summary>
        /// Returns the entity representation for the specified domain object reference.
        /// </summary>
        /// <param name="domainObjectReference">The domain object reference in question.</param>
        /// <returns>The entity representation.</returns>
        public static EntityRepresentation Representation(this IDomainObjectReference domainObjectReference)
        {
            // All fields are copied directly from the reference, so this representation and one
            // built from the resolved entity match only if the reference was kept current.
            return new EntityRepresentation()
            {
                SystemType = domainObjectReference.SystemType,
                Id = domainObjectReference.Id,
                Label = domainObjectReference.Label,
                Description = domainObjectReference.Description,
                UUID = domainObjectReference.UUID,
            };
        }

        /// <summary>
        /// Copies the specified image between persistence contexts by reference.
        /// </summary>
        /// <param name="image">The image to be saved.</param>
        /// <param name="operationUnit">The command context.</param>
        /// <param name="imageFilename">The image filename.</param>
        /// <returns><c>true</c> if the image was saved; otherwise, <c>false</c>.</returns>
        public static bool SaveImage(this IImage image, ICatalogOperationUnit operationUnit, string imageFilename)
        {
            // The previous file is deleted before rewriting; a failure is only logged and the save
            // goes on. File.Delete does not throw for a missing file, and a relative path resolves
            // against the current directory.
            try
            {
                Blob loadedBlob = image.LoadImageBlob(operationUnit);
                if(null != loadedBlob)
                {
                    File.Delete((string)loadedBlob.RelativeFilePath);
                }
            }
            catch(Exception e)
            {
                if(log.IsWarnEnabled)
                {
                    // The exception is swallowed here so the image data can still be exported
                    // below.
                    log.Warn($"Loaded blob exists but an exception was thrown when attempting to delete it for replacement");
                }
            }

            // you have to love this
            image.Mime = "image/jpeg";

            // retrieve the image data from the catalog
            if (image.TryGetImage(operationUnit, out byte[] data))
            {
                // preload the image data
                using var dataStream = new MemoryStream(data);
                // load from the data stream
                using var sourceImage = System.Drawing.Image.FromStream(dataStream);
                // save the image to the target image filename
                sourceImage.Save(imageFilename, System.Drawing.Imaging.ImageFormat.Jpeg);
                // successfully saved
                return true;
            }

            // failed to save
            return false;
        }

        /// <summary>
        /// Stores the specified CSCS model data in the data catalog.
        /// </summary>
        /// <param name="cscsModel">The CSCS model being updated/stored.</param>
        /// <param name="operationUnit">The operation unit via which the data is to be added.</param>
        /// <param name="cscsModelData">The CSCS model data.</param>
        public static void StoreCscsModel(this ICscsModel cscsModel, ICatalogOperationUnit operationUnit, byte[] cscsModelData)
        {
            // only proceed if we have some data
            if (cscsModelData.IsNotEmptyOrNullReference() && cscsModel.IsNotEmptyOrNullReference())
            {
                // this writes a stub, initially. we need to set the stub's uuid and then add it, again, if it's new - otherwise, replace it. hah.
                Blob blob = new Blob()
                {
                    RelativeFilePath = cscsModel.FileName,
                };

                // come up with the blob's actual unique identifier
                blob.UUID = blob.GenerateAndUpdateId(operationUnit);

                // also set the mime type
                blob.Mime = cscsModel.CscsModelMediaType;

                // does the blob exist?
                if(operationUnit.ExistsInCatalog(blob))
                {
                    // yep so we need it for the blob setters, below
                    Blob existingBlob = operationUnit.GetEntity<Blob, string>(blob.UUID);

                    // now replace it with our rewritten blob
                    operationUnit.ReplaceEntity(blob, existingBlob);

                    // now set up the cscs model data blob reference using the (unmodified) ID from the (possibly) rewritten blob
                    cscsModel.CscsModelId = operationUnit.CreateScopedReference<Blob>(blob.UUID);
                }
                else
                {
                    // add the blob for real
                    operationUnit.AddEntity(blob);

                    // now set up the cscs model data blob reference using the (unmodified) ID from the (possibly) rewritten blob
                    cscsModel.CscsModelId = operationUnit.CreateScopedReference<Blob>(blob.UUID);
                }
            }
        }

        /// <summary>
        /// Stores the specified geoid model data in the data catalog.
        /// </summary>
        /// <param name="geoidModel">The geoid model being updated/stored.</param>
        /// <param name="operationUnit">The operation unit via which the data is to be added.</param>
        /// <param name="geoidModelData">The geoid model data.</param>
        public static void StoreGeoidModel(this IGeoidModel geoidModel, ICatalogOperationUnit operationUnit, byte[] geoidModelData)
        {
            // only proceed if we have some data
            if (geoidModelData.IsNotEmptyOrNullReference() && geoidModel.IsNotEmptyOrNullReference())
            {
                // this writes a stub, initially. we need to set the stub's uuid and then add it, again, if it's new - otherwise, replace it. hah.
                Blob blob = new Blob()
                {
                    RelativeFilePath = geoidModel.FileName,
                };

                // come up with the blob's actual unique identifier
                blob.UUID = blob.GenerateAndUpdateId(operationUnit);

                // also set the mime type
                blob.Mime = geoidModel.GeoidModelMediaType;

                // does the blob exist?
                if (operationUnit.ExistsInCatalog(blob))
                {
                    // yep so we need it for the blob setters, below
                    Blob existingBlob = operationUnit.GetEntity<Blob, string>(blob.UUID);

                    // now replace it with our rewritten blob
                    operationUnit.ReplaceEntity(blob, existingBlob);

                    // now set up the geoid model data blob reference using the (unmodified) ID from the (possibly) rewritten blob
                    geoidModel.GeoidModelId = operationUnit.CreateScopedReference<Blob>(blob.UUID);
                }
                else
                {
                    // add the blob for real
                    operationUnit.AddEntity(blob);

                    // now set up the geoid model data blob reference using the (unmodified) ID from the (possibly) rewritten blob
                    geoidModel.GeoidModelId = operationUnit.CreateScopedReference<Blob>(blob.UUID);
                }
            }
        }

        /// <summary>
        /// Stores the specified image data in the data catalog.
        /// </summary>
        /// <param name="image">The image being updated/stored.</param>
        /// <param name="operationUnit">The operation unit via which the data is to be added.</param>
        /// <param name="imageData">The image data.</param>
        /// <remarks>
        /// Sets the filename on the Image and the ID on the Blob (the latter of which will become the FullID of the Image.)
        /// </remarks>
        public static void StoreImage(this IImage image, ICatalogOperationUnit operationUnit, byte[] imageData)
        {
            // only proceed if we have some data
            if (imageData.IsNotEmptyOrNullReference())
            {
                // this writes a stub, initially. we need to set the stub's uuid and then add it, again, if it's new - otherwise, replace it. hah.
                Blob blob = new Blob()
                {
                    RelativeFilePath = "itmPROCAM.jpg",
                };
                
                // likewise
                blob.UUID = blob.GenerateAndUpdateId(operationUnit);

                // also set the mime type
                blob.Mime = image.Mime;

                // does the blob exist?
                if (operationUnit.ExistsInCatalog(blob))
                {
                    // yep so we need it for the blob setters, below
                    Blob existingBlob = operationUnit.GetEntity<Blob, string>(blob.UUID);

                    // now replace it with our rewritten blob
                    operationUnit.ReplaceEntity(blob, existingBlob);

                    // now set the id of the image to the (possibly) rewritten id of the blob, but ensure it's at least populated
                    image.FullId = operationUnit.CreateScopedReference<Blob>(blob.UUID);

                    // but in either event, ensure the image thumb matches the imported itmPROCAM image
                    image.MediumId = "itmPROCAM.jpg";

                    // complete the import
                    image.SourceName = "itmPROCAM.jpg";
                    // Filename is set only when an existing blob is replaced.
                    image.Filename = "itmPROCAM.jpg";
                }
                else
                {
                    // A new blob is added; only FullId is set on the image in this branch.
                    operationUnit.AddEntity(blob);

                    // now set up the image data blob reference using the (unmodified) ID from the (possibly) rewritten blob
                    image.FullId = operationUnit.CreateScopedReference<Blob>(blob.UUID);
                }
            }
        }

        /// <summary>
        /// Stores the specified result data in the data catalog.
        /// </summary>
        /// <param name="result">The result being updated/stored.</param>
        /// <param name="operationUnit">The operation unit via which the data is to be added.</param>
        /// <param name="resultData">The result data.</param>
        public static void StoreResult<T>(this IResult result, ICatalogOperationUnit operationUnit, T resultData) where T : class
        {
            // only proceed if we have some data
            if (resultData.IsNotEmptyOrNullReference())
            {
                // serialize the result for storage
                byte[] inMemoryResult;
                // DataContractSerializer is built for the declared T, not the runtime type of
                // resultData. A derived instance serializes only if its type is known to the
                // contract, and the matching TryGetResult<T> call must use the same T.
                using (MemoryStream resultMemory = new MemoryStream())
                {
                    var b = new DataContractSerializer(typeof(T));
                    b.WriteObject(resultMemory, resultData);
                    // ToArray copies the serialized bytes out before the stream is disposed.
                    inMemoryResult = resultMemory.ToArray();
                }

                // Both branches break on the first pass, so the loop body runs exactly once.
                while (true)
                {
                    // this writes a stub, initially. we need to set the stub's uuid and then add it, again, if it's new - otherwise, replace it. hah.
                    Blob blob = new Blob()
                    {
                        RelativeFilePath = result.ResultDataFilename,
                    };
                    
                    // The UUID is derived from ResultDataFilename, so storing the same result
                    // filename again lands on the existing blob and replaces it instead of adding
                    // a second entry.
                    blob.UUID = blob.GenerateAndUpdateId(operationUnit);

                    // also set the mime type
                    blob.Mime = result.MediaType;

                    // does the blob exist?
                    if (operationUnit.ExistsInCatalog(blob))
                    {
                        // yep - so just update the initial database revision of the blob's writestamp, as well as the data stored in it...
                        blob.CreatorId = operationUnit.LocalUser.Representation();
                        // On replacement the creator fields and the creation date are rewritten
                        // along with the modifier fields, all with the local user and the current
                        // local time.
                        blob.Creator = operationUnit.LocalUser.Label;
                        blob.CreationDate = DateTime.Now.DateTimeToLocalIso8601();

                        // yep - so just update the initial database revision of the blob's writestamp, as well as the data stored in it...
                        blob.ModifierId = operationUnit.LocalUser.Representation();
                        blob.Modifier = operationUnit.LocalUser.Label;
                        // Creation and modification timestamps come from two separate DateTime.Now
                        // reads, so they can differ slightly.
                        blob.ModificationDate = DateTime.Now.DateTimeToLocalIso8601();

                        // ok we need it for the blob setters, below
                        Blob existingBlob = operationUnit.GetEntity<Blob, string>(blob.UUID);

                        // now replace it with our rewritten blob
                        operationUnit.ReplaceEntity(blob, existingBlob);

                        // update the result reference to the (unchanged) blob
                        result.DataReferenceId = operationUnit.CreateScopedReference<Blob>(blob.UUID);

                        // work with the data, so it's available immediately
                        result.ResultData = resultData;

                        // in this case, we're done
                        break;
                    }
                    else
                    {
                        // A new blob is added when no entry with this filename-derived UUID exists
                        // yet in the unit.
                        operationUnit.AddEntity(blob);

                        // now set up the result data blob reference using the (unmodified) ID from the (possibly) rewritten blob
                        result.DataReferenceId = operationUnit.CreateScopedReference<Blob>(blob.UUID);

                        // work with the data, so it's available immediately
                        result.ResultData = resultData;

                        // in this case, we're done
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the enumerable to an entity collection.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <typeparam name="TValue">The type of the entities.</typeparam>
        /// <returns>The entity collection.</returns>
        public static IEntityCollection<TValue> ToEntityCollection<TValue>(this IEnumerable<TValue> entities) where TValue : class, IEntity
        {
            // A null sequence is rejected up front instead of failing inside the collection.
            if (null == entities) throw new ArgumentNullException(nameof(entities));

            return new EntityCollection<TValue>(entities);
        }

        /// <summary>
        /// Attempts to get the CSCS model data for the CSCS model.
        /// </summary>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="cscsModelData">The CSCS model data.</param>
        /// <returns><c>true</c> if the data was retrieved; otherwise, <c>false</c>.</returns>
        public static bool TryGetCscsModel(this ICscsModel cscsModel, ICatalogOperationUnit operationUnit, out byte[] cscsModelData)
        {
            // The output starts as null, so any early exit reports no data.
            bool succeeded = false;

            cscsModelData = null;

            try
            {
                Blob loadedBlob = cscsModel.LoadCscsModelBlob(operationUnit);

                // is the blob a reference?
                if (null != loadedBlob)
                {
                    // does the blob have a path?
                    string absPath = (string)loadedBlob.AbsoluteFilePath;
                    // A blank path counts as "no data" rather than as an error.
                    if (absPath.IsNotEmptyOrWhiteSpace())
                    {
                        // does the path exist?
                        if (File.Exists(absPath))
                        {
                            // load the model data
                            cscsModelData = File.ReadAllBytes(absPath);

                            // we have successfully retrieved the data
                            succeeded = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error($"unexpected exception caught: {ex}");
                }

                // if we have any data, quash it
                if (succeeded)
                {
                    // succeeded is set only after the read, so this clears bytes that were already
                    // loaded before a later failure.
                    cscsModelData = null;
                }

                // always mark it as unsuccessful
                succeeded = false;
            }

            // report whether or not it worked
            return succeeded;
        }

        /// <summary>
        /// Attempts to get the geoid model data for the geoid model.
        /// </summary>
        /// <param name="geoidModel">The geoid model.</param>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="geoidModelData">The geoid model data.</param>
        /// <returns><c>true</c> if the data was retrieved; otherwise, <c>false</c>.</returns>
        public static bool TryGetGeoidModel(this IGeoidModel geoidModel, ICatalogOperationUnit operationUnit, out byte[] geoidModelData)
        {
            bool succeeded = false;

            // The output starts as null so every failure path returns false with no data.
            geoidModelData = null;

            try
            {
                Blob loadedBlob = geoidModel.LoadGeoidModelBlob(operationUnit);
                
                // is the blob a reference?
                if (null != loadedBlob)
                {
                    // does the blob have a path?
                    string absPath = (string)loadedBlob.AbsoluteFilePath;
                    if (absPath.IsNotEmptyOrWhiteSpace())
                    {
                        // does the path exist?
                        if (File.Exists(absPath))
                        {
                            // load the model data
                            geoidModelData = File.ReadAllBytes(absPath);

                            // we have successfully retrieved the data
                            succeeded = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error($"unexpected exception caught: {ex}");
                }

                // if we have any data, quash it
                if (succeeded)
                {
                    // Bytes that were already read are dropped when a later step throws.
                    geoidModelData = null;
                }

                // always mark it as unsuccessful
                succeeded = false;
            }

            // report whether or not it worked
            return succeeded;
        }

        /// <summary>
        /// Returns the first image encoder that handles the specified image format.
        /// </summary>
        /// <param name="format">The image format.</param>
        /// <returns>The image encoder, or <c>null</c> if none is available.</returns>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            // This returns the first encoder for the format, or null if the system has none.
            return ImageCodecInfo.GetImageEncoders().Where(delegate(ImageCodecInfo codecCandidate)
            {
                return codecCandidate.FormatID == format.Guid;
            }).FirstOrDefault();
        }

        private static Blob LoadBlob(ICatalogOperationUnit unit, EntityRepresentation imageId)
        {
            // The lookup goes straight to the reference Id, with none of the empty or all-zero
            // checks that LoadImageBlob applies.
            return unit.GetEntity<Blob, string>(imageId.Id);
        }

        private static bool TryGetImageFromBlob(this IImage image, ICatalogOperationUnit unit, out byte[] imageData)
        {
            // retrieve the image from the full id of the image...
            Blob imageBlob = LoadBlob(unit, image.FullId);

            imageData = null;

            // is the blob a reference?
            if (null != imageBlob)
            {
                // does the blob have a path?
                string absPath = (string)imageBlob.AbsoluteFilePath;
                if (absPath.IsNotEmptyOrWhiteSpace())
                {
                    // does the path exist?
                    if (File.Exists(absPath))
                    {
                        // load the image
                        imageData = File.ReadAllBytes(absPath);

                        // load the image from the given data
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Attempts to get the image data for the image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="imageData">The image data.</param>
        /// <returns><c>true</c> if the data was retrieved; otherwise, <c>false</c>.</returns>
        public static bool TryGetImage(this IImage image, ICatalogOperationUnit operationUnit, out byte[] imageData)
        {
            bool succeeded = false;

            imageData = null;

            try
            {
                // The Mime must be non-blank before any blob access; SaveImage and ImportImage
                // assign "image/jpeg" first for this reason.
                if (string.IsNullOrWhiteSpace(image.Mime))
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error($"unable to retrieve image data, because the image mime type is not populated");
                    }

                    // image mime type is malformed!
                    imageData = null;

                    // always mark it as unsuccessful
                    return false;
                }

                // read the image data from the blob behind the image's full id
                if (TryGetImageFromBlob(image, operationUnit, out byte[] dataFromBlob))
                {
                    // wrap the data read from the blob
                    using var streamForScalingImage = new MemoryStream(dataFromBlob);

                    // allocate the destination array
                    imageData = new byte[streamForScalingImage.Length];
                    
                    // The destination array is sized to the source length and wrapped in a
                    // non-expandable MemoryStream, so the copy fills it exactly and would throw
                    // rather than grow if the lengths ever differed.
                    using var dataToSerializeStream = new MemoryStream(imageData);

                    // copy everything from the one into the other
                    streamForScalingImage.CopyTo(dataToSerializeStream);

                    // This is set before the return so that the finally block sees success and
                    // leaves the returned bytes alone.
                    succeeded = true;

                    return true;
                }
                else
                {
                    // this formerly resulted in an empty serialized object with no data
                    imageData = null;

                    // image is unloadable for some reason
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error($"unexpected exception caught: {ex}");
                }

                // if we have any data, quash it
                if (succeeded)
                {
                    imageData = null;
                }

                // always mark it as unsuccessful
                return false;
            }
            finally
            {
                // if it didn't work, just clear away the data
                if (!succeeded)
                {
                    // The finally block also runs after the early return for a missing Mime and
                    // after any caught exception, so those paths log this second error too.
                    imageData = null;

                    if (log.IsErrorEnabled)
                    {
                        log.Error("failed to load image from database");
                    }
                }
            }
        }

        /// <summary>
        /// Attempts to get the result data for the result.
        /// </summary>
        /// <typeparam name="T">The type of result to work with.</typeparam>
        /// <param name="result">The result.</param>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="resultData">The result data.</param>
        /// <returns><c>true</c> if the data was retrieved; otherwise, <c>false</c>.</returns>
        public static bool TryGetResult<T>(this IResult result, ICatalogOperationUnit operationUnit, out T resultData) where T : class
        {
            // succeeded becomes true only after the file bytes are read. The deserialization below
            // runs only when the result is a concrete Result, and T must be the same type that
            // StoreResult serialized with.
            bool succeeded = false;

            resultData = default;

            byte[] serializedBytes = null;

            try
            {
                Blob loadedBlob = result.LoadResultBlob(operationUnit);

                // is the blob a reference?
                if (null != loadedBlob)
                {
                    // does the blob have a path?
                    string absPath = (string)loadedBlob.AbsoluteFilePath;

                    // Each missing piece (blob, path, file) is logged at info level, and succeeded
                    // stays false so the finally block clears the output.
                    if (absPath.IsNotEmptyOrWhiteSpace())
                    {
                        // does the path exist?
                        if (File.Exists(absPath))
                        {
                            // we're dealing with XML
                            serializedBytes = File.ReadAllBytes(absPath);

                            // we have no reason to believe that the data is anything but valid
                            succeeded = true;
                        }
                        else
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info($"the result data file is missing at path '{absPath}'");
                            }
                        }
                    }
                    else
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info($"the result data file path is empty or null");
                        }
                    }
                }
                else
                {
                    if (log.IsInfoEnabled)
                    {
                        log.Info($"the result data blob reference is unavailable");
                    }
                }

                // only concrete results are deserialized
                if (result is Result result2)
                {
                    // load a stream with the given data
                    using var sourceResultMemory = new MemoryStream(serializedBytes);

                    // create a DCS instance for reading the byte array
                    var deserializer = new DataContractSerializer(typeof(T));

                    // work with the data, so it's available immediately
                    object output = deserializer.ReadObject(sourceResultMemory);

                    // cast it to the right type
                    resultData = (T)output;

                    // all done
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error($"unexpected exception caught: {ex}");
                }

                // always mark it as unsuccessful
                succeeded = false;
            }
            finally
            {
                // if it didn't work, just clear away the data
                if (!succeeded)
                {
                    // This clears the output whenever succeeded is still false, whatever the
                    // earlier branches assigned.
                    resultData = null;

                    if (log.IsErrorEnabled)
                    {
                        log.Error("failed to load result from database");
                    }
                }
            }

            // let the caller know if it worked
            return succeeded;
        }
    }
}
