namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems
{
    using System;
    using System.Windows;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(CscsModelMetadata))]
    public class CscsModelViewModel : EntityViewModel, ICscsModel, IMetadataProvider, IEquatable<ICscsModel>
    {
        private string name;
        private Lazy<EnumViewModel> modelKindViewModel;
        private CscsModelKind modelKind;
        private string fileName;
        private string localFileName;
        private string hash;
        private string blobKey;

        /// <summary>
        /// Indicates that the hash for this instance has been computed and stored
        /// </summary>
        public bool HasHashComputed => !string.IsNullOrEmpty(Hash);

        public CscsModelViewModel(CscsModel boxedObject)
            : this()
        {
            if (boxedObject == null) 
                throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        protected CscsModelViewModel()
        {
            this.modelKindViewModel = new Lazy<EnumViewModel>(this.CreateModelKindViewModel);
        }
        
        /// <summary>
        /// Gets or sets see <see cref="ICscsModel.Name"/>
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                if (value == this.name) 
                    return;
                this.name = value;
                this.RaisePropertyChangedEvent("Name"); 
            }
        }

        /// <summary>
        /// Gets a view model for enumerating the potential values for <see cref="ICscsModel.ModelKind"/>.  Exposed for binding and not intended for general consumption.
        /// </summary>
        public EnumViewModel ModelKindViewModel
        {
            get { return this.modelKindViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets see <see cref="ICscsModel.ModelKind"/>
        /// </summary>
        public CscsModelKind ModelKind
        {
            get { return this.modelKind; }
            set
            {
                this.modelKind = value;
                this.RaisePropertyChangedEvent("ModelKind"); 
                if (this.modelKindViewModel.IsValueCreated)
                    this.modelKindViewModel.Value.Value = this.modelKind;
            }
        }

        /// <summary>
        /// Gets or sets see <see cref="ICscsModel.FileName"/>
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            set
            {
                if (value == this.fileName) 
                    return;
                this.fileName = value;
                this.RaisePropertyChangedEvent("FileName"); 
            }
        }

        /// <summary>
        /// Gets or sets see <see cref="ICscsModel.LocalFileName"/>
        /// </summary>
        public string LocalFileName
        {
            get { return this.localFileName; }
            set
            {
                if (value == this.localFileName) 
                    return;
                this.localFileName = value;
                this.RaisePropertyChangedEvent("LocalFileName"); 
            }
        }

        /// <summary>
        /// Gets or sets see <see cref="ICscsModel.Hash"/>
        /// </summary>
        public string Hash
        {
            get { return this.hash; }
            set
            {
                if (Equals(value, this.hash))
                    return;
                this.hash = value;
                this.RaisePropertyChangedEvent("Hash"); 
            }
        }

        /// <summary>
        /// Gets or sets see <see cref="ICscsModel.BlobKey"/>
        /// </summary>
        public string BlobKey
        {
            get { return this.blobKey; }
            set
            {
                if (value == this.blobKey) 
                    return;
                this.blobKey = value;
                this.RaisePropertyChangedEvent("BlobKey"); 
            }
        }

        public bool Equals(ICscsModel other)
        {
            return CscsModelMetadata.AreEqual(this, other);
        }

        private void UpdateModelKind(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.modelKind = (CscsModelKind)this.modelKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ModelKind");
        }

        private EnumViewModel CreateModelKindViewModel()
        {
            var result = new EnumViewModel(typeof(CscsModelKind), this.modelKind);
            result.PropertyChanged += this.UpdateModelKind;
            return result;
        }
    }
}
