/*
 * Extends the LandXML 1.2 import with AutoMapper configuration for the HeXml V17 types.
 * InitializeMappings lets the base class register its maps first, then adds workspace maps for
 * both root document types and the maps that turn raw setup observations and traverse application
 * results into TPS objects. The reflector maps pick a target's reflector from an optional constant
 * and an optional name list, using a constant lookup or a catalog-generated name when one part is
 * missing. The traverse maps build a setup through Factory and turn all-sets mean values into a
 * reduced measurement, rejecting incomplete accuracy data.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using AutoMapper;

using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;

using Point3 = Alrinor.Sprout.Geometry.Contracts.IPoint3;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Protected Methods

        /// <summary>
        /// Runs inside the mapper configuration, before the mapper exists, so every map here must
        /// be registered in this call.
        /// </summary>
        protected override void InitializeMappings(IMapperConfigurationExpression mapperConfigurationExpression)
        {
            // The base call comes first so the LandXML 1.2 maps are registered before the maps
            // added below.
            base.InitializeMappings(mapperConfigurationExpression);

            #region Mapping LandXML.V12 To Dom (Overrides)

            Mapping12To17(mapperConfigurationExpression);

            #endregion

            #region Mapping LandXML.HeXml.V17 To Dom (Overrides)

            MappingHeXml172Dom(mapperConfigurationExpression);

            #endregion
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps the V12 root and the V17 root onto the same workspace interface, so both document
        /// versions produce one workspace shape.
        /// </summary>
        private static void Mapping12To17(IMapperConfigurationExpression mapperConfigurationExpression)
        {
            // FileContainer, Events and Storage have no source counterpart; ignoring them keeps
            // AutoMapper from filling them and from reporting them as unmapped during
            // configuration validation.
            mapperConfigurationExpression.CreateMap<LandXML, Workspace.IWorkspace>()
                                         .ForMember(destination => destination.FileContainer, destination => destination.Ignore())
                                         .ForMember(destination => destination.Events, destination => destination.Ignore())
                                         .ForMember(destination => destination.Storage, destination => destination.Ignore());
            mapperConfigurationExpression.CreateMap<HexagonLandXMLType, Workspace.IWorkspace>()
                                         .ForMember(destination => destination.FileContainer, destination => destination.Ignore())
                                         .ForMember(destination => destination.Events, destination => destination.Ignore())
                                         .ForMember(destination => destination.Storage, destination => destination.Ignore());
        }

        private static void MappingHeXml172Dom(IMapperConfigurationExpression mapperConfigurationExpression)
        {
            #region Reflector

            // The target is created by ConstructUsing below, and then the Reflector resolver sets
            // the final Reflector value.
            mapperConfigurationExpression.CreateMap<HexagonLandXMLSurveyInstrumentSetupRawObservation, TPSTarget>()
                                         .ForMember(destination => destination.Reflector, options => options.ResolveUsing(source =>
                                         {
                                             // With no constant and a null or empty name list
                                             // there is nothing to build from, so the default
                                             // value is returned.
                                             if ((!source.reflectorConstantSpecified) && ((source.reflectorName == null) || (!source.reflectorName.Any())))
                                             {
                                                 return default(TPSReflector);
                                             }

                                             TPSReflector tpsReflector;

                                             // A name without a constant: the constant is looked
                                             // up by the first name, for example a recognised name
                                             // yields a reflector with its stored constant, while
                                             // an unknown name yields a parameterless reflector
                                             // that still carries the name.
                                             if (!source.reflectorConstantSpecified)
                                             {
                                                 if (FindReflectorConstant(source.reflectorName.First(), out double reflectorConstant))
                                                 {
                                                     tpsReflector = new TPSReflector(reflectorConstant)
                                                     {
                                                         Name = source.reflectorName.First()
                                                     };
                                                 }
                                                 else
                                                 {
                                                     tpsReflector = new TPSReflector
                                                     {
                                                         Name = source.reflectorName.First()
                                                     };
                                                 }
                                             }
                                             else
                                             {
                                                 // When a constant is given it always wins over any
                                                 // lookup. The name is the first listed one or, if
                                                 // the list is null or empty, a catalog name built
                                                 // from the constant formatted to three digits.
                                                 tpsReflector = new TPSReflector(source.reflectorConstant)
                                                 {
                                                     Name = source.reflectorName?.FirstOrDefault() ?? TPSReflectorCatalog.Default.CreateName(source.reflectorConstant.ToArithmeticString(digits: 3))
                                                 };
                                             }

                                             return tpsReflector;
                                         }))
                                         .ConstructUsing(source => new TPSTarget(new TPSReflector(source.reflectorName?.Select(Factory)
                                                                                                      .FirstOrDefault())));

            // Lets any ISetup be mapped straight to its reflector constant through the
            // ReflectorConstant extension.
            mapperConfigurationExpression.CreateMap<ISetup, double>()
                                         .ConvertUsing(source => source.ReflectorConstant());

            #endregion Reflector

            #region Traverse

            // InstrumentSetup and Backsight are mapped from the setup id and point id, and Result
            // goes through the converter from CreateTraverseResultConverter.
            var traverseSetupMap = mapperConfigurationExpression.CreateMap<HexagonLandXMLApplicationResultsApplicationTraverse, TPSTraverseSetup>()
                .ForMember(destination => destination.InstrumentSetup, options => options.MapFrom(source => source.TravTPSSetupID))
                .ForMember(destination => destination.Backsight, options => options.MapFrom(source => source.TravPointID))
                .ForMember(destination => destination.Result, options => options.ConvertUsing(CreateTraverseResultConverter()))
                .ConstructUsing(source => new TPSTraverseSetup(null));

            // Calling ConstructUsing again on the same map replaces the constructor given above,
            // so this lambda is the one AutoMapper uses.
            traverseSetupMap.ConstructUsing(source =>
            {
                var tpsTraverseSetup = new TPSTraverseSetup(null);
                tpsTraverseSetup.InstrumentSetup = Factory(source.TravTPSSetupID);
                tpsTraverseSetup.Backsight = Factory(source.TravPointID);
                // Foresight is built from TravTPSSetupID, the same id used for InstrumentSetup.
                tpsTraverseSetup.Foresight = Factory(source.TravTPSSetupID);
                return tpsTraverseSetup;
            });

            // Converts a traverse result into a TPSTraverseMeasurement. Only values whose
            // Specified flag is set are copied, so any value not flagged keeps the measurement's
            // default.
            mapperConfigurationExpression.CreateMap<HexagonLandXMLApplicationResultsApplicationTraverse, TPSReducedMeasurement>()
                                         .ConvertUsing(source =>
                                         {
                                             var tpsTraverseMeasurement = new TPSTraverseMeasurement();

                                             if (source.TravAllSetsMeanHzSpecified)
                                             {
                                                 tpsTraverseMeasurement.HorizontalAngle = source.TravAllSetsMeanHz;
                                             }

                                             if (source.TravAllSetsMeanAzimuthSpecified)
                                             {
                                                 // The mean azimuth has no property of its own on the
                                                 // measurement. It is stored in a new instrument
                                                 // setup template instead.
                                                 tpsTraverseMeasurement.InstrumentSetupTemplate = new TPSInstrumentSetup { Azimuth = source.TravAllSetsMeanAzimuth };
                                             }

                                             if (source.TravAllSetsMeanVertSpecified)
                                             {
                                                 tpsTraverseMeasurement.VerticalAngle = source.TravAllSetsMeanVert;
                                             }

                                             if (source.TravAllSetsMeanDistSpecified)
                                             {
                                                 tpsTraverseMeasurement.SlopeDistance = source.TravAllSetsMeanDist;
                                             }

                                             // The accuracies count as one group. If any of the
                                             // three is present, all three must be, or the whole
                                             // conversion fails.
                                             if ((source.TravHzArcStdDevSpecified) || (source.TravVStdDevSpecified) || (source.TravDistStdDevSpecified))
                                             {
                                                 const String DefaultAccuracyIsEmptyOf = "Settings to the reduced measurements accuracies is empty of '{0}'.";

                                                 // The checks run horizontal, vertical, then
                                                 // distance, and the first missing flag is named. For
                                                 // example, if only TravVStdDev is set, the exception
                                                 // names TravHzArcStdDevSpecified.
                                                 if (!source.TravHzArcStdDevSpecified)
                                                 {
                                                     throw new InvalidDataException(String.Format(DefaultAccuracyIsEmptyOf, nameof(source.TravHzArcStdDevSpecified)));
                                                 }

                                                 if (!source.TravVStdDevSpecified)
                                                 {
                                                     throw new InvalidDataException(String.Format(DefaultAccuracyIsEmptyOf, nameof(source.TravVStdDevSpecified)));
                                                 }

                                                 if (!source.TravDistStdDevSpecified)
                                                 {
                                                     throw new InvalidDataException(String.Format(DefaultAccuracyIsEmptyOf, nameof(source.TravDistStdDevSpecified)));
                                                 }

                                                 // Only the vertical and distance standard deviations
                                                 // are copied to the measurement. If no accuracy flag
                                                 // was set at all, both keep their defaults.
                                                 tpsTraverseMeasurement.SdVerticalAngle = source.TravVStdDev;
                                                 tpsTraverseMeasurement.SdSlopeDistance = source.TravDistStdDev;
                                             }

                                             return tpsTraverseMeasurement;
                                         });

            #endregion Traverse
        }

        #endregion
    }
}
