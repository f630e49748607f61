using System;

using System.CodeDom.Compiler;

using System.ComponentModel;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;

using Alrinor.Sprout.Model;

using Alrinor.Sprout.Model.Windows;

using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]

    [MetadataType(typeof(CustomizedMetadata))]

    public class CustomizedViewModel : ProjectionParamViewModel, ICustomized, IMetadataProvider, IEquatable<ICustomized>
    {
        private Lazy<EnumViewModel> projectionKindViewModel;

        private CustomizedProjectionKind projectionKind;

        public CustomizedViewModel(Customized boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }

        protected CustomizedViewModel()
        {
            this.projectionKindViewModel = new Lazy<EnumViewModel>(this.CreateProjectionKindViewModel);
        }

        public EnumViewModel ProjectionKindViewModel
        {
            get
            {
                return this.projectionKindViewModel.Value;
            }
        }

        public CustomizedProjectionKind ProjectionKind
        {
            get
            {
                return this.projectionKind;
            }
            set
            {
                this.projectionKind = value;
                this.RaisePropertyChangedEvent("ProjectionKind");
                if (this.projectionKindViewModel.IsValueCreated)
                {
                    this.projectionKindViewModel.Value.Value = this.projectionKind;
                }
            }
        }

        public bool Equals(ICustomized other)
        {
            return CustomizedMetadata.AreEqual(this, other);
        }

        private void UpdateProjectionKind(object sender, PropertyChangedEventArgs e)
        {
            this.projectionKind = (CustomizedProjectionKind)this.projectionKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("ProjectionKind");
        }

        private EnumViewModel CreateProjectionKindViewModel()
        {
            EnumViewModel enumViewModel = new EnumViewModel(typeof(CustomizedProjectionKind), this.projectionKind);
            enumViewModel.PropertyChanged += this.UpdateProjectionKind;
            return enumViewModel;
        }
    }
}
