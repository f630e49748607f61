using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Windows;
using MeasureBase = Alrinor.Sprout.Model.Measures.MeasureBase;

#nullable enable

namespace Alrinor.Sprout.Dom.Windows.Coding
{
    [MetadataType(typeof(CodeAttributeMetadata))]
    [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public partial class CodeAttributeViewModel : SproutDomainViewModel, ICodeAttribute, IMetadataProvider, IEquatable<ICodeAttribute>
    {
        // ---------------------------------------------------------
        // fields
        private string name;
        private string description;
        private Lazy<EnumViewModel> attributeKindViewModel;
        private CodeAttributeKind attributeKind;
        private Lazy<EnumViewModel> attributeTypeViewModel;
        private CodeAttributeType attributeType;
        private Lazy<EnumViewModel> physicalQuantityViewModel;
        private CodeAttributePhysicalQuantity physicalQuantity;
        private MeasureBase measure;
        private Lazy<EnumViewModel> valueRegionViewModel;
        private CodeAttributeRegion valueRegion;
        private object defaultValue;
        private object rangeFrom;
        private object rangeTo;
        private List<object> choicelist;

        // ---------------------------------------------------------
        // constructors
        protected CodeAttributeViewModel()
        {
            this.attributeKindViewModel = new Lazy<EnumViewModel>(this.CreateAttributeKindViewModel);
            this.attributeTypeViewModel = new Lazy<EnumViewModel>(this.CreateAttributeTypeViewModel);
            this.physicalQuantityViewModel = new Lazy<EnumViewModel>(this.CreatePhysicalQuantityViewModel);
            this.valueRegionViewModel = new Lazy<EnumViewModel>(this.CreateValueRegionViewModel);
        }

        /// <summary>
        /// Constructor of CodeAttributeViewModel with strong typed parameter.
        /// </summary>
        /// <param name="boxedObject"> The model of View Model.</param>
        /// <exception cref="System.ArgumentNullException">The parameter can not be null.</exception>
        public CodeAttributeViewModel(CodeAttribute boxedObject):
            this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        // ---------------------------------------------------------
        // properties
        public string Name
        {
            get => this.name;
            set
            {
                if (!Object.Equals(value, this.name))
                {
                    this.name = value;
                    this.RaisePropertyChangedEvent("Name");
                }
            }
        }
        public string Description
        {
            get => this.description;
            set
            {
                if (!Object.Equals(value, this.description))
                {
                    this.description = value;
                    this.RaisePropertyChangedEvent("Description");
                }
            }
        }

        public EnumViewModel AttributeKindViewModel => this.attributeKindViewModel.Value;
        public CodeAttributeKind AttributeKind
        {
            get => this.attributeKind;
            set
            {
                this.attributeKind = value;
                this.RaisePropertyChangedEvent("AttributeKind");

                if ( this.attributeKindViewModel.IsValueCreated )
                {
                    this.attributeKindViewModel.Value.Value = this.attributeKind;
                }
            }
        }
        public EnumViewModel AttributeTypeViewModel => this.attributeTypeViewModel.Value;
        public CodeAttributeType AttributeType
        {
            get => this.attributeType;
            set
            {
                this.attributeType = value;
                this.RaisePropertyChangedEvent("AttributeType");

                if ( this.attributeTypeViewModel.IsValueCreated )
                {
                    this.attributeTypeViewModel.Value.Value = this.attributeType;
                }
            }
        }
        public EnumViewModel PhysicalQuantityViewModel => this.physicalQuantityViewModel.Value;
        public CodeAttributePhysicalQuantity PhysicalQuantity
        {
            get => this.physicalQuantity;
            set
            {
                this.physicalQuantity = value;
                this.RaisePropertyChangedEvent("PhysicalQuantity");

                if ( this.physicalQuantityViewModel.IsValueCreated )
                {
                    this.physicalQuantityViewModel.Value.Value = this.physicalQuantity;
                }
            }
        }
        public MeasureBase Measure
        {
            get => this.measure;
            set
            {
                if (!Object.Equals(value, this.measure))
                {
                    this.measure = value;
                    this.RaisePropertyChangedEvent("Measure");
                }
            }
        }

        public EnumViewModel ValueRegionViewModel => this.valueRegionViewModel.Value;
        public CodeAttributeRegion ValueRegion
        {
            get => this.valueRegion;
            set
            {
                this.valueRegion = value;
                this.RaisePropertyChangedEvent("ValueRegion");

                if ( this.valueRegionViewModel.IsValueCreated )
                {
                    this.valueRegionViewModel.Value.Value = this.valueRegion;
                }
            }
        }

        public object DefaultValue
        {
            get => this.defaultValue;
            set
            {
                if (!Object.Equals(value, this.defaultValue))
                {
                    this.defaultValue = value;
                    this.RaisePropertyChangedEvent("DefaultValue");
                }
            }
        }

        public object RangeFrom
        {
            get => this.rangeFrom;
            set
            {
                if (!Object.Equals(value, this.rangeFrom))
                {
                    this.rangeFrom = value;
                    this.RaisePropertyChangedEvent("RangeFrom");
                }
            }
        }
        
        public object RangeTo
        {
            get => this.rangeTo;
            set
            {
                if (!Object.Equals(value, this.rangeTo))
                {
                    this.rangeTo = value;
                    this.RaisePropertyChangedEvent("RangeTo");
                }
            }
        }
        
        public List<object> Choicelist
        {
            get => this.choicelist;
            set
            {
                if (!Object.Equals(value, this.choicelist))
                {
                    this.choicelist = value;
                    this.RaisePropertyChangedEvent("Choicelist");
                }
            }
        }

        public bool Equals(ICodeAttribute? other)
        {
            return CodeAttributeMetadata.AreEqual(this, other);
        }

        // ---------------------------------------------------------
        // private implementation
        #region AttributeKind related logic

        private void UpdateAttributeKind(object sender, PropertyChangedEventArgs e)
        {
            this.attributeKind = (CodeAttributeKind)this.attributeKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("AttributeKind");
        }

        private EnumViewModel CreateAttributeKindViewModel()
        {
            var vm = new EnumViewModel(typeof(CodeAttributeKind), this.attributeKind);
            vm.PropertyChanged += this.UpdateAttributeKind;
            return vm;
        }
        #endregion

        #region AttributeType related logic

        private void UpdateAttributeType(object sender, PropertyChangedEventArgs e)
        {
            this.attributeType = (CodeAttributeType)this.attributeTypeViewModel.Value.Value;
            this.RaisePropertyChangedEvent("AttributeType");
        }

        private EnumViewModel CreateAttributeTypeViewModel()
        {
            var vm = new EnumViewModel(typeof(CodeAttributeType), this.attributeType);
            vm.PropertyChanged += this.UpdateAttributeType;
            return vm;
        }
        #endregion

        #region PhysicalQuantity related logic

        private void UpdatePhysicalQuantity(object sender, PropertyChangedEventArgs e)
        {
            this.physicalQuantity = (CodeAttributePhysicalQuantity)this.physicalQuantityViewModel.Value.Value;
            this.RaisePropertyChangedEvent("PhysicalQuantity");
        }

        private EnumViewModel CreatePhysicalQuantityViewModel()
        {
            var vm = new EnumViewModel(typeof(CodeAttributePhysicalQuantity), this.physicalQuantity);
            vm.PropertyChanged += this.UpdatePhysicalQuantity;
            return vm;
        }

        #endregion

        #region ValueRegion related logic

        private void UpdateValueRegion(object sender, PropertyChangedEventArgs e)
        {
            this.valueRegion = (CodeAttributeRegion)this.valueRegionViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ValueRegion");
        }

        private EnumViewModel CreateValueRegionViewModel()
        {
            var vm = new EnumViewModel(typeof(CodeAttributeRegion), this.valueRegion);
            vm.PropertyChanged += this.UpdateValueRegion;
            return vm;
        }
        #endregion
    }
}
