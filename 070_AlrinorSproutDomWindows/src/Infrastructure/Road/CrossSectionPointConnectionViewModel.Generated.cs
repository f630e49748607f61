using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road
{
    /// <summary>
    /// This class has been auto generated from <see cref="Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnection" />.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnectionMetadata))]
    public class CrossSectionPointConnectionViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPointConnection, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPointConnection>
    {
        public CrossSectionPointConnectionViewModel(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnection boxedObject): this()
        {
            if (boxedObject == null) 
                throw new ArgumentNullException(nameof(boxedObject));
            
            
            this.BoxedObject = boxedObject;
        }
        protected CrossSectionPointConnectionViewModel()
        {
            this.connectionKindViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(CreateConnectionKindViewModel);
        }
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> connectionKindViewModel;
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ConnectionKindViewModel => this.connectionKindViewModel.Value;
        
        private Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnectionKind connectionKind;
        public Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnectionKind ConnectionKind
        {
            get
            {
                return this.connectionKind;
            }

            set
            {
                this.connectionKind = value;
                RaisePropertyChangedEvent(nameof(ConnectionKind));
                if (this.connectionKindViewModel.IsValueCreated)
                {
                    connectionKindViewModel.Value.Value = this.connectionKind;
                }
            }
        }
        
        private void UpdateConnectionKind(object sender, PropertyChangedEventArgs e)
        {
            this.connectionKind = (Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnectionKind)this.connectionKindViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(ConnectionKind));
        }
        
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateConnectionKindViewModel()
        {
            var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnectionKind), Value = this.connectionKind };
            viewModel.PropertyChanged += UpdateConnectionKind;
            return viewModel;
        }
        
        private Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint to;
        public Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint To
        {
            get
            {
                return this.to;
            }

            set
            {
                if (value == this.to) return;
                this.to = value;
                RaisePropertyChangedEvent(nameof(To));
            }
        }
        
        public bool Equals(Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPointConnection other)
        {
            return Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnectionMetadata.AreEqual(this, other);
        }
    }
} // end of generated code
