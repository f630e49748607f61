using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Contains GNSS attitude information.
    /// </summary>
    /// <remarks>
    /// This class represents the GNSS-derived attitude, which is typically captured at the rate of the GNSS
    /// IMU (i.e. 200 Hz).  It differs from the CGO attitude or GO attitude, which is captured at the camera
    /// integration rate (i.e. ~20 Hz)
    /// </remarks>
    [Serializable]
    [MetadataType(typeof(GNSSAttitudeInfoMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSAttitudeInfo : DomainObject, IGNSSAttitudeInfo, IMetadataProvider, System.IEquatable<IGNSSAttitudeInfo>, System.IEquatable<GNSSAttitudeInfo>
    {
        [System.Diagnostics.DebuggerStepThrough]
        public GNSSAttitudeInfo()
            : base()
        {
            this.attitude = Alrinor.Sprout.Math.Quaternion4D.Identity;

            this.maximumTilt = System.Double.NaN;
            
            this.maximumTiltQuality = System.Double.NaN;
            
            this.angularVelocityNorthing = System.Double.NaN;
            
            this.angularVelocityEasting = System.Double.NaN;
            
            this.angularVelocityUp = System.Double.NaN;
            
            this.leverArmNorthing = System.Double.NaN;
            
            this.leverArmEasting = System.Double.NaN;
            
            this.leverArmUp = System.Double.NaN;
        }

        public GNSSAttitudeInfo(GNSSAttitudeInfo other)
            : base()
        {
            // Fields initialized here
            this.attitude = Alrinor.Sprout.Math.Quaternion4D.Identity;

            this.maximumTilt = System.Double.NaN;
            
            this.maximumTiltQuality = System.Double.NaN;
            
            this.angularVelocityNorthing = System.Double.NaN;
            
            this.angularVelocityEasting = System.Double.NaN;
            
            this.angularVelocityUp = System.Double.NaN;
            
            this.leverArmNorthing = System.Double.NaN;
            
            this.leverArmEasting = System.Double.NaN;
            
            this.leverArmUp = System.Double.NaN;

            CloneFrom(other);
        }

        // Fields
        [DataMember(Name = "a")]
        private Alrinor.Sprout.Math.Quaternion4D attitude = Alrinor.Sprout.Math.Quaternion4D.Identity;

        [DataMember(Name = "AQ")]
        private IQuality attitudeQuality;

        [DataMember(Name = "mt")]
        private double maximumTilt = System.Double.NaN;

        [DataMember(Name = "mtq")]
        private double maximumTiltQuality = System.Double.NaN;

        [DataMember(Name = "vn")]
        private double angularVelocityNorthing = System.Double.NaN;

        [DataMember(Name = "ve")]
        private double angularVelocityEasting = System.Double.NaN;

        [DataMember(Name = "vu")]
        private double angularVelocityUp = System.Double.NaN;

        [DataMember(Name = "AVQ")]
        private IQuality angularVelocityQuality;

        [DataMember(Name = "lan")]
        private double leverArmNorthing = System.Double.NaN;

        [DataMember(Name = "lae")]
        private double leverArmEasting = System.Double.NaN;

        [DataMember(Name = "lau")]
        private double leverArmUp = System.Double.NaN;

        /// <summary>
        /// Gets or sets attitude.
        /// </summary>
        /// <value>
        /// The attitude quaternion.
        /// </value>
        /// <remarks>
        /// The attitude quaternion describes the rotation between the object frame and the reference frame.
        /// It can be transformed into a rotation matrix as follows:
        /// 
        /// R[0][0] = q[0]*q[0] + q[1]*q[1] - q[2]*q[2] - q[3]*q[3];
        /// R[0][1] = 2 * (q[1] * q[2] - q[0] * q[3]);
        /// R[0][2] = 2 * (q[1] * q[3] + q[0] * q[2]);
        /// R[1][0] = 2 * (q[1] * q[2] + q[0] * q[3]);
        /// R[1][1] = q[0]*q[0] - q[1]*q[1] + q[2]*q[2] - q[3]*q[3];
        /// R[1][2] = 2 * (q[2] * q[3] - q[0] * q[1]);
        /// R[2][0] = 2 * (q[1] * q[3] - q[0] * q[2]);
        /// R[2][1] = 2 * (q[2] * q[3] + q[0] * q[1]);
        /// R[2][2] = q[0]*q[0] - q[1]*q[1] - q[2]*q[2] + q[3]*q[3];                   
        /// </remarks>
        public Alrinor.Sprout.Math.Quaternion4D Attitude
        {
            get => this.attitude;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.attitude = value;            }
        }

        /// <summary>
        /// Gets or sets attitudeQuality.
        /// </summary>
        /// <value>
        /// Attitude _quality.
        /// </value>
        public IQuality AttitudeQuality
        {
            get => this.attitudeQuality;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.attitudeQuality = value;            }
        }

        /// <summary>
        /// Gets or sets maximumTilt.
        /// </summary>
        /// <value>
        /// Maximum tilt.
        /// </value>
        public double MaximumTilt
        {
            get => this.maximumTilt;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.maximumTilt = value;            }
        }

        /// <summary>
        /// Gets or sets maximumTiltQuality.
        /// </summary>
        /// <value>
        /// Maximum tilt weight.
        /// </value>
        public double MaximumTiltQuality
        {
            get => this.maximumTiltQuality;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.maximumTiltQuality = value;            }
        }

        /// <summary>
        /// Gets or sets angular velocity northing.
        /// </summary>
        /// <value>
        /// The angular velocty northing.
        /// </value>
        public double AngularVelocityNorthing
        {
            get => this.angularVelocityNorthing;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.angularVelocityNorthing = value;            }
        }

        /// <summary>
        /// Gets or sets angular velocity easting.
        /// </summary>
        /// <value>
        /// The angular velocity easting.
        /// </value>
        public double AngularVelocityEasting
        {
            get => this.angularVelocityEasting;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.angularVelocityEasting = value;            }
        }

        /// <summary>
        /// Gets or sets angular velocity up.
        /// </summary>
        /// <value>
        /// The angular velocity up.
        /// </value>
        public double AngularVelocityUp
        {
            get => this.angularVelocityUp;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.angularVelocityUp = value;            }
        }

        /// <summary>
        /// Gets or sets angular velocityQuality.
        /// </summary>
        /// <value>
        /// Angular velocity _quality.
        /// </value>
        public IQuality AngularVelocityQuality
        {
            get => this.angularVelocityQuality;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.angularVelocityQuality = value;            }
        }

        /// <summary>
        /// Gets or sets the northing of the GNSS-to-IMU lever arm.
        /// </summary>
        /// <value>
        /// The lever arm northing.
        /// </value>
        public double LeverArmNorthing
        {
            get => this.leverArmNorthing;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.leverArmNorthing = value;            }
        }

        /// <summary>
        /// Gets or sets the easting of the GNSS-to-IMU lever arm.
        /// </summary>
        /// <value>
        /// The lever arm easting.
        /// </value>
        public double LeverArmEasting
        {
            get => this.leverArmEasting;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.leverArmEasting = value;            }
        }

        /// <summary>
        /// Gets or sets the up of the GNSS-to-IMU lever arm.
        /// </summary>
        /// <value>
        /// The lever arm up.
        /// </value>
        public double LeverArmUp
        {
            get => this.leverArmUp;
            [System.Diagnostics.DebuggerStepThrough]
            set { ThrowIfReadOnly();                this.leverArmUp = value;            }
        }

        /// <summary>
        /// Required to support comparisons on collections of types that implement this interface.
        /// </summary>
        #region Equality

        public bool Equals(GNSSAttitudeInfo other)
        {
            if (!ReferenceEquals(other, null))
            {
                if (ReferenceEquals(this, other))
                    return true;

                if (other.GetType() == this.GetType())
                    return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSAttitudeInfo);
        }

        public bool Equals(IGNSSAttitudeInfo other)
        {
            return GNSSAttitudeInfoMetadata.AreEqual(this, other);
        }

        #endregion Equality

        #region Dynamic Hashing (generated)

        private static Alrinor.Sprout.Utility.EqualsBuilder<GNSSAttitudeInfo> EqualsBuilder;
        private static Alrinor.Sprout.Utility.HashCodeBuilder<GNSSAttitudeInfo> HashCodeBuilder;

        static GNSSAttitudeInfo()
        {
            var tmp0_ = new Alrinor.Sprout.Utility.EqualsBuilder<GNSSAttitudeInfo>();
            { ParameterExpression tmp2_ = Expression.Parameter(typeof(GNSSAttitudeInfo), "obj");

                                                                EqualsBuilder =
                                
                tmp0_.Include<Alrinor.Sprout.Math.Quaternion4D>(Expression.Lambda<Func<GNSSAttitudeInfo, Alrinor.Sprout.Math.Quaternion4D>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_Attitude", new System.Type[] { })), tmp2_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_MaximumTilt", new System.Type[] { })), tmp2_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_MaximumTiltQuality", new System.Type[] { })), tmp2_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_AngularVelocityNorthing", new System.Type[] { })), tmp2_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_AngularVelocityEasting", new System.Type[] { })), tmp2_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_AngularVelocityUp", new System.Type[] { })), tmp2_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_LeverArmNorthing", new System.Type[] { })), tmp2_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_LeverArmEasting", new System.Type[] { })), tmp2_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp2_, typeof(GNSSAttitudeInfo).GetMethod("get_LeverArmUp", new System.Type[] { })), tmp2_)).
                Compile();

            }
            var tmp1_ = new Alrinor.Sprout.Utility.HashCodeBuilder<GNSSAttitudeInfo>();
            { ParameterExpression tmp3_ = Expression.Parameter(typeof(GNSSAttitudeInfo), "obj");

                                                                HashCodeBuilder =
                                
                tmp1_.Include<Alrinor.Sprout.Math.Quaternion4D>(Expression.Lambda<Func<GNSSAttitudeInfo, Alrinor.Sprout.Math.Quaternion4D>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_Attitude", new System.Type[] { })), tmp3_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_MaximumTilt", new System.Type[] { })), tmp3_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_MaximumTiltQuality", new System.Type[] { })), tmp3_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_AngularVelocityNorthing", new System.Type[] { })), tmp3_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_AngularVelocityEasting", new System.Type[] { })), tmp3_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_AngularVelocityUp", new System.Type[] { })), tmp3_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_LeverArmNorthing", new System.Type[] { })), tmp3_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_LeverArmEasting", new System.Type[] { })), tmp3_)).
                Include<double>(Expression.Lambda<Func<GNSSAttitudeInfo, double>>(Expression.Property(tmp3_, typeof(GNSSAttitudeInfo).GetMethod("get_LeverArmUp", new System.Type[] { })), tmp3_)).
                Compile();

            }
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());

        }


        #endregion Dynamic Hashing (generated)

        #region Helpers

        public GNSSAttitudeInfo AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        public GNSSAttitudeInfo AsConstant()
        {
            MakeConstant();

            return this;
        }

        public GNSSAttitudeInfo CreateWritableClone()
        {
            return new GNSSAttitudeInfo(this);
        }

        #endregion Helpers
    }
}
