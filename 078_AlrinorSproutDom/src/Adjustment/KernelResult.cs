using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
namespace Alrinor.Sprout.Dom.Adjustment
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [MetadataType(typeof(KernelResultMetadata))]
    public sealed class KernelResult: DomainObject, IKernelResult, IMetadataProvider, IEquatable<IKernelResult>, IEquatable<KernelResult>
    {
        #region static fields...

        /// <summary>
        /// A string builder.
        /// </summary>
        private static ToStringBuilder<KernelResult> ToStringBuilder;

        /// <summary>
        /// An equals builder.
        /// </summary>
        private static EqualsBuilder<KernelResult> EqualsBuilder;
        
        /// <summary>
        /// A hash code builder.
        /// </summary>
        private static HashCodeBuilder<KernelResult> HashCodeBuilder;
        
        #endregion
        
        #region fields...
        
        [DataMember(Name = "S")]
        private List<ITechnicalPoint> stations;
        
        [DataMember(Name = "M")]
        private List<IMeasurement> measurements;
        
        [DataMember(Name = "IS")]
        private List<ITechnicalPoint> inputStations;
        
        [DataMember(Name = "asfc")]
        private double adjustedScaleFactorCorrection;
        
        [DataMember(Name = "asfcr")]
        private double adjustedScaleFactorCorrectionResidual;
        
        [DataMember(Name = "sdasfc")]
        private double standardDeviationAdjustedScaleFactorCorrection;
        
        [DataMember(Name = "arcc")]
        private double adjustedRefractionCoefficientCorrection;
        
        [DataMember(Name = "arccr")]
        private double adjustedRefractionCoefficientCorrectionResidual;
        
        [DataMember(Name = "sdarccr")]
        private double standardDeviationRefractionCoefficientCorrection;
        
        [DataMember(Name = "agnssrxc")]
        private double adjustedGNSSRotationXCorrection;
        
        [DataMember(Name = "agnssrxcr")]
        private double adjustedGNSSRotationXCorrectionResidual;
        
        [DataMember(Name = "sdagnssrxc")]
        private double standardDeviationAdjustedGNSSRotationXCorrection;
        
        [DataMember(Name = "agnssryc")]
        private double adjustedGNSSRotationYCorrection;
        
        [DataMember(Name = "agnssrycr")]
        private double adjustedGNSSRotationYCorrectionResidual;
        
        [DataMember(Name = "sdagnssryc")]
        private double standardDeviationAdjustedGNSSRotationYCorrection;
        
        [DataMember(Name = "agnssrzc")]
        private double adjustedGNSSRotationZCorrection;
        
        [DataMember(Name = "agnssrzcr")]
        private double adjustedGNSSRotationZCorrectionResidual;
        
        [DataMember(Name = "sdagnssrzc")]
        private double standardDeviationAdjustedGNSSRotationZCorrection;
        
        [DataMember(Name = "agnsssfc")]
        private double adjustedGNSSScaleFactorCorrection;
        
        [DataMember(Name = "agnsssfr")]
        private double adjustedGNSSScaleFactorCorrectionResidual;
        
        [DataMember(Name = "sdagnsssfc")]
        private double standardDeviationAdjustedGNSSScaleFactorCorrection;
        
        #endregion
        
        #region public...
        #region properties...
        
        public List<ITechnicalPoint> Stations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(List<ITechnicalPoint>);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set{}
        }
        
        public List<IMeasurement> Measurements
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(List<IMeasurement>);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set{}
        }
        
        public List<ITechnicalPoint> InputStations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(List<ITechnicalPoint>);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedScaleFactorCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedScaleFactorCorrectionResidual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double StandardDeviationAdjustedScaleFactorCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedRefractionCoefficientCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedRefractionCoefficientCorrectionResidual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double StandardDeviationRefractionCoefficientCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedGNSSRotationXCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedGNSSRotationXCorrectionResidual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double StandardDeviationAdjustedGNSSRotationXCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedGNSSRotationYCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedGNSSRotationYCorrectionResidual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double StandardDeviationAdjustedGNSSRotationYCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedGNSSRotationZCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedGNSSRotationZCorrectionResidual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double StandardDeviationAdjustedGNSSRotationZCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedGNSSScaleFactorCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double AdjustedGNSSScaleFactorCorrectionResidual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        
        public double StandardDeviationAdjustedGNSSScaleFactorCorrection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
            return default(double);

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{}
        }
        #endregion properties...
		#region methods...
        /// <summary>
        /// <see cref="System.Object.ToString"/>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
        return default(string);
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="KernelResult"/> instances are 
        /// considered equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(KernelResult other)
        {
        return true;
        }
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> instances are 
        /// considered equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
        return true;
        }
				
        /// <summary>
        /// Determines whether the specified <see cref="IKernelResult"/> instances are 
        /// considered equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(IKernelResult other)
        {
        return true;
        }
        /// <summary>
        /// <see cref="System.Object.GetHashCode"/>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
        return default(int);
        } 
		#endregion methods...
        #endregion
        #region constructors and destructor...
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KernelResult()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static KernelResult()
        {
            ToStringBuilder = new ToStringBuilder<KernelResult>().IncludeAllPublic().Compile();
            
            EqualsBuilder = new EqualsBuilder<KernelResult>()
                .Include(x => x.AdjustedScaleFactorCorrection)
                .Include(x => x.AdjustedScaleFactorCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedScaleFactorCorrection)
                .Include(x => x.AdjustedRefractionCoefficientCorrection)
                .Include(x => x.AdjustedRefractionCoefficientCorrectionResidual)
                .Include(x => x.StandardDeviationRefractionCoefficientCorrection)
                .Include(x => x.AdjustedGNSSRotationXCorrection)
                .Include(x => x.AdjustedGNSSRotationXCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedGNSSRotationXCorrection)
                .Include(x => x.AdjustedGNSSRotationYCorrection)
                .Include(x => x.AdjustedGNSSRotationYCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedGNSSRotationYCorrection)
                .Include(x => x.AdjustedGNSSRotationZCorrection)
                .Include(x => x.AdjustedGNSSRotationZCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedGNSSRotationZCorrection)
                .Include(x => x.AdjustedGNSSScaleFactorCorrection)
                .Include(x => x.AdjustedGNSSScaleFactorCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedGNSSScaleFactorCorrection)
                .Compile();
            
            HashCodeBuilder = new HashCodeBuilder<KernelResult>()
                .Include(x => x.AdjustedScaleFactorCorrection)
                .Include(x => x.AdjustedScaleFactorCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedScaleFactorCorrection)
                .Include(x => x.AdjustedRefractionCoefficientCorrection)
                .Include(x => x.AdjustedRefractionCoefficientCorrectionResidual)
                .Include(x => x.StandardDeviationRefractionCoefficientCorrection)
                .Include(x => x.AdjustedGNSSRotationXCorrection)
                .Include(x => x.AdjustedGNSSRotationXCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedGNSSRotationXCorrection)
                .Include(x => x.AdjustedGNSSRotationYCorrection)
                .Include(x => x.AdjustedGNSSRotationYCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedGNSSRotationYCorrection)
                .Include(x => x.AdjustedGNSSRotationZCorrection)
                .Include(x => x.AdjustedGNSSRotationZCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedGNSSRotationZCorrection)
                .Include(x => x.AdjustedGNSSScaleFactorCorrection)
                .Include(x => x.AdjustedGNSSScaleFactorCorrectionResidual)
                .Include(x => x.StandardDeviationAdjustedGNSSScaleFactorCorrection)
                .Compile();
        }
        
        #endregion
        #region types...
        #endregion
    }
}
