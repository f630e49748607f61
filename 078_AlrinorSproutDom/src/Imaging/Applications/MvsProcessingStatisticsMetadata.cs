namespace Alrinor.Sprout.Dom.Imaging.Applications {

    /// <summary>
    /// <para>
    /// A dynamically typed metadata entry for dom elements
    /// </para>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.Serializable]
    public sealed class MvsProcessingStatisticsMetadata : Alrinor.Sprout.Model.MetadataObject {

        private static System.Lazy<System.Collections.Generic.IDictionary<System.String, Alrinor.Sprout.Model.IPropertyMetadata>>
        properties;

        static MvsProcessingStatisticsMetadata() {
            properties = new System.Lazy<System.Collections.Generic.IDictionary<System.String, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IMvsProcessingStatistics>()
            .Include(v => v.NumberOfCameraPoses)
            .Include(v => v.NumberOfGCPs)
            .Include(v => v.NumberOfVGCPs)
            .Include(v => v.SparsePointCount)
            .Include(v => v.DensePointCount)
            .Include(v => v.DSMVertexCount)
            .Include(v => v.DSMFaceCount)
            .Include(v => v.DTMVertexCount)
            .Include(v => v.DTMFaceCount)
            .Include(v => v.OrthophotoWidth)
            .Include(v => v.OrthophotoHeight)
            .Include(v => v.UsedCameraIntrinsicCalibrationMode)
            .Include(v => v.UsedCameraDistortionModel)
            .Compile();
        }

        private static Alrinor.Sprout.Utility.EqualsBuilder<IMvsProcessingStatistics> EqualsBuilder;

        /// <summary>
        /// Compares two object instances for value equality.
        /// </summary>
        /// <param name="a">The left instance.</param>
        /// <param name="b">The right instance.</param>
        /// <returns>True, if both instances are value equal, else false.</returns>
        public static bool AreEqual(IMvsProcessingStatistics a, IMvsProcessingStatistics b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Compares two object instances for value equality.
        /// </summary>
        /// <param name="a">The left instance.</param>
        /// <param name="b">The right instance.</param>
        /// <returns>True, if both instances are value equal, else false.</returns>
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual((a as IMvsProcessingStatistics), (b as IMvsProcessingStatistics));
        }

        public override System.Collections.Generic.IDictionary<System.String, Alrinor.Sprout.Model.IPropertyMetadata>
        Properties {
            get { return properties.Value; }
        }

        private static System.Collections.Generic.Dictionary<System.String, Alrinor.Sprout.Model.IPropertyMetadata>
        CreateProperties() {
            return new System.Collections.Generic.Dictionary<System.String, Alrinor.Sprout.Model.IPropertyMetadata> { { @"Iteration", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask>(@"Iteration", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask>.Empty, false) }, { @"NumberOfCameraPoses", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int32>(@"NumberOfCameraPoses", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int32>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int32>.Empty, false) }, { @"NumberOfGCPs", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int32>(@"NumberOfGCPs", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int32>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int32>.Empty, false) }, { @"NumberOfVGCPs", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int32>(@"NumberOfVGCPs", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int32>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int32>.Empty, false) }, { @"SparsePointCount", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int64>(@"SparsePointCount", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int64>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int64>.Empty, false) }, { @"DensePointCount", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int64>(@"DensePointCount", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int64>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int64>.Empty, false) }, { @"DSMVertexCount", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int64>(@"DSMVertexCount", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int64>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int64>.Empty, false) }, { @"DSMFaceCount", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int64>(@"DSMFaceCount", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int64>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int64>.Empty, false) }, { @"DTMVertexCount", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int64>(@"DTMVertexCount", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int64>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int64>.Empty, false) }, { @"DTMFaceCount", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int64>(@"DTMFaceCount", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int64>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int64>.Empty, false) }, { @"OrthophotoWidth", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int32>(@"OrthophotoWidth", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int32>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int32>.Empty, false) }, { @"OrthophotoHeight", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, System.Int32>(@"OrthophotoHeight", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int32>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int32>.Empty, false) }, { @"UsedCameraIntrinsicCalibrationMode", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode>(@"UsedCameraIntrinsicCalibrationMode", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode>.Empty, false) }, { @"UsedCameraDistortionModel", new Alrinor.Sprout.Model.PropertyMetadata<IMvsProcessingStatistics, Alrinor.Sprout.Dom.Imaging.CameraDistortionModel>(@"UsedCameraDistortionModel", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Imaging.CameraDistortionModel>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Imaging.CameraDistortionModel>.Empty, false) } };
        }

        public override System.Type
        DomType {
            get { return typeof(Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingStatistics); }
        }

        public override System.Type
        InterfaceType {
            get { return typeof(Alrinor.Sprout.Dom.Imaging.Applications.IMvsProcessingStatistics); }
        }

        public MvsProcessingStatisticsMetadata() {
        }
    }
}
