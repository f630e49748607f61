namespace Alrinor.Sprout.Dom {
    using System;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;
    using Alrinor.Sprout.Utility;
    
    
    /// <summary>
    /// Metadata for the <see cref="Result"/> entity.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ResultMetadata : MetadataObject {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        
        /// <exclude/>
        public static class ResultKind
        {
            
            /// <exclude/>
            public const string GNSSProcessingResult = "GNSSProcessingResult";
            
            /// <exclude/>
            public const string Loops = "Loops";
            
            /// <exclude/>
            public const string MvsProcessingResult = "MvsProcessingResult";
            
            /// <exclude/>
            public const string NetworkAdjustment = "NetworkAdjustment";
            
            /// <exclude/>
            public const string PreAnalysis = "PreAnalysis";
            
            /// <exclude/>
            public const string TimeSeriesPointResult = "TimeSeriesPointResult";
            
            /// <exclude/>
            public const string Unknown = "";
        }
        
        private static readonly EqualsBuilder<IResult> EqualsBuilder = new EqualsBuilder<IResult>()
                .Include(a => a.Name)
                .Include(a => a.ResultKind)
                .Include(a => a.Created)
                .Compile();
        
        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }
        
        /// <inheritdoc />
        public override Type DomType {
            get {
                return typeof(Result);
            }
        }
        
        /// <inheritdoc />
        public override Type InterfaceType {
            get {
                return typeof(IResult);
            }
        }

        /// <inheritdoc />
        public static Boolean AreEqual(IResult a, IResult b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override Boolean AreInterfaceEqual(Object a, Object b) {
            return AreEqual(a as IResult, b as IResult);
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            var properties = new Dictionary<string, IPropertyMetadata>();
            
            properties.Add(
                "Name",
                new PropertyMetadata<IResult, string>(
                    nameof(IResult.Name),                                        // PropertyName
                    default(MeasureBase),                                        // Measure
                    new CheckedConstraints<string>(                              // CheckedConstraints
                        new NotNullConstraint(),
                        new NotEmptyConstraint()),
                    EnforcedConstraints<string>.Empty,                           // EnforcedConstraints 
                    setProtected: false));                                      // IsHistoryData
            
            properties.Add(
                "ResultKind",
                new PropertyMetadata<IResult, string>(
                    nameof(IResult.ResultKind),                                  // PropertyName
                    default(MeasureBase),                                        // Measure
                    new CheckedConstraints<string>(                              // CheckedConstraints
                        new NotNullConstraint()),
                    EnforcedConstraints<string>.Empty,                           // EnforcedConstraints 
                    setProtected: false));                                      // IsHistoryData
            
            properties.Add(
                "Created",
                new PropertyMetadata<IResult, System.DateTime>(
                    nameof(IResult.Created),                                     // PropertyName
                    new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), // Measure
                    CheckedConstraints<System.DateTime>.Empty,                   // CheckedConstraints
                    EnforcedConstraints<System.DateTime>.Empty,                  // EnforcedConstraints 
                    setProtected: false));                                      // IsHistoryData
            
            properties.Add(
                "BlobKey",
                new PropertyMetadata<IResult, string>(
                    nameof(IResult.BlobKey),                                     // PropertyName
                    default(MeasureBase),                                        // Measure
                    CheckedConstraints<string>.Empty,                            // CheckedConstraints
                    EnforcedConstraints<string>.Empty,                           // EnforcedConstraints 
                    setProtected: false));                                      // IsHistoryData
            
            return properties;
        }
        
        public ResultMetadata() : 
                base() {
        }
    }
}
