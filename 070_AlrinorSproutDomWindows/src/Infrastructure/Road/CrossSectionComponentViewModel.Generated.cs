using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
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
    /// This class has been auto generated from <see cref="Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionComponent" />.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionComponentMetadata))]
    public partial class CrossSectionComponentViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent>
    {
        protected CrossSectionComponentViewModel()
        {
            this.stateViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateStateViewModel);
            this.sideViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateSideViewModel);
        }

        public CrossSectionComponentViewModel(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionComponent boxedObject): this()
        {
            if (boxedObject == null) 
                throw new ArgumentNullException(nameof(boxedObject));
            
            
            this.BoxedObject = boxedObject;
        }
        private Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponentTemplate template;
        public Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponentTemplate Template
        {
            get
            {
                return this.template;
            }

            set
            {
                if (value == this.template) return;
                this.template = value;
                RaisePropertyChangedEvent(nameof(Template));
            }
        }
        
        private Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement roadElement;
        public Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement RoadElement
        {
            get
            {
                return this.roadElement;
            }

            set
            {
                if (value == this.roadElement) return;
                this.roadElement = value;
                RaisePropertyChangedEvent(nameof(RoadElement));
            }
        }
        
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> stateViewModel;
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel StateViewModel => this.stateViewModel.Value;
        
        private Alrinor.Sprout.Dom.Infrastructure.AlignmentState state;
        public Alrinor.Sprout.Dom.Infrastructure.AlignmentState State
        {
            get
            {
                return this.state;
            }

            set
            {
                this.state = value;
                RaisePropertyChangedEvent(nameof(State));
                if (this.stateViewModel.IsValueCreated)
                {
                    stateViewModel.Value.Value = this.state;
                }
            }
        }
        
        private void UpdateState(object sender, PropertyChangedEventArgs e)
        {
            this.state = (Alrinor.Sprout.Dom.Infrastructure.AlignmentState)this.stateViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(State));
        }
        
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateStateViewModel()
        {
            var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Infrastructure.AlignmentState), Value = this.state };
            viewModel.PropertyChanged += UpdateState;
            return viewModel;
        }
        
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> sideViewModel;
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel SideViewModel => this.sideViewModel.Value;
        
        private Alrinor.Sprout.Dom.Infrastructure.SideOfAlignment side;
        public Alrinor.Sprout.Dom.Infrastructure.SideOfAlignment Side
        {
            get
            {
                return this.side;
            }

            set
            {
                this.side = value;
                RaisePropertyChangedEvent(nameof(Side));
                if (this.sideViewModel.IsValueCreated)
                {
                    sideViewModel.Value.Value = this.side;
                }
            }
        }
        
        private void UpdateSide(object sender, PropertyChangedEventArgs e)
        {
            this.side = (Alrinor.Sprout.Dom.Infrastructure.SideOfAlignment)this.sideViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(Side));
        }
        
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateSideViewModel()
        {
            var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Infrastructure.SideOfAlignment), Value = this.side };
            viewModel.PropertyChanged += UpdateSide;
            return viewModel;
        }
        
        private int sidePosition;
        public int SidePosition
        {
            get
            {
                return this.sidePosition;
            }

            set
            {
                if (!object.Equals(value, this.sidePosition))
                {
                    

                    sidePosition = value;
                    RaisePropertyChangedEvent(nameof(SidePosition));
                }
            }
        }
        
        /// <summary>
        ///  The Points property represents the points that make up this component. 
        /// </summary>
        private List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint> points;
        public List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint> Points 
        { 
            get
            {  
                return this.points;
            }
            private set
            {
                if (!object.Equals(value, this.points))
                {
                    this.points = value;
                    RaisePropertyChangedEvent(nameof(Points));
                }
            }
        }
        
        public bool Equals(Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent other)
        {
            return Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionComponentMetadata.AreEqual(this, other);
        }
    }
} // end of generated code
