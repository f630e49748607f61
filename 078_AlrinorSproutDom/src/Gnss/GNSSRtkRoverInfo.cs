namespace Alrinor.Sprout.Dom.Gnss
{
   using System;
   using System.Runtime.CompilerServices;
   using System.Runtime.Serialization;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Utility;
   using Alrinor.Sprout.Geometry;

   [Serializable]
   [MetadataType(typeof(GNSSRtkRoverInfoMetadata))]
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class GNSSRtkRoverInfo : DomainObject, IGNSSRtkRoverInfo, IMetadataProvider, IEquatable<IGNSSRtkRoverInfo>, IEquatable<GNSSRtkRoverInfo>
   {
      #region Constructor
      public GNSSRtkRoverInfo()
      {
      }
      #endregion

      #region Copy constructor
      public GNSSRtkRoverInfo(GNSSRtkRoverInfo other)
      {
         this.CloneFrom(other);
      }
      #endregion

      #region Properties
      private static readonly EqualsBuilder<GNSSRtkRoverInfo> EqualsBuilder = new EqualsBuilder<GNSSRtkRoverInfo>()
         .Include(p => p.ConfidenceIndicator)
          .Include(p => p.MessageFormat)
          .Include(p => p.NetworkConnection)
          .Include(p => p.ReferenceStationCount)
          .Include(p => p.PositionCount)
          .Include(p => p.IsInsideNetwork)
          .Compile();

      private static readonly HashCodeBuilder<GNSSRtkRoverInfo> HashCodeBuilder = new HashCodeBuilder<GNSSRtkRoverInfo>()
         .Include(p => p.ConfidenceIndicator)
          .Include(p => p.MessageFormat)
          .Include(p => p.NetworkConnection)
          .Include(p => p.ReferenceStationCount)
          .Include(p => p.PositionCount)
          .Include(p => p.IsInsideNetwork)
          .Compile();

      [DataMember(Name = "ci")]
      private int confidenceIndicator;
      public int ConfidenceIndicator
      {
         get { return this.confidenceIndicator; }
         set
         {
            this.ThrowIfReadOnly();
            this.confidenceIndicator = value;
         }
      }

      [DataMember(Name = "df")]
      private CorrectionMessageFormat messageFormat;
      public CorrectionMessageFormat MessageFormat
      {
         get { return this.messageFormat; }
         set
         {
            this.ThrowIfReadOnly();
            this.messageFormat = value;
         }
      }

      [DataMember(Name = "n")]
      private IGNSSNetworkConnection networkConnection;
      public IGNSSNetworkConnection NetworkConnection
      {
         get { return this.networkConnection; }
         set
         {
            this.ThrowIfReadOnly();
            this.networkConnection = value;
         }
      }

      [DataMember(Name = "rsc")]
      private int referenceStationCount;
      public int ReferenceStationCount
      {
         get { return this.referenceStationCount; }
         set
         {
            this.ThrowIfReadOnly();
            this.referenceStationCount = value;
         }
      }

      [DataMember(Name = "pc")]
      private int positionCount;
      public int PositionCount
      {
         get { return this.positionCount; }
         set
         {
            this.ThrowIfReadOnly();
            this.positionCount = value;
         }
      }

      [DataMember(Name = "iin")]
      private bool isInsideNetwork;
      public bool IsInsideNetwork
      {
         get { return this.isInsideNetwork; }
         set
         {
            this.ThrowIfReadOnly();
            this.isInsideNetwork = value;
         }
      }

      #endregion

      #region Methods

      #region Equals
      public bool Equals(GNSSRtkRoverInfo other)
      {
         return (other != null) && (this.GetType() == other.GetType()) && EqualsBuilder.AreEqual(this, other);
      }

      public override bool Equals(object obj)
      {
         return this.Equals(obj as GNSSRtkRoverInfo);
      }
      #endregion

      public bool Equals(IGNSSRtkRoverInfo other)
      {
         return GNSSRtkRoverInfoMetadata.AreEqual(this, other);
      }


      #region GetHashCode
      public override int GetHashCode()
      {
         return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
      }
      #endregion


      #region Readonly logic
      public GNSSRtkRoverInfo AsReadOnly()
      {
         this.MakeReadOnly();
         return this;
      }
      #endregion

      #region Constant logic
      public GNSSRtkRoverInfo AsConstant()
      {
         this.MakeConstant();
         return this;
      }
      #endregion


      #region Clone
      public GNSSRtkRoverInfo CreateWritableClone()
      {
         return new GNSSRtkRoverInfo(this);
      }
      #endregion

      #endregion
   }
}
