using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GalileoIonoMetadata))]
    public sealed partial class GalileoIono : DomainObject, IGalileoIono, IMetadataProvider, IEquatable<IGalileoIono>, IEquatable<GalileoIono>
    {
        static GalileoIono()
        {
            EqualsBuilder = new EqualsBuilder<GalileoIono>()
                .Include(x => x.WN)
                .Include(x => x.Tow)
                .Include(x => x.Ai0)
                .Include(x => x.Ai1)
                .Include(x => x.Ai2)
                .Include(x => x.SF)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<GalileoIono>()
                .Include(x => x.WN)
                .Include(x => x.Tow)
                .Include(x => x.Ai0)
                .Include(x => x.Ai1)
                .Include(x => x.Ai2)
                .Include(x => x.SF)
                .Compile();
        }

        public GalileoIono()
        {
	        ai0 = Double.NaN;
	        ai1 = Double.NaN;
	        ai2 = Double.NaN;
		}

        #region Member variables

        [DataMember(Name="wn")]
		private UInt16 wN;

		[DataMember(Name="tow")]
		private UInt32 tow;

		[DataMember(Name="ai0")]
		private double ai0;

		[DataMember(Name="ai1")]
		private double ai1;

		[DataMember(Name="ai2")]
		private double ai2;

		[DataMember(Name="sf")]
		private byte sF;

        #endregion

		#region Public properties

        public UInt16 WN
        {
            get { return wN; }
            set
            {
                ThrowIfReadOnly();
				
                wN = value;
            }
        }

        public UInt32 Tow
        {
            get { return tow; }
            set
            {
                ThrowIfReadOnly();
				
                tow = value;
            }
        }

        public double Ai0
        {
            get { return ai0; }
            set
            {
                ThrowIfReadOnly();
				
                ai0 = value;
            }
        }

        public double Ai1
        {
            get { return ai1; }
            set
            {
                ThrowIfReadOnly();
				
                ai1 = value;
            }
        }

        public double Ai2
        {
            get { return ai2; }
            set
            {
                ThrowIfReadOnly();
				
                ai2 = value;
            }
        }

        public byte SF
        {
            get { return sF; }
            set
            {
                ThrowIfReadOnly();
				
                sF = value;
            }
        }

        #endregion

        #region Equals

        private static EqualsBuilder<GalileoIono> EqualsBuilder;

        public bool Equals(GalileoIono other)
        {
            return other != null && other.GetType() == this.GetType() &&
				EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GalileoIono);
        }

		public bool Equals(IGalileoIono other)
        {
            return GalileoIonoMetadata.AreEqual(this, other);
        }

        #endregion

        #region GetHashCode

        private static HashCodeBuilder<GalileoIono> HashCodeBuilder;
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        #endregion

        #region AsReadOnly

        public GalileoIono AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        #endregion

        #region AsConstant

        public GalileoIono AsConstant()
        {
            MakeConstant();
            return this;
        }

        #endregion

        #region CreateMutable

        public GalileoIono(GalileoIono other)
            : this()
        {
            this.CloneFrom(other);
        }

        public GalileoIono CreateWritableClone()
        {
			return new GalileoIono(this);

        }

        #endregion
    }
}

#pragma warning restore 1591
