namespace Alrinor.Sprout.Dom.Windows.Features
{
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    /// <summary>
    /// Allows the styling of a drawing feature.
    /// </summary>
    [MetadataType(typeof(FeatureStylePickerMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class FeatureStylePickerViewModel : SproutDomainViewModel,
        IFeatureStylePicker,
        IMetadataProvider,
        IEquatable<IFeatureStylePicker>
    {
        private Lazy<EnumViewModel> strokeColorSourceViewModel;
        private FeatureStyleSource strokeColorSource;
        private Lazy<EnumViewModel> strokeThicknessSourceViewModel;
        private FeatureStyleSource strokeThicknessSource;
        private Lazy<EnumViewModel> strokePatternSourceViewModel;
        private FeatureStyleSource strokePatternSource;
        private Lazy<EnumViewModel> shadingColorSourceViewModel;
        private FeatureStyleSource shadingColorSource;
        private Lazy<EnumViewModel> shadingPatternSourceViewModel;
        private FeatureStyleSource shadingPatternSource;

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FeatureStylePickerViewModel"/> class with the boxed
        /// block object.
        /// </summary><param name="boxedObject">The boxed block
        /// object.</param>
        public FeatureStylePickerViewModel(FeatureStylePicker boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="FeatureStylePickerViewModel"/> class.
        /// </summary>
        protected FeatureStylePickerViewModel()
        {
            this.strokeColorSourceViewModel = new Lazy<EnumViewModel>(
                this.CreateStrokeColorSourceViewModel);
            this.strokeThicknessSourceViewModel = new Lazy<EnumViewModel>(
                this.CreateStrokeThicknessSourceViewModel);
            this.strokePatternSourceViewModel = new Lazy<EnumViewModel>(
                this.CreateStrokePatternSourceViewModel);
            this.shadingColorSourceViewModel = new Lazy<EnumViewModel>(
                this.CreateShadingColorSourceViewModel);
            this.shadingPatternSourceViewModel = new Lazy<EnumViewModel>(
                this.CreateShadingPatternSourceViewModel);
        }

        /// <summary>
        /// Gets the stroke color source view model.
        /// </summary>
        public EnumViewModel StrokeColorSourceViewModel
        {
            get { return this.strokeColorSourceViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the color of the stroke source.
        /// </summary>
        public FeatureStyleSource StrokeColorSource
        {
            get { return this.strokeColorSource; }

            set
            {
                this.strokeColorSource = value;

                this.RaisePropertyChangedEvent(nameof(this.StrokeColorSource));

                if (this.strokeColorSourceViewModel.IsValueCreated)
                {
                    this.strokeColorSourceViewModel.Value.Value =
                        this.strokeColorSource;
                }
            }
        }

        /// <summary>
        /// Gets the stroke thickness source view model.
        /// </summary>
        public EnumViewModel StrokeThicknessSourceViewModel
        {
            get { return this.strokeThicknessSourceViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the stroke thickness source.
        /// </summary>
        public FeatureStyleSource StrokeThicknessSource
        {
            get { return this.strokeThicknessSource; }

            set
            {
                this.strokeThicknessSource = value;

                this.RaisePropertyChangedEvent(nameof(this.StrokeThicknessSource));

                if (this.strokeThicknessSourceViewModel.IsValueCreated)
                {
                    this.strokeThicknessSourceViewModel.Value.Value =
                        this.strokeThicknessSource;
                }
            }
        }

        /// <summary>
        /// Gets the stroke pattern source view model.
        /// </summary>
        public EnumViewModel StrokePatternSourceViewModel
        {
            get { return this.strokePatternSourceViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the stroke pattern source.
        /// </summary>
        public FeatureStyleSource StrokePatternSource
        {
            get { return this.strokePatternSource; }

            set
            {
                this.strokePatternSource = value;

                this.RaisePropertyChangedEvent(nameof(this.StrokePatternSource));

                if (this.strokePatternSourceViewModel.IsValueCreated)
                {
                    this.strokePatternSourceViewModel.Value.Value =
                        this.strokePatternSource;
                }
            }
        }

        /// <summary>
        /// Gets the shading color source view model.
        /// </summary>
        public EnumViewModel ShadingColorSourceViewModel
        {
            get { return this.shadingColorSourceViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the color of the shading source.
        /// </summary>
        public FeatureStyleSource ShadingColorSource
        {
            get { return this.shadingColorSource; }

            set
            {
                this.shadingColorSource = value;

                this.RaisePropertyChangedEvent(nameof(this.ShadingColorSource));

                if (this.shadingColorSourceViewModel.IsValueCreated)
                {
                    this.shadingColorSourceViewModel.Value.Value =
                        this.shadingColorSource;
                }
            }
        }

        /// <summary>
        /// Gets the shading pattern source view model.
        /// </summary>
        public EnumViewModel ShadingPatternSourceViewModel
        {
            get { return this.shadingPatternSourceViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the shading pattern source.
        /// </summary>
        public FeatureStyleSource ShadingPatternSource
        {
            get { return this.shadingPatternSource; }

            set
            {
                this.shadingPatternSource = value;

                this.RaisePropertyChangedEvent(nameof(this.ShadingPatternSource));

                if (this.shadingPatternSourceViewModel.IsValueCreated)
                {
                    this.shadingPatternSourceViewModel.Value.Value =
                        this.shadingPatternSource;
                }
            }
        }

        /// <summary>
        /// Filters any pattern from the <see cref="FeatureStyleSource"/>.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if not a pattern; otherwise, false.</returns>
        private bool FilterStyleSource(object item)
        {
            return (FeatureStyleSource)item != FeatureStyleSource.Pattern;
        }

        /// <summary>
        /// Returns a value indicating whether two instances have the same
        /// values.
        /// </summary>
        /// <param name="other">The instance to compare with.</param>
        /// <returns><c>true</c> if they are equal; otherwise,
        /// <c>false</c>.</returns>
        public bool Equals(IFeatureStylePicker other)
        {
            return FeatureStylePickerMetadata.AreEqual(this, other);
        }

        private void UpdateStrokeColorSource(object sender,
            PropertyChangedEventArgs e)
        {
            this.strokeColorSource = (FeatureStyleSource)this.strokeColorSourceViewModel.Value.Value;

            this.RaisePropertyChangedEvent(nameof(this.StrokeColorSource));
        }

        private EnumViewModel CreateStrokeColorSourceViewModel()
        {
            var viewModel =
                new EnumViewModel(typeof(FeatureStyleSource),
                this.strokeColorSource,
                this.FilterStyleSource);
            viewModel.PropertyChanged += this.UpdateStrokeColorSource;

            return viewModel;
        }

        private void UpdateStrokeThicknessSource(
            object sender,
            PropertyChangedEventArgs e)
        {
            this.strokeThicknessSource = (FeatureStyleSource)this.strokeThicknessSourceViewModel.Value.Value;

            this.RaisePropertyChangedEvent(nameof(this.StrokeThicknessSource));
        }

        private EnumViewModel CreateStrokeThicknessSourceViewModel()
        {
            var viewModel =
                new EnumViewModel
                    (typeof(FeatureStyleSource),
                    this.strokeThicknessSource,
                    this.FilterStyleSource);
            viewModel.PropertyChanged += this.UpdateStrokeThicknessSource;

            return viewModel;
        }

        private void UpdateStrokePatternSource(object sender,
            PropertyChangedEventArgs e)
        {
            this.strokePatternSource = (FeatureStyleSource)this.strokePatternSourceViewModel.Value.Value;

            this.RaisePropertyChangedEvent(nameof(this.StrokePatternSource));
        }

        private EnumViewModel CreateStrokePatternSourceViewModel()
        {
            var viewModel =
                new EnumViewModel(typeof(FeatureStyleSource),
                this.strokePatternSource,
                this.FilterStyleSource);
            viewModel.PropertyChanged += this.UpdateStrokePatternSource;

            return viewModel;
        }

        private void UpdateShadingColorSource(object sender,
            PropertyChangedEventArgs e)
        {
            this.shadingColorSource = (FeatureStyleSource)this.shadingColorSourceViewModel.Value.Value;

            this.RaisePropertyChangedEvent(nameof(this.ShadingColorSource));
        }

        private EnumViewModel CreateShadingColorSourceViewModel()
        {
            var viewModel =
                new EnumViewModel(typeof(FeatureStyleSource),
                this.shadingColorSource,
                this.FilterStyleSource);
            viewModel.PropertyChanged += this.UpdateShadingColorSource;

            return viewModel;
        }

        private void UpdateShadingPatternSource(object sender,
            PropertyChangedEventArgs e)
        {
            this.shadingPatternSource = (FeatureStyleSource)this.shadingPatternSourceViewModel.Value.Value;

            this.RaisePropertyChangedEvent(nameof(this.ShadingPatternSource));
        }

        private EnumViewModel CreateShadingPatternSourceViewModel()
        {
            var viewModel =
                new EnumViewModel(typeof(FeatureStyleSource),
                this.shadingPatternSource,
                this.FilterStyleSource);
            viewModel.PropertyChanged += this.UpdateShadingPatternSource;

            return viewModel;
        }
    }
}
