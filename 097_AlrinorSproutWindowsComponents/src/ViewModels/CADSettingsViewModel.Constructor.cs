namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// The construction of the CAD settings and the fields that its other pieces back their
    /// properties with.
    /// </summary>
    public sealed partial class CADSettingsViewModel : Screen, IHandle<ModelChangedEventArgs>
    {
        private readonly ICommand openCodeAnnotationsFlyout;
        private readonly ICommand openCodeAttributesFlyout;
        private CodeInstance selectedAlignmentCodeInstance;
        private CodeInstance selectedAreaCodeInstance;
        private CodeInstance selectedLineCodeInstance;
        private CodeInstance selectedPointCodeInstance;
        private bool setDefaultVisible = true;
        private bool showFilterComboBox;

        /// <summary>
        /// Edits the active project's CAD conversion settings (the defaults while no project is
        /// open); the layers and codes are loaded on activation.
        /// </summary>
        public CADSettingsViewModel()
        {
            this.contextManager = new Lazy<IDocumentContextManager>(() => Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
            this.cadSettingsMediator = new ActiveProjectSettingMediator<CADConversionSettings>(p => p.CADConversionSettings);
            this.projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings);

            this.defaultPointRole = new EnumViewModel(typeof(PointRole), PointRole.Default, this.FilterDefaultPointRole);
            this.namingScheme = new EnumViewModel(typeof(CADConversionSettings.ConversionNamingScheme), CADConversionSettings.ConversionNamingScheme.Prefix);

            // The "from source" entry always leads the layer list.
            this.layers = new BindableCollection<LayerViewModel> { LayerViewModel.FromSource };
            this.pointCodes = new BindableCollection<CodeInfoViewModel>();
            this.lineCodes = new BindableCollection<CodeInfoViewModel>();
            this.areaCodes = new BindableCollection<CodeInfoViewModel>();

            this.filters = new List<CADSettingsFilter> { CADSettingsFilter.All };
            this.filters.AddRange(CADSettingsFilter.AllFilters);
            this.selectedFilter = CADSettingsFilter.All;

            this.acceptCodeAnnotations = new DelegateCommand(this.AcceptCodeAnnotations);
            this.cancelCodeAnnotations = new DelegateCommand(this.CancelCodeAnnotations);
            this.acceptCodeAttributes = new DelegateCommand(this.AcceptCodeAttributes);
            this.cancelCodeAttributes = new DelegateCommand(this.CancelCodeAttributes);
            this.openCodeAnnotationsFlyout = new DelegateCommand(this.OpenCodeAnnotationFlyout);
            this.openCodeAttributesFlyout = new DelegateCommand(this.OpenCodeAttributesFlyout);

            this.UpdateProjectSettings();
            this.UpdateCadSettings();
        }

        public partial class LayerViewModel
        {
            /// <summary>
            /// True for the shared "from source" entry.
            /// </summary>
            public bool IsSource => ReferenceEquals(this, FromSource);

            /// <summary>
            /// The layer name the settings store for this entry.
            /// </summary>
            public string ToOptional()
            {
                return this.Name;
            }
        }
    }
}
