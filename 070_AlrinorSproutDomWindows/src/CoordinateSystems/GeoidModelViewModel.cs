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

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(GeoidModelMetadata))]
    public class GeoidModelViewModel : EntityViewModel, IGeoidModel, IMetadataProvider, IEquatable<IGeoidModel>
    {
        private string name;
        private Lazy<EnumViewModel> geodeticDatumViewModel;
        private GeodeticDatumKind geodeticDatum;
        private Lazy<EnumViewModel> coordinateSystemViewModel;
        private CoordinateSystemKind coordinateSystem;
        private string fileName;
        private string localFileName;
        private string hash;
        private string blobKey;

        /// <summary>
        /// Indicates that the hash for this instance has been computed and stored
        /// </summary>
        public bool HasHashComputed => !string.IsNullOrEmpty(Hash);

        public GeoidModelViewModel(GeoidModel boxedObject)
            : this()
        {
            if (boxedObject == null) 
                throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        protected GeoidModelViewModel()
        {
            this.geodeticDatumViewModel = new Lazy<EnumViewModel>(this.CreateGeodeticDatumViewModel);
            this.coordinateSystemViewModel = new Lazy<EnumViewModel>(this.CreateCoordinateSystemViewModel);
        }
        
        /// <summary>
        /// Gets or sets see <see cref="IGeoidModel.Name"/>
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
        /// Gets a view model for enumerating the potential values for <see cref="IGeoidModel.GeodeticDatum"/>.  Exposed for binding and not intended for general consumption.
        /// </summary>
        public EnumViewModel GeodeticDatumViewModel
        {
            get { return this.geodeticDatumViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets see <see cref="IGeoidModel.GeodeticDatum"/>
        /// </summary>
        public GeodeticDatumKind GeodeticDatum
        {
            get { return this.geodeticDatum; }
            set
            {
                this.geodeticDatum = value;
                this.RaisePropertyChangedEvent("GeodeticDatum"); 
                if (this.geodeticDatumViewModel.IsValueCreated)
                    this.geodeticDatumViewModel.Value.Value = this.geodeticDatum;
            }
        }

        /// <summary>
        /// Gets a view model for enumerating the potential values for <see cref="IGeoidModel.CoordinateSystem"/>.  Exposed for binding and not intended for general consumption.
        /// </summary>
        public EnumViewModel CoordinateSystemViewModel
        {
            get { return this.coordinateSystemViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets see <see cref="IGeoidModel.CoordinateSystem"/>
        /// </summary>
        public CoordinateSystemKind CoordinateSystem
        {
            get { return this.coordinateSystem; }
            set
            {
                this.coordinateSystem = value;
                this.RaisePropertyChangedEvent("CoordinateSystem"); 
                if (this.coordinateSystemViewModel.IsValueCreated)
                    this.coordinateSystemViewModel.Value.Value = this.coordinateSystem;
            }
        }

        /// <summary>
        /// Gets or sets see <see cref="IGeoidModel.FileName"/>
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
        /// Gets or sets see <see cref="IGeoidModel.LocalFileName"/>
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
        /// Gets or sets see <see cref="IGeoidModel.Hash"/>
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
        /// Gets or sets see <see cref="IGeoidModel.BlobKey"/>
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

        public bool Equals(IGeoidModel other)
        {
            return GeoidModelMetadata.AreEqual(this, other);
        }

        private void UpdateGeodeticDatum(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.geodeticDatum = (GeodeticDatumKind)this.geodeticDatumViewModel.Value.Value;
            this.RaisePropertyChangedEvent("GeodeticDatum");
        }

        private EnumViewModel CreateGeodeticDatumViewModel()
        {
            var result = new EnumViewModel(typeof(GeodeticDatumKind), this.geodeticDatum);
            result.PropertyChanged += this.UpdateGeodeticDatum;
            return result;
        }

        private void UpdateCoordinateSystem(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.coordinateSystem = (CoordinateSystemKind)this.coordinateSystemViewModel.Value.Value;
            this.RaisePropertyChangedEvent("CoordinateSystem");
        }

        private EnumViewModel CreateCoordinateSystemViewModel()
        {
            var result = new EnumViewModel(typeof(CoordinateSystemKind), this.coordinateSystem);
            result.PropertyChanged += this.UpdateCoordinateSystem;
            return result;
        }
    }
}
