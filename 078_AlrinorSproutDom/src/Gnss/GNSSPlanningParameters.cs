#pragma warning disable 1591

#region ================================================================================ Using Directives

using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;

#endregion

using GPSTime = Alrinor.Sprout.Math.Units.GPSTime;
namespace Alrinor.Sprout.Dom.Gnss
{
    #region ================================================================================ GNSSPlanningParameters

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(GNSSPlanningParametersMetadata))]
    public sealed class GNSSPlanningParameters : DomainObject, IGNSSPlanningParameters, IMetadataProvider, IEquatable<IGNSSPlanningParameters>, IEquatable<GNSSPlanningParameters>
    {
        #region ============================================================ static field

        private static EqualsBuilder<GNSSPlanningParameters> EqualsBuilder;
        private static HashCodeBuilder<GNSSPlanningParameters> HashCodeBuilder;
        #endregion

        #region ========================================================= private field
        [DataMember(Name = "e")]
        private Alrinor.Sprout.Math.Units.GPSTime epoch;

        [DataMember(Name = "d")]
        private TimeSpan duration;

        [DataMember(Name = "coa")]
        private Double cutOffAngle;

        [DataMember(Name = "MG")]
        private List<IGNSSMessageGroup> messageGroups;

        [DataMember(Name = "ss")]
        private SatelliteSystem satelliteSystem;

        [DataMember(Name = "ds")]
        private HashSet<GNSSSatelliteId> disabledSatellites;

        [DataMember(Name = "PS")]
        private IGNSSPlanningSite site;

        [DataMember(Name = "SPS")]
        private List<IGNSSPlanningSite> secondarySites;
        #endregion

        #region ============================================================== constructor
        public GNSSPlanningParameters()
        {
            cutOffAngle = 0.17453292519943295D;
            satelliteSystem = Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GPS |  Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Glonass |  Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Galileo |  Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Beidou;
            disabledSatellites = new HashSet<GNSSSatelliteId>();
        }

        public GNSSPlanningParameters(GNSSPlanningParameters other)
        {
            cutOffAngle = 0.17453292519943295D;
            satelliteSystem = Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GPS |  Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Glonass |  Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Galileo |  Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Beidou;
            disabledSatellites = new HashSet<GNSSSatelliteId>();
            CloneFrom(other);
        }
        #endregion

        #region ====================================================== public properties
        /// <summary>
        /// Gets/ sets the epoch
        /// </summary>
        public GPSTime Epoch
        {
            get
            {
                return epoch;
            }
            set
            {
                ThrowIfReadOnly();
                epoch = value;
            }
        }

        /// <summary>
        /// Gets/ sets the duration
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return duration;
            }
            set
            {
                ThrowIfReadOnly();
                duration = value;
            }
        }

        /// <summary>
        /// Gets/ sets the cut off angle
        /// </summary>
        public Double CutOffAngle
        {
            get
            {
                return cutOffAngle;
            }
            set
            {
                ThrowIfReadOnly();
                cutOffAngle = value;
            }
        }

        /// <summary>
        /// Gets/ sets the message groups
        /// </summary>
        public List<IGNSSMessageGroup> MessageGroups
        {
            get
            {
                return messageGroups;
            }
            set
            {
                ThrowIfReadOnly();
                messageGroups = value;
            }
        }

        /// <summary>
        /// Gets/ sets the satellite system
        /// </summary>
        public SatelliteSystem SatelliteSystem
        {
            get
            {
                return satelliteSystem;
            }
            set
            {
                ThrowIfReadOnly();
                satelliteSystem = value;
            }
        }

        /// <summary>
        /// Gets the disabled satellites
        /// </summary>
        public ISet<GNSSSatelliteId> DisabledSatellites
        {
            get
            {
                return disabledSatellites;
            }
        }

        /// <summary>
        /// Gets/ sets the site
        /// </summary>
        public IGNSSPlanningSite Site
        {
            get
            {
                return site;
            }
            set
            {
                ThrowIfReadOnly();
                site = value;
            }
        }

        /// <summary>
        /// Gets/ sets the secondary sites
        /// </summary>
        public List<IGNSSPlanningSite> SecondarySites
        {
            get
            {
                return secondarySites;
            }
            set
            {
                ThrowIfReadOnly();
                secondarySites = value;
            }
        }
        #endregion

        #region ========================================================== public methods

        /// <summary>
        /// Determines whether the specified GNSSPlanningParameters is equal to this instance.
        /// </summary>
        public Boolean Equals(GNSSPlanningParameters other)
        {
            return other == null ? false : other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified GNSSPlanningParameters is equal to this instance.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return Equals(obj as GNSSPlanningParameters);
        }

        /// <summary>
        /// Determines whether the specified GNSSPlanningParameters is equal to this instance.
        /// </summary>
        public Boolean Equals(IGNSSPlanningParameters other)
        {
            return GNSSPlanningParametersMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Returns the current state of this instance as a read-only instance.
        /// </summary>
        public GNSSPlanningParameters AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns the current state of this instance as a constant instance.
        /// </summary>
        public GNSSPlanningParameters AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable copy of this instance.
        /// </summary>        
        public GNSSPlanningParameters CreateWritableClone()
        {
            return new GNSSPlanningParameters(this);
        }
        #endregion

        #region  ============================================================ static constructor
        static GNSSPlanningParameters()
        {
            var equalsBuilder = new EqualsBuilder<GNSSPlanningParameters>();
            var equalsParameter = System.Linq.Expressions.Expression.Parameter(typeof(GNSSPlanningParameters));
            EqualsBuilder =
                equalsBuilder
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, GPSTime>>(
                                System.Linq.Expressions.Expression.Property(equalsParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_Epoch", new Type[] {  }))
                                , equalsParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, TimeSpan>>(
                                System.Linq.Expressions.Expression.Property(equalsParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_Duration", new Type[] {  }))
                                , equalsParameter
                                ))
                .Include(
                                 System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, Double>>(
                                System.Linq.Expressions.Expression.Property(equalsParameter, typeof(GNSSPlanningParameters).GetMethod("get_CutOffAngle", new Type[] {  }))
                                , equalsParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, List<IGNSSMessageGroup>>>(
                                System.Linq.Expressions.Expression.Property(equalsParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_MessageGroups", new Type[] {  }))
                                , equalsParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, SatelliteSystem>>(
                                System.Linq.Expressions.Expression.Property(equalsParameter, typeof(GNSSPlanningParameters).GetMethod("get_SatelliteSystem", new Type[] {  }))
                                , equalsParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, IGNSSPlanningSite>>(
                                System.Linq.Expressions.Expression.Property(equalsParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_Site", new Type[] {  }))
                                , equalsParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, List<IGNSSPlanningSite>>>(
                                System.Linq.Expressions.Expression.Property(equalsParameter, typeof(GNSSPlanningParameters).GetMethod("get_SecondarySites", new Type[] {  }))
                                , equalsParameter
                                ))
                .Compile();
            var hashCodeBuilder = new HashCodeBuilder<GNSSPlanningParameters>();
            var hashCodeParameter = System.Linq.Expressions.Expression.Parameter(typeof(GNSSPlanningParameters));
            HashCodeBuilder =
                hashCodeBuilder
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, GPSTime>>(
                                System.Linq.Expressions.Expression.Property(hashCodeParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_Epoch", new Type[] {  }))
                                , hashCodeParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, TimeSpan>>(
                                System.Linq.Expressions.Expression.Property(hashCodeParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_Duration", new Type[] {  }))
                                , hashCodeParameter
                                ))
                .Include(
                                 System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, Double>>(
                                System.Linq.Expressions.Expression.Property(hashCodeParameter, typeof(GNSSPlanningParameters).GetMethod("get_CutOffAngle", new Type[] {  }))
                                , hashCodeParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, List<IGNSSMessageGroup>>>(
                                System.Linq.Expressions.Expression.Property(hashCodeParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_MessageGroups", new Type[] {  }))
                                , hashCodeParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, SatelliteSystem>>(
                                System.Linq.Expressions.Expression.Property(hashCodeParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_SatelliteSystem", new Type[] {  }))
                                , hashCodeParameter
                                ))
                .Include(
                                System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, IGNSSPlanningSite>>(
                                System.Linq.Expressions.Expression.Property(hashCodeParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_Site", new Type[] {  }))
                                , hashCodeParameter
                                ))
                .Include(
                                 System.Linq.Expressions.Expression.Lambda<Func<GNSSPlanningParameters, List<IGNSSPlanningSite>>>(
                                System.Linq.Expressions.Expression.Property(hashCodeParameter, (System.Reflection.MethodInfo) typeof(GNSSPlanningParameters).GetMethod("get_SecondarySites", new Type[] {  }))
                                , hashCodeParameter
                                ))
                .Compile();
        }

        #endregion

    }
    #endregion
}

#pragma warning restore 1591
