namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;
    

    /// <summary>
    /// Metadata for <see cref="IMvsKernelResult"/>.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class MvsKernelResultMetadata : MetadataObject
    {
        /// <summary>
        /// Lazy loaded dictionary of properties.
        /// </summary>
        private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties)	;	
		private static EqualsBuilder<IMvsKernelResult> EqualsBuilder = new EqualsBuilder<IMvsKernelResult>()
            .Include(_ => _.AprioriCameraInteriorOrientation)
            .Include(_ => _.CameraInteriorOrientation)
            .Include(_ => _.CameraIntrinsicCalibrationMode)
            .Include(_ => _.MeanRMSReprojectionError)
            .Include(_ => _.TiePointCount)
            .Include(_ => _.MeanObservationCount)
            .Include(_ => _.MedianObservationCount)
            .Include(_ => _.MinimumObservationCount)
            .Include(_ => _.MaximumObservationCount)
            .Include(_ => _.SparsePointCloud)
            .Include(_ => _.DensePointCloud)
            .Include(_ => _.DensePointCloudSlices)
            .Include(_ => _.DSM)
            .Include(_ => _.DSMTinMesh)
            .Include(_ => _.DTM)
            .Include(_ => _.DTMTinMesh)
            .Include(_ => _.Orthophoto)
            .Include(_ => _.OrthophotoImageData)
            .Include(_ => _.GroundControlPoints)
            .Include(_ => _.VerificationGroundControlPoints).Compile();	

        /// <summary>
        /// Initializes a new instance of the <see cref="MvsKernelResultMetadata"/> class.
        /// </summary>
        public MvsKernelResultMetadata()
        {
            
        }

        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <inheritdoc/>
        public override Type DomType => typeof(MvsKernelResult);

        /// <inheritdoc/>
        public override Type InterfaceType => typeof(IMvsKernelResult);

        /// <summary>
        /// Are the two instances equal by value.
        /// </summary>
        /// <param name="a">One of IMvsKernelResult to compare.</param>
        /// <param name="b">Another IMvsKernelResult to compare.</param>
        /// <returns>true if the two instances are equal by value.</returns>
        public static bool AreEqual(IMvsKernelResult a, IMvsKernelResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);	
        }	
		
        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IMvsKernelResult, b as IMvsKernelResult);
        }		

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
            {
                    { "AprioriCameraInteriorOrientation", new PropertyMetadata<IMvsKernelResult, IInteriorOrientation>("AprioriCameraInteriorOrientation", null, CheckedConstraints<IInteriorOrientation>.Empty, EnforcedConstraints<IInteriorOrientation>.Empty, false) },
                    { "CameraInteriorOrientation", new PropertyMetadata<IMvsKernelResult, IInteriorOrientation>("CameraInteriorOrientation", null, CheckedConstraints<IInteriorOrientation>.Empty, EnforcedConstraints<IInteriorOrientation>.Empty, false) },
                    { "CameraIntrinsicCalibrationMode", new PropertyMetadata<IMvsKernelResult, CameraIntrinsicCalibrationMode>("CameraIntrinsicCalibrationMode", null, CheckedConstraints<CameraIntrinsicCalibrationMode>.Empty, EnforcedConstraints<CameraIntrinsicCalibrationMode>.Empty, false) },
                    { "CameraPoses", new PropertyMetadata<IMvsKernelResult, Dictionary<string, ICameraPose>>("CameraPoses", null, CheckedConstraints<Dictionary<string, ICameraPose>>.Empty, EnforcedConstraints<Dictionary<string, ICameraPose>>.Empty, false) },
                    { "MeanRMSReprojectionError", new PropertyMetadata<IMvsKernelResult, double>("MeanRMSReprojectionError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                    { "TiePointCount", new PropertyMetadata<IMvsKernelResult, int>("TiePointCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
                    { "MeanObservationCount", new PropertyMetadata<IMvsKernelResult, double>("MeanObservationCount", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                    { "MedianObservationCount", new PropertyMetadata<IMvsKernelResult, int>("MedianObservationCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
                    { "MinimumObservationCount", new PropertyMetadata<IMvsKernelResult, int>("MinimumObservationCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
                    { "MaximumObservationCount", new PropertyMetadata<IMvsKernelResult, int>("MaximumObservationCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
                    { "SparsePointCloud", new PropertyMetadata<IMvsKernelResult, IShape>("SparsePointCloud", null, CheckedConstraints<IShape>.Empty, EnforcedConstraints<IShape>.Empty, false) },
                    { "DensePointCloudBinary", new PropertyMetadata<IMvsKernelResult, List<byte[]>>("DensePointCloudBinary", null, CheckedConstraints<List<byte[]>>.Empty, EnforcedConstraints<List<byte[]>>.Empty, false) },
                    { "DensePointCloud", new PropertyMetadata<IMvsKernelResult, IShape>("DensePointCloud", null, CheckedConstraints<IShape>.Empty, EnforcedConstraints<IShape>.Empty, false) },
                    { "DensePointCloudSlices", new PropertyMetadata<IMvsKernelResult, List<Guid>>("DensePointCloudSlices", null, CheckedConstraints<List<Guid>>.Empty, EnforcedConstraints<List<Guid>>.Empty, false) },
                    { "DSM", new PropertyMetadata<IMvsKernelResult, ISurface>("DSM", null, CheckedConstraints<ISurface>.Empty, EnforcedConstraints<ISurface>.Empty, false) },
                    { "DSMTinMesh", new PropertyMetadata<IMvsKernelResult, Guid>("DSMTinMesh", null, CheckedConstraints<Guid>.Empty, EnforcedConstraints<Guid>.Empty, false) },
                    { "DTM", new PropertyMetadata<IMvsKernelResult, ISurface>("DTM", null, CheckedConstraints<ISurface>.Empty, EnforcedConstraints<ISurface>.Empty, false) },
                    { "DTMTinMesh", new PropertyMetadata<IMvsKernelResult, Guid>("DTMTinMesh", null, CheckedConstraints<Guid>.Empty, EnforcedConstraints<Guid>.Empty, false) },
                    { "Orthophoto", new PropertyMetadata<IMvsKernelResult, IGeoreferencedImage>("Orthophoto", null, CheckedConstraints<IGeoreferencedImage>.Empty, EnforcedConstraints<IGeoreferencedImage>.Empty, false) },
                    { "OrthophotoImageData", new PropertyMetadata<IMvsKernelResult, Guid>("OrthophotoImageData", null, CheckedConstraints<Guid>.Empty, EnforcedConstraints<Guid>.Empty, false) },
                    { "GroundControlPoints", new PropertyMetadata<IMvsKernelResult, List<IStereoPair>>("GroundControlPoints", null, CheckedConstraints<List<IStereoPair>>.Empty, EnforcedConstraints<List<IStereoPair>>.Empty, false) },
                    { "VerificationGroundControlPoints", new PropertyMetadata<IMvsKernelResult, List<IStereoPair>>("VerificationGroundControlPoints", null, CheckedConstraints<List<IStereoPair>>.Empty, EnforcedConstraints<List<IStereoPair>>.Empty, false) },
            };
        }
    }
}
