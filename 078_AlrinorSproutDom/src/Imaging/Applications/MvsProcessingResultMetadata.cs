namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Constraints = Alrinor.Sprout.Model.Constraints;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System;
    using NLog;

    #region Generated code for metadata of MvsProcessingResultMetadata

    /// <summary>
    /// <para>Metadata for class MvsProcessingResult</para>
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class MvsProcessingResultMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        
        /// <summary>
        /// Singleton instance of property metadata for deep equality.
        /// </summary>
        [NonSerialized]
        private static EqualsBuilder<IMvsProcessingResult> EqualsBuilder = new EqualsBuilder<IMvsProcessingResult>().

          Include(obj => obj.ProcessingTask).
          Include(obj => obj.ImageGroup).
          Include(obj => obj.MvsApplication).
          Include(obj => obj.DenseReconstructionResult).
          Include(obj => obj.DensePointCloudRevision).
          Include(obj => obj.Parameter).
          Include(obj => obj.Statistics)

            ;
        
        /// <summary>
        /// Gets a collection of metadata for properties.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        { 
            get { return properties.Value; }
        }
        /// <summary>
        /// Gets the type of instance.
        /// </summary>
        /// <value>The type of the instance.</value>
        public override Type DomType
        {
            get { return typeof(MvsProcessingResult); }
        }

        /// <summary>
        /// Gets the type of interface.
        /// </summary>
        /// <value>The type of the interface.</value>
        public override Type InterfaceType
        {
            get { return typeof(IMvsProcessingResult); }
        }

        /// <summary>
        /// Determines whether the specified instances are equal.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns> true, if the objects are equal, otherwise false.</returns>
        /// <remarks>Unlike <see cref="IEquatable&lt;IMvsProcessingResult&gt;" />, all properties are compared and independent from ReadOnly attribute.</remarks>
        public static bool AreEqual(IMvsProcessingResult a, IMvsProcessingResult b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
               return JobResultMetadata.AreEqual(a, b);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified instances are equal.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns> true, if the objects are equal, otherwise false.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IMvsProcessingResult, b as IMvsProcessingResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(JobResult)))
            {
                { "ProcessingTask", new PropertyMetadata<IMvsProcessingResult, MvsProcessingTask>("ProcessingTask", null, Model.Constraints.CheckedConstraints<MvsProcessingTask>.Empty, Model.Constraints.EnforcedConstraints<MvsProcessingTask>.Empty, false) },
                { "ImageGroup", new PropertyMetadata<IMvsProcessingResult, string>("ImageGroup", null, Model.Constraints.CheckedConstraints<string>.Empty, Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "MvsApplication", new PropertyMetadata<IMvsProcessingResult, IMvsApplication>("MvsApplication", null, Model.Constraints.CheckedConstraints<IMvsApplication>.Empty, Model.Constraints.EnforcedConstraints<IMvsApplication>.Empty, false) },
                { "DenseReconstructionResult", new PropertyMetadata<IMvsProcessingResult, string>("DenseReconstructionResult", null, Model.Constraints.CheckedConstraints<string>.Empty, Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "DensePointCloudRevision", new PropertyMetadata<IMvsProcessingResult, string>("DensePointCloudRevision", null, Model.Constraints.CheckedConstraints<string>.Empty, Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "Parameter", new PropertyMetadata<IMvsProcessingResult, IMvsProcessingParameter>("Parameter", null, Model.Constraints.CheckedConstraints<IMvsProcessingParameter>.Empty, Model.Constraints.EnforcedConstraints<IMvsProcessingParameter>.Empty, false) },
                { "Statistics", new PropertyMetadata<IMvsProcessingResult, IMvsProcessingStatistics>("Statistics", null, Model.Constraints.CheckedConstraints<IMvsProcessingStatistics>.Empty, Model.Constraints.EnforcedConstraints<IMvsProcessingStatistics>.Empty, false) }
            };
        }
    }
    #endregion
}
