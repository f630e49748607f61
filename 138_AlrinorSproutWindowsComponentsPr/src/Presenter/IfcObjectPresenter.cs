/*
 * Shows a selected IFC object as read-only rows in a property grid. CreateViewModel finds the IFC
 * model by the item's root id and turns the leaf object into an IfcObjectViewModel, which it also
 * sets as the grid's current view model. GetPropertyDefinitions reads that view model, fills in
 * source and type name from the cached model, and builds one row per quantity and per single-value
 * property. Each of those rows gets an editor template parsed from generated XAML, whose binding
 * paths index back into CurrentViewModel. While attached, the presenter rebuilds the layer row on
 * layer changes and saves visibility or lock edits through the project's layer provider.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Windows.Bim;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Markup;
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using PropertyDefinition = Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition;
    using Area = Alrinor.Sprout.Model.Measures.Area;

    /// <summary>
    /// Handle only receives messages between OnPresenterAttached and OnPresenterDetached, since
    /// those methods subscribe and unsubscribe this instance.
    /// </summary>
    internal sealed class IfcObjectPresenter : EntityPresenter<IIfcObject>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Resolved once from the service provider at construction and reused for subscribing and
        /// unsubscribing.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Shared by every XamlReader.Parse call for editor templates, so all generated templates
        /// see the same prefix mappings.
        /// </summary>
        private readonly ParserContext parserContext;
        /// <summary>
        /// Set in GetPropertyDefinitions from ViewModel; RefreshLayer writes DisplayLayer through
        /// this field.
        /// </summary>
        private IfcObjectViewModel ifcObjectViewModel;
        /// <summary>
        /// Set only by CreateViewModel and cleared by Uninitialize; GetPropertyDefinitions checks
        /// it for null before reading source or type names.
        /// </summary>
        private IfcModel ifcModel;

        public IfcObjectPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.parserContext = new ParserContext();
            // The empty prefix is the default namespace, followed by the x, quantities and
            // controls prefixes used when parsing the generated templates.
            this.parserContext.XmlnsDictionary.Add(string.Empty, "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            this.parserContext.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            this.parserContext.XmlnsDictionary.Add("quantities", "clr-namespace:Alrinor.Sprout.Model.Measures;assembly=Alrinor.Sprout.Model");
            this.parserContext.XmlnsDictionary.Add("controls", "clr-namespace:Alrinor.Sprout.Windows.Controls;assembly=Alrinor.Sprout.Windows.Controls");
        }

        /// <summary>
        /// Nothing here is applied back to the object; every row built below is also marked
        /// IsReadOnly.
        /// </summary>
        public override bool CanApply => false;

        /// <summary>
        /// Clears the cached model and view model so a later selection does not read the previous
        /// object's data.
        /// </summary>
        public override void Uninitialize()
        {
            base.Uninitialize();
            this.ifcModel = null;
            this.ifcObjectViewModel = null;
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            this.ifcObjectViewModel = this.ViewModel as IfcObjectViewModel;

            // Starts from the base rows for the "Identification" group, and the extra rows are
            // appended after them.
            List<PropertyDefinition> propertyDefinitions = base.GetPropertyDefinitions("Identification");

            // The Layer row appears only for objects that carry a layer.
            if (this.ifcObjectViewModel.Layer != null)
            {
                propertyDefinitions.Add(base.GetPropertyDefinition("Layer"));
            }

            // It is necessary to show the source, even when it is empty, e.g. individual sub objects
            if (this.ifcModel != null)
            {
                // The null-conditional leaves Source null when the model has no data source.
                this.ifcObjectViewModel.Source = this.ifcModel.DataSource?.Name;

                // TypeId is an index into TypeNames; with 3 names, TypeId 3 fails the check and
                // TypeName keeps its previous value.
                if (this.ifcObjectViewModel.TypeId < this.ifcModel.TypeNames.Count)
                {
                    this.ifcObjectViewModel.TypeName = this.ifcModel.TypeNames[this.ifcObjectViewModel.TypeId];
                }
            }

            // The loop index i is passed on so binding paths target the same set, e.g. the second
            // set becomes QuantitySets[1].
            if ((this.ifcObjectViewModel.QuantitySets != null) && (this.ifcObjectViewModel.QuantitySets.Count > 0))
            {
                for (int i = 0; i < this.ifcObjectViewModel.QuantitySets.Count; i++)
                {
                    IIfcQuantitySet ifcQuantitySet = this.ifcObjectViewModel.QuantitySets[i];
                    propertyDefinitions.AddRange(this.GetPropertyDefinitions(ifcQuantitySet, i));
                }
            }

            // Property sets follow quantity sets, so their rows are appended after all quantity
            // rows.
            if ((this.ifcObjectViewModel.PropertySets != null) && (this.ifcObjectViewModel.PropertySets.Count > 0))
            {
                for (int i = 0; i < this.ifcObjectViewModel.PropertySets.Count; i++)
                {
                    IIfcPropertySet ifcPropertySet = this.ifcObjectViewModel.PropertySets[i];
                    propertyDefinitions.AddRange(this.GetPropertyDefinitions(ifcPropertySet, i));
                }
            }

            return propertyDefinitions;
        }

        /// <summary>
        /// Reload messages and calls made before a view model exists are ignored; only changes that
        /// include a Layer trigger a refresh.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (message.Reload)
            {
                return;
            }

            if (this.ViewModel == null)
            {
                return;
            }

            if (message.AnyChangesOfType<Layer>())
            {
                this.RefreshLayer();
            }
        }

        /// <summary>
        /// A concrete IfcObject is boxed into a view model with this item's boxing context; any
        /// other leaf is used directly if it already is an IfcObjectViewModel, otherwise result is
        /// null.
        /// </summary>
        protected override IIfcObject CreateViewModel(PropertyGridItem item)
        {
            var ifcModels = this.DocumentContext.QueryCache.IfcModels;
            this.ifcModel = ifcModels.Find(item.ERef.RootId);

            IIfcObject ifcObject = item.ERef.GetLeaf<IIfcObject>(item.Entity);
            var obj = ifcObject as IfcObject;
            IfcObjectViewModel result;

            if (obj != null)
            {
                result = SproutDomainViewModel.Box(obj, this.CreateBoxingContext(item)) as IfcObjectViewModel;
            }
            else
            {
                result = ifcObject as IfcObjectViewModel;
            }

            // The generated binding paths start with "CurrentViewModel.", so the rows only resolve
            // once this property holds the object.
            this.PropertyViewModel.CurrentViewModel = result;

            if (this.PropertyViewModel.CurrentViewModel != null)
            {
                // Validation is turned off only when a view model was produced.
                this.PropertyViewModel.CurrentViewModel.ValidationContext.DisableValidation();
            }

            return result;
        }

        /// <summary>
        /// Subscribing and refreshing here fills the layer row as soon as the presenter is
        /// attached.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();
            this.eventAggregator.Subscribe(this);
            this.RefreshLayer();
        }

        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();
            this.eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Chooses the template text by the runtime type of the measure. Distance, Area, Angle,
        /// Volume and Weight bind the value alone, and DateTime adds StringFormat=d. For other
        /// measures, an Undefined physical quantity binds the value alone; otherwise a second
        /// binding shows the abbreviation. Quantities always pass Undefined, so they never get the
        /// abbreviation line.
        /// </summary>
        private static string GetTemplateString(object ifcQuantity, IfcPhysicalQuantity physicalQuantity, object valueBindingPath, object abbreviationBindingPath)
        {
            object measure = ((IIfcQuantity)ifcQuantity).Measure;

            if (measure is Distance)
            {
                return $@"<StackPanel xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                            {"{Binding " + valueBindingPath + "}"}
                        </StackPanel>";
            }

            if (measure is Area)
            {
                return $@"<StackPanel xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                            {"{Binding " + valueBindingPath + "}"}  
                        </StackPanel>";
            }

            if (measure is Angle)
            {
                return $@"<StackPanel xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                            {"{Binding " + valueBindingPath + "}"}  
                        </StackPanel>";
            }

            if (measure is Volume)
            {
                return $@"<StackPanel xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                            {"{Binding " + valueBindingPath + "}"}
                        </StackPanel>";
            }

            if (measure is Alrinor.Sprout.Model.Measures.DateTime)
            {
                return $@"<StackPanel xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                            {"{Binding " + valueBindingPath + ", StringFormat=d}"}  
                        </StackPanel>";
            }

            if (measure is Weight)
            {
                return $@"<StackPanel xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                            {"{Binding " + valueBindingPath + "}"}
                        </StackPanel>";
            }

            if (physicalQuantity == IfcPhysicalQuantity.Undefined)
            {
                return $@"<StackPanel xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                    {"{Binding " + valueBindingPath + "}"}
                </StackPanel>";
            }

            return $@"<StackPanel xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                    {"{Binding " + valueBindingPath + "}"}
                    {"{Binding " + abbreviationBindingPath + "}"}
                </StackPanel>";
        }

        private IEnumerable<PropertyDefinition> GetPropertyDefinitions(IIfcQuantitySet ifcQuantitySet, int indexIfcQuantitySet)
        {
            List<PropertyDefinition> propertyDefinitions = new List<PropertyDefinition>();

            for (int i = 0; i < ifcQuantitySet.Quantities.Count; i++)
            {
                IIfcQuantity ifcQuantity = ifcQuantitySet.Quantities[i];

                // For quantity 1 of set 0 this gives
                // "CurrentViewModel.QuantitySets[0].Quantities[1].Measure".
                string valueBindingPath = "CurrentViewModel.QuantitySets[" + indexIfcQuantitySet.ToString() + "].Quantities[" + i.ToString() + "].Measure";
                // Undefined and an empty abbreviation path mean at most the value binding is
                // emitted.
                string editorTemplateString = GetTemplateString(ifcQuantity, IfcPhysicalQuantity.Undefined, valueBindingPath, string.Empty);

                // Rows are grouped under the set's name and parsed with the shared parserContext
                // prefixes.
                propertyDefinitions.Add(new PropertyDefinition
                {
                    DisplayName = ifcQuantity.Name,
                    GroupName = ifcQuantitySet.Name,
                    Description = ifcQuantity.Description,
                    IsReadOnly = true,
                    EditorTemplate = (DataTemplate)XamlReader.Parse(editorTemplateString, this.parserContext)
                });
            }

            return propertyDefinitions;
        }

        private IEnumerable<PropertyDefinition> GetPropertyDefinitions(IIfcPropertySet ifcPropertySet, int indexIfcPropertySet)
        {
            List<PropertyDefinition> propertyDefinitions = new List<PropertyDefinition>();

            for (int i = 0; i < ifcPropertySet.Properties.Count; i++)
            {
                // Only single-value properties produce rows. Skipped entries still advance i, so
                // indexes stay aligned with the Properties list.
                IIfcPropertySingleValue ifcPropertyValue = ifcPropertySet.Properties[i] as IIfcPropertySingleValue;

                if (ifcPropertyValue != null)
                {
                    string valueBindingPath = "CurrentViewModel.PropertySets[" + indexIfcPropertySet.ToString() + "].Properties[" + i.ToString() + "].Measure";
                    // For example, property 2 of set 0 gives
                    // "CurrentViewModel.PropertySets[0].Properties[2].Unit.Symbol", used only in
                    // the final template branch.
                    string abbreviationBindingPath = "CurrentViewModel.PropertySets[" + indexIfcPropertySet.ToString() + "].Properties[" + i.ToString() + "].Unit.Symbol";
                    string editorTemplateString = GetTemplateString(ifcPropertyValue, ifcPropertyValue.PhysicalQuantity, valueBindingPath, abbreviationBindingPath);

                    propertyDefinitions.Add(new PropertyDefinition
                    {
                        DisplayName = ifcPropertyValue.Name,
                        GroupName = ifcPropertySet.Name,
                        Description = ifcPropertyValue.Description,
                        IsReadOnly = true,
                        EditorTemplate = (DataTemplate)XamlReader.Parse(editorTemplateString, this.parserContext)
                    });
                }
            }

            return propertyDefinitions;
        }

        /// <summary>
        /// Raised by the layer model built in RefreshLayer; senders of any other type are ignored.
        /// </summary>
        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            LayerViewModelProvider.LayerPropertyViewModel model = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (model == null)
            {
                return;
            }

            // A read-only layer is cloned before its flags are copied, and only that one layer is
            // passed to SaveChanges.
            var layer = model.Layer.CloneIfReadOnly();
            layer.IsVisible = model.IsVisible;
            layer.IsLocked = model.IsLocked;
            this.ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
        }

        private void RefreshLayer()
        {
            // The default layer is computed before the null check and serves as the fallback when
            // no project layer matches.
            ILayer defaultLayer = this.ActiveProject.LayerFactory.GetDefaultLayer(this.ViewModel);

            if (this.ViewModel.Layer == null)
            {
                return;
            }

            // A project layer matches only when both LayerKind and Name equal the object's layer.
            var layer = this.ActiveProject.LayerProvider.Layers.FirstOrDefault(l => l.LayerKind == this.ViewModel.Layer.LayerKind && l.Name == this.ViewModel.Layer.Name) ?? defaultLayer;
            LayerViewModelProvider.LayerPropertyViewModel layerModel = new LayerViewModelProvider.LayerPropertyViewModel(layer);
            this.ifcObjectViewModel.DisplayLayer = layerModel;
            // Edits made in the grid's layer row come back through LayerSettingsChanged.
            layerModel.LayerChanged += this.LayerSettingsChanged;
        }
    }
}
