namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Section Mvs Processing DSM And Orthophoto
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionMvsProcessingDSMAndOrthophoto : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionMvsProcessingDSMAndOrthophoto()
        {
            InitializeStartup();
        }

        private static string ToProcessingMode(IMvsProcessingResult mvsProcessingResult)
        {
            if (mvsProcessingResult == null)
            {
                return LookupString(33124);
            }

            var parameter = (IMvsProcessingParameter)mvsProcessingResult.Parameter;
            if (parameter == null)
            {
                return LookupString(33124);
            }

            if (mvsProcessingResult.Statistics != null)
            {
                var statistics = (IMvsProcessingStatistics)mvsProcessingResult.Statistics;
                if ((statistics.AggregatedProcessingTasks & MvsProcessingTask.Orthophoto) == 0)
                {
                    return LookupString(33124);
                }
            }

            var mode = parameter.OrthophotoProcessingMode;
            if (mode == ProcessingMode.DoNotProcess)
            {
                mode = ProcessingMode.AlreadyAvailable;
            }
            return EnumTranslationProvider.GetTranslation<ProcessingMode>(mode);
        }

        public override void Execute()
        {
            WriteLiteral(LookupString(16800));
            WriteLiteral(LookupString(16800));

            if (CallSiteCache.processingResultSite == null)
            {
                CallSiteCache.processingResultSite = CreateMemberSite(LookupString(15106));
            }
            var result = CallSiteCache.processingResultSite.Target(CallSiteCache.processingResultSite, (object)Model.DynamicParameters) as IMvsProcessingResult;
            var parameter = (IMvsProcessingParameter)result.Parameter;
            var statistics = (IMvsProcessingStatistics)result.Statistics;

            if (CallSiteCache.kernelResultSite == null)
            {
                CallSiteCache.kernelResultSite = CreateMemberSite(LookupString(111338));
            }
            var kernelResult = CallSiteCache.kernelResultSite.Target(CallSiteCache.kernelResultSite, (object)Model.DynamicParameters) as IMvsKernelResult;

            if (CallSiteCache.unitSettingsSite == null)
            {
                CallSiteCache.unitSettingsSite = CreateMemberSite(LookupString(14926));
            }
            var settings = CallSiteCache.unitSettingsSite.Target(CallSiteCache.unitSettingsSite, (object)Model.DynamicParameters) as IUnitSettings;

            if (CallSiteCache.memberSite == null)
            {
                CallSiteCache.memberSite = CreateMemberSite(LookupString(15072));
            }
            CallSiteCache.memberSite.Target(CallSiteCache.memberSite, (object)Model.DynamicParameters);

            IImageGroup image_group = null;
            var imageGroupLabel = string.Empty;
            if (!string.IsNullOrEmpty(result.ImageGroup))
            {
                image_group = Model.Content.ImageGroups.Find(result.ImageGroup);
                if (image_group != null)
                {
                    imageGroupLabel = EntityRepresentationProvider.GetImageGroupLabel(image_group);
                }
            }

            var orientationName = ((IResult)result).Name;
            var hasCameraPoses = kernelResult != null && kernelResult.CameraPoses != null && kernelResult.CameraPoses.Count > 0;
            if (!hasCameraPoses && result.MvsApplication != null && result.MvsApplication.OrientationResult != null
                && !result.IsIdentical(result.MvsApplication.OrientationResult))
            {
                var orientationResult = ((IQueryCache)Model.Content).MvsProcessingResults.Find(result.MvsApplication.OrientationResult);
                if (orientationResult != null)
                {
                    orientationName = orientationResult.Name;
                }
            }

            var orthophotoName = string.Empty;
            var orthophotoDescription = string.Empty;
            var densePointCloudId = string.Empty;
            var dsmId = string.Empty;
            var maxElevation = double.NaN;
            var minElevation = double.NaN;
            var area2D = double.NaN;
            var perimeter2D = double.NaN;
            long faceCount = 0;
            long vertexCount = 0;
            if (statistics != null)
            {
                faceCount = statistics.DSMFaceCount;
                vertexCount = statistics.DSMVertexCount;
            }

            ISurface dsm = null;
            IGeoreferencedImage orthophoto = null;
            if (kernelResult != null)
            {
                if (kernelResult.Orthophoto != null)
                {
                    orthophoto = (IGeoreferencedImage)kernelResult.Orthophoto;
                    orthophotoName = orthophoto.Name;
                    orthophotoDescription = orthophoto.Description;
                }
                if (kernelResult.DSM != null)
                {
                    dsm = (ISurface)kernelResult.DSM;
                    if (string.IsNullOrEmpty(dsmId) && !string.IsNullOrEmpty(dsm.FeatureId))
                    {
                        dsmId = dsm.FeatureId;
                    }
                }
            }

            if (image_group != null && image_group.MvsApplication != null)
            {
                var application = image_group.MvsApplication;

                if (application.DensePointCloud != null)
                {
                    var groupScan = (IScan)application.DensePointCloud;
                    if (groupScan.MvsProcessingResult != null)
                    {
                        var groupScanResult = (string)((IMvsProcessingScanResult)groupScan.MvsProcessingResult).Result;
                        var sameScan = result.IsIdentical(groupScanResult);
                        if (!sameScan && result.MvsApplication != null && result.MvsApplication.DensePointCloud != null)
                        {
                            var resultScan = (IScan)result.MvsApplication.DensePointCloud;
                            sameScan = resultScan.MvsProcessingResult != null
                                && string.Equals((string)((IMvsProcessingScanResult)resultScan.MvsProcessingResult).Result, groupScanResult);
                        }
                        if (sameScan)
                        {
                            densePointCloudId = ((IFeature)groupScan).FeatureId;
                        }
                    }
                }

                if (application.Orthophoto != null
                    && result.IsIdentical((string)((IMvsProcessingImageResult)((IImage)application.Orthophoto).MvsProcessingResult).Result))
                {
                    orthophoto = application.Orthophoto;
                    orthophotoName = orthophoto.Name;
                    orthophotoDescription = orthophoto.Description;
                }

                if (application.DSM != null
                    && result.IsIdentical((string)((IMvsProcessingSurfaceResult)((ISurface)application.DSM).MvsProcessingResult).Result))
                {
                    dsm = (ISurface)application.DSM;
                    dsmId = dsm.FeatureId;

                    ExtendedSurface extendedSurface = new ExtendedSurface(dsm, (ITransformationSetProvider)Model.TransformationSetProvider, Model.Content);
                    maxElevation = extendedSurface.MaxElev;
                    minElevation = extendedSurface.MinElev;
                    area2D = extendedSurface.Area2D;
                    perimeter2D = extendedSurface.Perimeter2D;
                }
            }

            var hasElevationData = !double.IsNaN(maxElevation) || !double.IsNaN(minElevation) || !double.IsNaN(area2D) || !double.IsNaN(perimeter2D);

            WriteLiteral(LookupString(16800));
            WriteLiteral(LookupString(43924));
            Write(Resources.MvsProcessing_DigitalSurfaceModel_DigitalSurfaceModelId);
            WriteLiteral(LookupString(89274));
            Write(dsmId);
            WriteLiteral(LookupString(127944));
            Write(Resources.MvsProcessing_DigitalSurfaceModel_DateTime);
            WriteLiteral(LookupString(38296));
            if (dsm != null)
            {
                WriteLiteral(LookupString(36178));
                Write(Format.AsDateTime(dsm.DateTime));
                WriteLiteral(LookupString(20898));
            }
            else
            {
                WriteLiteral(LookupString(36178));
                Write(LookupString(33124));
                WriteLiteral(LookupString(20898));
            }

            WriteLiteral(LookupString(113164));
            Write(Resources.MvsProcessing_DigitalSurfaceModel_ImageGroup);
            WriteLiteral(LookupString(38296));
            if (!string.IsNullOrEmpty(imageGroupLabel))
            {
                WriteLiteral(LookupString(36178));
                Write(imageGroupLabel);
                WriteLiteral(LookupString(20898));
            }
            else
            {
                WriteLiteral(LookupString(36178));
                Write(LookupString(33124));
                WriteLiteral(LookupString(20898));
            }

            WriteLiteral(LookupString(113164));
            Write(Resources.MvsProcessing_DigitalSurfaceModel_Orientation);
            WriteLiteral(LookupString(38296));
            if (!string.IsNullOrEmpty(orientationName))
            {
                WriteLiteral(LookupString(36178));
                Write(orientationName);
                WriteLiteral(LookupString(20898));
            }
            else
            {
                WriteLiteral(LookupString(36178));
                Write(LookupString(33124));
                WriteLiteral(LookupString(20898));
            }

            WriteLiteral(LookupString(113164));
            Write(Resources.MvsProcessing_DigitalSurfaceModel_DensePointCloud);
            WriteLiteral(LookupString(38296));
            if (!string.IsNullOrEmpty(densePointCloudId))
            {
                WriteLiteral(LookupString(36178));
                Write(densePointCloudId);
                WriteLiteral(LookupString(20898));
            }
            else
            {
                WriteLiteral(LookupString(36178));
                Write(LookupString(33124));
                WriteLiteral(LookupString(20898));
            }

            WriteLiteral(LookupString(128232));
            Write(Resources.MvsProcessing_DigitalSurfaceModel_DSM_OrthophotoProcessingMode);
            WriteLiteral(LookupString(38296));
            if (parameter != null)
            {
                WriteLiteral(LookupString(36178));
                Write(ToProcessingMode(result));
                WriteLiteral(LookupString(20898));
            }
            else
            {
                WriteLiteral(LookupString(36178));
                Write(LookupString(33124));
                WriteLiteral(LookupString(20898));
            }
            WriteLiteral(LookupString(40266));

            if (parameter != null && parameter.OrthophotoProcessingMode != ProcessingMode.AlreadyAvailable && parameter.OrthophotoProcessingMode != ProcessingMode.DoNotProcess)
            {
                WriteLiteral(LookupString(32018));
                Write(Resources.MvsProcessing_DigitalSurfaceModel_TriangleSize);
                WriteLiteral(LookupString(38296));
                if (MathPrecision.AlmostEqual(parameter.MeshSampling, 0.05))
                {
                    WriteLiteral(LookupString(36178));
                    Write(Format.AsEnum(DSMTriangleSize.Small));
                    WriteLiteral(LookupString(20898));
                }
                else if (MathPrecision.AlmostEqual(parameter.MeshSampling, 0.15))
                {
                    WriteLiteral(LookupString(36178));
                    Write(Format.AsEnum(DSMTriangleSize.Regular));
                    WriteLiteral(LookupString(20898));
                }
                else if (MathPrecision.AlmostEqual(parameter.MeshSampling, 0.45))
                {
                    WriteLiteral(LookupString(36178));
                    Write(Format.AsEnum(DSMTriangleSize.Large));
                    WriteLiteral(LookupString(20898));
                }
                else
                {
                    WriteLiteral(LookupString(36178));
                    Write(LookupString(33124));
                    WriteLiteral(LookupString(20898));
                }
                WriteLiteral(LookupString(45730));
            }

            WriteLiteral(LookupString(31278));
            Write(Resources.MvsProcessing_DigitalSurfaceModel_Faces);
            WriteLiteral(LookupString(104932));
            Write(Format.AsNumberNoDecimalPlaces(faceCount));
            WriteLiteral(LookupString(128590));
            Write(Resources.MvsProcessing_DigitalSurfaceModel_Vertices);
            WriteLiteral(LookupString(104932));
            Write(Format.AsNumberNoDecimalPlaces(vertexCount));
            WriteLiteral(LookupString(31670));

            if (hasElevationData)
            {
                WriteLiteral(LookupString(32018));
                Write(Resources.MvsProcessing_DigitalSurfaceModel_MaxHeight);
                WriteLiteral(LookupString(38296));
                WriteLiteral(LookupString(40206));
                if (!double.IsNaN(maxElevation))
                {
                    Write(Format.AsDistance(maxElevation, settings.DistanceUnit, settings.DistanceUnitPrecision, true, (MathNumberFormat)null));
                }
                else
                {
                    Write(LookupString(33124));
                }
                WriteLiteral(LookupString(20898));
                WriteLiteral(LookupString(45730));

                WriteLiteral(LookupString(32018));
                Write(Resources.MvsProcessing_DigitalSurfaceModel_MinHeight);
                WriteLiteral(LookupString(38296));
                WriteLiteral(LookupString(40206));
                if (!double.IsNaN(minElevation))
                {
                    Write(Format.AsDistance(minElevation, settings.DistanceUnit, settings.DistanceUnitPrecision, true, (MathNumberFormat)null));
                }
                else
                {
                    Write(LookupString(33124));
                }
                WriteLiteral(LookupString(20898));
                WriteLiteral(LookupString(45730));

                WriteLiteral(LookupString(32018));
                Write(Resources.MvsProcessing_DigitalSurfaceModel_Area2D);
                WriteLiteral(LookupString(38296));
                WriteLiteral(LookupString(40206));
                if (!double.IsNaN(area2D))
                {
                    Write(Format.AsArea(area2D, settings.AreaUnit, settings.AreaUnitPrecision, true));
                }
                else
                {
                    Write(LookupString(33124));
                }
                WriteLiteral(LookupString(20898));
                WriteLiteral(LookupString(45730));

                WriteLiteral(LookupString(32018));
                Write(Resources.MvsProcessing_DigitalSurfaceModel_Perimeter2D);
                WriteLiteral(LookupString(38296));
                WriteLiteral(LookupString(40206));
                if (!double.IsNaN(perimeter2D))
                {
                    Write(Format.AsDistance(perimeter2D, settings.DistanceUnit, settings.DistanceUnitPrecision, true, (MathNumberFormat)null));
                }
                else
                {
                    Write(LookupString(33124));
                }
                WriteLiteral(LookupString(20898));
                WriteLiteral(LookupString(45730));
            }

            WriteLiteral(LookupString(128726));

            if (orthophoto == null)
            {
                return;
            }

            var deltaX = double.NaN;
            var deltaY = double.NaN;
            var rotationX = double.NaN;
            var rotationY = double.NaN;
            var xPixelSize = double.NaN;
            var yPixelSize = double.NaN;
            GeoreferencedImageExtensions.GetTransformationInfo(orthophoto, ref deltaX, ref deltaY, ref rotationX, ref rotationY, ref xPixelSize, ref yPixelSize);

            WriteLiteral(LookupString(27608));
            Write(Resources.MvsProcessing_Orthophoto_OrthophotoId);
            WriteLiteral(LookupString(89274));
            Write(orthophotoName);
            WriteLiteral(LookupString(21734));
            WriteLiteral(LookupString(128810));
            Write(Resources.MvsProcessing_Orthophoto_ImageProperties);
            WriteLiteral(LookupString(83012));
            Write(Resources.MvsProcessing_Orthophoto_TransformationParameters);
            WriteLiteral(LookupString(80278));

            Write(Resources.MvsProcessing_Orthophoto_Description);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (!string.IsNullOrEmpty(orthophotoDescription))
            {
                Write(orthophotoDescription);
            }
            else
            {
                Write(LookupString(33124));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(38316));
            Write(Resources.MvsProcessing_Orthophoto_DeltaX);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (double.IsNaN(deltaX))
            {
                Write(LookupString(33124));
            }
            else
            {
                Write(Format.AsDistance(deltaX, settings.DistanceUnit, settings.DistanceUnitPrecision, true, (MathNumberFormat)null));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(80390));
            Write(Resources.MvsProcessing_Orthophoto_DateTime);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (orthophoto != null)
            {
                Write(Format.AsDateTime(orthophoto.DateTime));
            }
            else
            {
                Write(LookupString(33124));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(38316));
            Write(Resources.MvsProcessing_Orthophoto_DeltaY);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (double.IsNaN(deltaY))
            {
                Write(LookupString(33124));
            }
            else
            {
                Write(Format.AsDistance(deltaY, settings.DistanceUnit, settings.DistanceUnitPrecision, true, (MathNumberFormat)null));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(80390));
            Write(Resources.MvsProcessing_Orthophoto_ImageGroup);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (!string.IsNullOrEmpty(imageGroupLabel))
            {
                Write(imageGroupLabel);
            }
            else
            {
                Write(LookupString(33124));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(38316));
            Write(Resources.MvsProcessing_Orthophoto_RotationX);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (!double.IsNaN(rotationX))
            {
                Write(Format.AsAngle(rotationX, settings.AngularUnit, settings.AngularUnitPrecision, true));
            }
            else
            {
                Write(LookupString(33124));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(80390));
            Write(Resources.MvsProcessing_Orthophoto_Orientation);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (string.IsNullOrEmpty(orientationName))
            {
                Write(LookupString(33124));
            }
            else
            {
                Write(orientationName);
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(38316));
            Write(Resources.MvsProcessing_Orthophoto_RotationY);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (double.IsNaN(rotationY))
            {
                Write(LookupString(33124));
            }
            else
            {
                Write(Format.AsAngle(rotationY, settings.AngularUnit, settings.AngularUnitPrecision, true));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(80390));
            Write(Resources.MvsProcessing_Orthophoto_ProcessingResolution);
            WriteLiteral(LookupString(76558));
            if (parameter != null)
            {
                Write(Format.AsEnum(parameter.Resolution));
            }
            else
            {
                Write(LookupString(33124));
            }
            WriteLiteral(LookupString(62748));

            Write(Resources.MvsProcessing_Orthophoto_XPixelSize);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (!double.IsNaN(xPixelSize))
            {
                Write(Format.AsDistance(xPixelSize, settings.DistanceUnit, settings.DistanceUnitPrecision, true, (MathNumberFormat)null));
            }
            else
            {
                Write(LookupString(33124));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(80390));
            Write(Resources.MvsProcessing_Orthophoto_Width);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (orthophoto == null)
            {
                Write(LookupString(33124));
            }
            else
            {
                Write(orthophoto.Width);
                WriteLiteral(LookupString(30260));
                Write(Abbreviation.ForPixel);
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(38316));
            Write(Resources.MvsProcessing_Orthophoto_YPixelSize);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (double.IsNaN(yPixelSize))
            {
                Write(LookupString(33124));
            }
            else
            {
                Write(Format.AsDistance(yPixelSize, settings.DistanceUnit, settings.DistanceUnitPrecision, true, (MathNumberFormat)null));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(80390));
            Write(Resources.MvsProcessing_Orthophoto_Height);
            WriteLiteral(LookupString(38296));
            WriteLiteral(LookupString(32844));
            if (orthophoto != null)
            {
                Write(orthophoto.Height);
                WriteLiteral(LookupString(30260));
                Write(Abbreviation.ForPixel);
            }
            else
            {
                Write(LookupString(33124));
            }
            WriteLiteral(LookupString(20898));

            WriteLiteral(LookupString(129512));

            if (orthophoto == null || orthophoto.Thumbnail == null)
            {
                return;
            }

            WriteLiteral(LookupString(81396));
            Write(Resources.MvsProcessing_Orthophoto_Orthophoto);
            WriteLiteral(LookupString(21734));
            var thumbnail = Convert.ToBase64String((byte[])orthophoto.Thumbnail);
            var thumbnailSource = string.Concat(LookupString(19218), thumbnail);
            WriteLiteral(LookupString(129670));
            Write(thumbnailSource);
            WriteLiteral(LookupString(129818));
        }

        private static CallSite<Func<CallSite, object, object>> CreateMemberSite(string memberName)
        {
            return CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(
                    CSharpBinderFlags.None,
                    memberName,
                    Type.GetTypeFromHandle(TypeHandleLookupHost.HandleResolver.XI3em4COTjjTJ(33554737)),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
        }

        internal static string LookupString(int id)
        {
            return ResourceKeys.TokenResolver.qZdWvqGMnV(id);
        }

        internal static void InitializeStartup()
        {
            Bootstrap.NJOADhoFiIhdt67r9V.iZYem4Mz6dPn2();
        }

        private static class CallSiteCache
        {
            public static CallSite<Func<CallSite, object, object>> processingResultSite;
            public static CallSite<Func<CallSite, object, object>> kernelResultSite;
            public static CallSite<Func<CallSite, object, object>> unitSettingsSite;
            public static CallSite<Func<CallSite, object, object>> memberSite;
        }
    }
}
