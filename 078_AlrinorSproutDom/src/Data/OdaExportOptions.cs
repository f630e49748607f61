using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Data
{
    [Serializable]
    [MetadataType(typeof(OdaExportOptionsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class OdaExportOptions
        : DomainObject, IOdaExportOptions 
    
    {
        #region Instance fields

        /// <Data Name="ReverseEastAxis" KeepInSync="true" />
        [DataMember(Name = "rea")]
        private bool reverseEastAxis;

        /// <Data Name="ReverseNorthAxis" KeepInSync="true" />
        [DataMember(Name = "rna")]
        private bool reverseNorthAxis;

        /// <Data Name="DimensionKind" KeepInSync="true" />
        [DataMember(Name = "dk")]
        private DimensionKind dimensionKind;

        /// <Data Name="ExplodeLines" KeepInSync="true" />
        [DataMember(Name = "xli")]
        private bool explodeLines;

        /// <Data Name="ExplodeAreas" KeepInSync="true" />
        [DataMember(Name = "xar")]
        private bool explodeAreas;

        /// <Data Name="Version" KeepInSync="true" />
        [DataMember(Name = "dv")]
        private DwgVersion version;

        #endregion

        #region Constructors
    
        /// <summary>
        /// Initializes a new instance of the <see cref="OdaExportOptions"/> object to its default state.
        /// </summary>
        public OdaExportOptions()
        {
            dimensionKind = DimensionKind.XYZ;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">The instance to copy.</param>
        public OdaExportOptions(OdaExportOptions other)
        {
            dimensionKind = DimensionKind.XYZ;
            CloneFrom(other);
        }

        #endregion

        #region Public properties
    
        /// <summary>
        /// Gets or sets the ReverseEastAxis.
        /// </summary>
        public bool ReverseEastAxis
        {
            get
            {
                return reverseEastAxis;
            }
            set
            {
                ThrowIfReadOnly();
                    
                    reverseEastAxis = value;

            }
        }

        /// <summary>
        /// Gets or sets the ReverseNorthAxis.
        /// </summary>
        public bool ReverseNorthAxis
        {
            get
            {
                return reverseNorthAxis;
            }
            set
            {
                ThrowIfReadOnly();
                    
                    reverseNorthAxis = value;

            }
        }

        /// <summary>
        /// Gets or sets the DimensionKind.
        /// </summary>
        public DimensionKind DimensionKind
        {
            get
            {
                return dimensionKind;
            }
            set
            {
                ThrowIfReadOnly();
                    
                    dimensionKind = value;

            }
        }

        /// <summary>
        /// Gets or sets the ExplodeLines.
        /// </summary>
        public bool ExplodeLines
        {
            get
            {
                return explodeLines;
            }
            set
            {
                ThrowIfReadOnly();
                    
                    explodeLines = value;

            }
        }

        /// <summary>
        /// Gets or sets the ExplodeAreas.
        /// </summary>
        public bool ExplodeAreas
        {
            get
            {
                return explodeAreas;
            }
            set
            {
                ThrowIfReadOnly();
                    
                    explodeAreas = value;

            }
        }

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        public DwgVersion Version
        {
            get
            {
                return version;
            }
            set
            {
                ThrowIfReadOnly();
                    
                    version = value;

            }
        }


        #endregion

        #region Static data

        private static EqualsBuilder<OdaExportOptions> EqualsBuilder;

        private static HashCodeBuilder<OdaExportOptions> HashCodeBuilder;

        #endregion

        #region Equality testing

        /// <summary>
        /// Equality test; returns false for a null argument or a different runtime type.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(OdaExportOptions other)
        {
            if (other != null)
            {
                var type = GetType();
                     if (other.GetType() != type)
                    return false;
        
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as OdaExportOptions);
        }

        /// <summary>
        /// Defering strictly to interface equality function
        /// <see cref="OdaExportOptionsMetadata.AreEqual(IOdaExportOptions,IOdaExportOptions)"/>
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(IOdaExportOptions other)
        {
            return OdaExportOptionsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Computes the hash code, seeded with the hash code of the runtime type.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        #endregion

        #region Freezable support

        /// <summary>
        /// 		Return the current instance as read-only
        /// 		The returned instance may be the same or a different instance
        /// 	 </summary>
        /// <returns></returns>
        public OdaExportOptions AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// 		Return the current instance as a constant, which is read-only, and foverer frozen, and 
        /// 		does not return a writable clone.
        /// 		The returned instance may be the same or a different instance
        /// 	 </summary>
        /// <returns></returns>
        public OdaExportOptions AsConstant()
        {
            MakeConstant();
            return this;
        }
        #endregion

        #region IPersistable, IWritableClone

        /// <summary>
        /// Create a writable clone of the current instance
        /// </summary>
        /// <returns>The clone</returns>
        public OdaExportOptions CreateWritableClone()
        {
            return new OdaExportOptions(this);
        }

        #endregion

    }
}
#pragma warning restore 1591
