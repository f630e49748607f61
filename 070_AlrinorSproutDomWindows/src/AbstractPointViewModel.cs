using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows
{
    /// <summary>
    /// ViewModel class for AbstractPoint
    /// </summary>
    /// <remarks>
    /// Generated from template AbstractEntityViewModel.cst - do not change!
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AbstractPointMetadata))]
    public class AbstractPointViewModel : EntityViewModel, IAbstractPointViewModel, IAbstractPoint, IMetadataProvider, IEquatable<IAbstractPoint>, ICodeContainer, IValidationRuleProvider
    {
        /// <summary>
        /// Holds all available codes for the current point viewmodel.
        /// </summary>
        private IList<object> availableCodes;
        /// <summary>
        /// Holds all code attributes for currently selected code.
        /// </summary>
        private string codeAttributeSummary;
        private object selectedCode;
        private object selectedLayer;
        private readonly BindableCollection<object> layers = new BindableCollection<object>();
        private string pointId;
        private List<ICodeInstance> codeInstances;
        private ILayer layer;
        private readonly Lazy<EnumViewModel> layerSourceViewModel;
        private LayerSource layerSource;

        /// <summary>
        /// Holds all available codes for the current point viewmodel.
        /// </summary>
        public IList<object> AvailableCodes
        {
            get { return availableCodes; }
            set
            {
                if (!ReferenceEquals(availableCodes, value))
                {
                    availableCodes = value;
                    RaisePropertyChangedEvent(nameof(AvailableCodes));
                }
            }
        }

        /// <summary>
        /// Holds all code attributes for currently selected code.
        /// </summary>
        public string CodeAttributeSummary
        {
            get { return codeAttributeSummary; }
            set
            {
                if (codeAttributeSummary != value)
                {
                    codeAttributeSummary = value;
                    RaisePropertyChangedEvent("CodeAttributeSummary");
                }
            }
        }

        /// <summary>
        /// Holds the first <see cref="ICodeInstance"/> of <see cref="CodeInstances"/>.
        /// </summary>
        public ICodeInstance CodeInstance
        {
            get
            {
                var codeInstances = CodeInstances;
                if (codeInstances != null)
                    return codeInstances.FirstOrDefault();
                return null;
            }
        }

        /// <summary>
        /// Represents a wrapper which provides DataBinding for <see cref="CodeInstances"/> collection.
        /// </summary>
        public List<ICodeInstance> CodeInstanceContainer
        {
            get { return CodeInstances; }
            set
            {
                if (!Equals(value, codeInstances))
                {
                    CodeInstances = value;
                    RaisePropertyChangedEvent(nameof(CodeInstanceContainer));
                }
            }
        }

        public bool HasLayer
        {
            get { return Layer != null; }
        }

        public object SelectedCode
        {
            get { return selectedCode; }
            set
            {
                if (selectedCode == value)
                    return;
                selectedCode = value;
                if (IsDeferred)
                    Execute.DeferOnUIThread(() => selectedCode = value);
                RaisePropertyChangedEvent(nameof(SelectedCode));
            }
        }

        public BindableCollection<object> Layers
        {
            get { return layers; }
        }

        public object SelectedLayer
        {
            get { return selectedLayer; }
            set
            {
                if (Equals(value, selectedLayer))
                    return;
                selectedLayer = value;
                if (IsDeferred)
                    Execute.DeferOnUIThread(() => selectedLayer = value);
                NotifyOfPropertyChange(nameof(SelectedLayer));
            }
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => PointId, this.CheckPointIdNotEmpty);
        }

        private string CheckPointIdNotEmpty()
        {
            if (string.IsNullOrEmpty(pointId))
            {
                return Resources.AbstractPointViewModel_CheckPointIdNotEmpty_Point_Id_must_be_set;
            }
            return null;
        }

        /// <summary>
        /// AbstractPointViewModel constructor
        /// </summary>
        /// <param name="boxedObject">point object</param>
        public AbstractPointViewModel(AbstractPoint boxedObject)
            : this()
        {
            if (ReferenceEquals(boxedObject, null))
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        /// <remarks>
        /// For cloning purpose only.
        /// </remarks>
        protected AbstractPointViewModel()
            : base()
        {
            layerSourceViewModel = new Lazy<EnumViewModel>(CreateLayerSourceViewModel);
        }

        public string PointId
        {
            get { return pointId; }
            set
            {
                if (value == pointId)
                    return;
                pointId = value;
                RaisePropertyChangedEvent(nameof(PointId));
            }
        }

        public List<ICodeInstance> CodeInstances
        {
            get { return codeInstances; }
            set
            {
                if (!Equals(value, codeInstances))
                {
                    codeInstances = value;
                    RaisePropertyChangedEvent(nameof(CodeInstances));
                }
            }
        }

        /// <summary>
        /// Represents true reference to the layer the point belongs to.
        /// </summary>
        public ILayer Layer
        {
            get { return layer; }
            set
            {
                if (ReferenceEquals(value, layer))
                    return;
                layer = value;
                RaisePropertyChangedEvent(nameof(Layer));
            }
        }

        /// <summary>
        /// Holds a view-model for the layer.
        /// </summary>
        public EnumViewModel LayerSourceViewModel => layerSourceViewModel.Value;

        /// <summary>
        /// Holds a layer source of the current point. 
        /// </summary>
        public LayerSource LayerSource
        {
            get { return layerSource; }
            set
            {
                layerSource = value;
                RaisePropertyChangedEvent(nameof(LayerSource));
                if (layerSourceViewModel.IsValueCreated)
                    layerSourceViewModel.Value.Value = layerSource;
            }
        }

        /// <summary>Implements <see cref="IEquatable{T}"/>.</summary>
        public bool Equals(IAbstractPoint other)
        {
            return AbstractPointMetadata.AreEqual(this, other);
        }

        private void UpdateLayerSource(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            layerSource = (LayerSource)layerSourceViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(LayerSource));
        }

        private EnumViewModel CreateLayerSourceViewModel()
        {
            var enumViewModel = new EnumViewModel(typeof(LayerSource), layerSource);
            enumViewModel.PropertyChanged += UpdateLayerSource;
            return enumViewModel;
        }
    }
}
