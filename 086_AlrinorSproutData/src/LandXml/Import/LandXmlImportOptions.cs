using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Import
{
   	[Serializable]
	[MetadataType(typeof(LandXmlImportOptionsMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
	public sealed partial class LandXmlImportOptions : SproutDomainObject, ILandXmlImportOptions, IEquatable<LandXmlImportOptions>
	{
		public LandXmlImportOptions()
		{
			AllData = true;
			PointsLinesAreas = true;
			TPSData = true;
			GNSSData = true;
			Surfaces = true;
			Alignments = true;
			OnCreated(this);
		}

		public bool AllData { get; set; }
		public bool PointsLinesAreas { get; set; }
		public bool TPSData { get; set; }
		public bool GNSSData { get; set; }
		public bool Surfaces { get; set; }
		public bool Alignments { get; set; }
		// ------------------------------------------------------------------------
		//
		// This is the remainder of the body of the class, which contains
		// default code generated based on the object's Metadata.
		//
  		// ------------------------------------------------------------------------

  		#region stringification

        private static readonly ToStringBuilder<LandXmlImportOptions> StringBuilder =
            new ToStringBuilder<LandXmlImportOptions>()
                                 .IncludeAllPublic().Compile();

        public override String ToString()
        {
            // All the work is done by the builder
            return StringBuilder.Stringify(this);
        }

		#endregion stringification

		#region equality

		public bool Equals(LandXmlImportOptions other)
		{
			return (other != null  && other.GetType() == GetType() &&
					EqBuilder.AreEqual(this, other)
				    );
		}

        public override bool Equals(object obj)
        {
            return Equals(obj as LandXmlImportOptions);
        }

        public bool Equals(ILandXmlImportOptions other)
        {
            return LandXmlImportOptionsMetadata.AreEqual(this, other);
        }

        private static readonly EqualsBuilder<LandXmlImportOptions> EqBuilder =
                new EqualsBuilder<LandXmlImportOptions>()
                    .Include(x => x.AllData)
                    .Include(x => x.PointsLinesAreas)
                    .Include(x => x.TPSData)
                    .Include(x => x.GNSSData)
                    .Include(x => x.Surfaces)
                    .Include(x => x.Alignments).Compile();

		#endregion equality
 #region HashCode

        private static readonly HashCodeBuilder<LandXmlImportOptions> HashCoder = 
            new HashCodeBuilder<LandXmlImportOptions>()
                                .Include(x => x.AllData)
                                .Include(x => x.PointsLinesAreas)
                                .Include(x => x.TPSData)
                                .Include(x => x.GNSSData)
                                .Include(x => x.Surfaces)
                                .Include(x => x.Alignments)
                                .Compile();

        public override int GetHashCode()
        {
            return HashCoder.ComputeHashCode(this, GetType().GetHashCode());
        }
		#endregion
  	}
}
