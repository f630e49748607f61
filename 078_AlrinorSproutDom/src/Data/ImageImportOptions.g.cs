namespace Alrinor.Sprout.Dom.Data {
    #region Using Directives
       using System;
        using System.CodeDom.Compiler;
        using System.Runtime.Serialization;
        using Alrinor.Sprout.Extensions;
        using Alrinor.Sprout.Geometry;
        using Alrinor.Sprout.Model;
        using Alrinor.Sprout.Utility;
        using Alrinor.Sprout.Dom;
        using Alrinor.Sprout.Math;
        using Alrinor.Sprout.Math.Units;
       using System.Xml.Serialization;
    #endregion

    #region Metadata
        [Serializable]
        [MetadataType(typeof(ImageImportOptionsMetadata))]
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    #endregion
    #region Class and Inheritance
        public sealed partial class ImageImportOptions : DomainObject, IImageImportOptions, IEquatable<ImageImportOptions> {
    #endregion

    #region Static Members
       private static readonly EqualsBuilder<ImageImportOptions> EqualsBuilder;
       private static readonly HashCodeBuilder<ImageImportOptions> HashCodeBuilder;

        static ImageImportOptions() {
            #region EqualsBuilder Initializing
                EqualsBuilder = new EqualsBuilder<ImageImportOptions>()
                    .Include(item => item.CreateImageGroup)   
                    .Include(item => item.HeightKind)   
                    .Include(item => item.LinearUnit)   
                    .Include(item => item.AngularUnit)   
                    .Include(item => item.StoreKind)   
                    .Include(item => item.CRS)   
                .Compile();
            #endregion

            #region HashCodeBuilder Initializing
                HashCodeBuilder = new HashCodeBuilder<ImageImportOptions>()
                    .Include(item => item.CreateImageGroup)   
                    .Include(item => item.HeightKind)   
                    .Include(item => item.LinearUnit)   
                    .Include(item => item.AngularUnit)   
                    .Include(item => item.StoreKind)   
                    .Include(item => item.CRS)   
                    .Compile();
            #endregion

        }
        
        #region Ctors

        /// <summary>
        /// Initializes a new instance of <see cref="ImageImportOptions"/> type with default values.
        /// </summary>
        public ImageImportOptions() {
            InitializeFieldsWithDefaultValues();
        }
        #endregion


    #endregion

    #region Fields
        [DataMember(Name = "cig")]
        private bool createImageGroup;
        [DataMember(Name = "hk")]
        private HeightKind heightKind;
        [DataMember(Name = "lu")]
        private LinearUnit linearUnit;
        [DataMember(Name = "au")]
        private AngularUnit angularUnit;
        [DataMember(Name = "sk")]
        private ImageDataStoreKind storeKind;
        [DataMember(Name = "C")]
        private ICoordinateReferenceSystem cRS;
    #endregion
    #region Properties
        public bool CreateImageGroup {
            get { return createImageGroup;}
            set {
                ThrowIfReadOnly();
            createImageGroup = value;
             }
      }
        public HeightKind HeightKind {
            get { return heightKind;}
            set {
                ThrowIfReadOnly();
            heightKind = value;
             }
      }
        public LinearUnit LinearUnit {
            get { return linearUnit;}
            set {
                ThrowIfReadOnly();
            linearUnit = value;
             }
      }
        public AngularUnit AngularUnit {
            get { return angularUnit;}
            set {
                ThrowIfReadOnly();
            angularUnit = value;
             }
      }
        public ImageDataStoreKind StoreKind {
            get { return storeKind;}
            set {
                ThrowIfReadOnly();
            storeKind = value;
             }
      }
        public ICoordinateReferenceSystem CRS {
            get { return cRS;}
            set {
                ThrowIfReadOnly();
            cRS = value;
             }
      }
    #endregion

    #region Equality Operators

        public bool Equals(ImageImportOptions other) {
            return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj) {
            return Equals(obj as ImageImportOptions);
        }
        
        public bool Equals(IImageImportOptions other) {
            return ImageImportOptionsMetadata.AreEqual(this, other);
        }

    #endregion
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
    #region Copy/Freeze
        public ImageImportOptions AsReadOnly() {
            MakeReadOnly();
            return this;
        }

        public ImageImportOptions AsConstant() {
            MakeConstant();
            return this;
        }


        public ImageImportOptions(ImageImportOptions other)
            : this()
        {
            this.CloneFrom(other);
        }

        public ImageImportOptions CreateWritableClone() {
            return new ImageImportOptions(this);
        }

        
    #endregion

    #region Internals

        private void InitializeFieldsWithDefaultValues() {
            createImageGroup = true;
            heightKind = HeightKind.Ellipsoidal;
            storeKind = ImageDataStoreKind.AsBlob;
            cRS = CoordinateReferenceSystem.LocalGrid;
        }
    #endregion
    #region FileDetailKey

        public static class FileDetailKey {
            public const string IsGeoreferenced = "$IsGeoreferenced";
        }
    #endregion
     }
}
