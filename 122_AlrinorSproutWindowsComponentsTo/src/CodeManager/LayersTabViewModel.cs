using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Layer = Alrinor.Sprout.Dom.Features.Layer;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// A class for the view model for the layers grid of code manager.
    /// </summary>
    public sealed class LayersTabViewModel : CodeManagerTabViewModel, System.IDisposable
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LayersTabViewModel"/> class.
        /// </summary>
        public LayersTabViewModel(Alrinor.Sprout.Windows.Components.Coding.ViewModels.CodeManagerContext context, Alrinor.Sprout.Windows.Components.Coding.ViewModels.CodeTableViewModel codeTableViewModel)
                        : base(context)
        {
            DisplayName = Properties.Resources.CodeManagerView_TabHeader_Layers;
            this.ImageKey = "Alrinor.Sprout.Windows.Components.Tools.00._Images.CodeManager.layer_blue_48x48.png";

            if (codeTableViewModel == null)
                throw new ArgumentNullException("codeTableViewModel");

            this.layers = codeTableViewModel.Layers;
            selectedLayers = new List<LayerGridViewModel>();
            // A rename can change the duplicate status of other rows, so every row is revalidated
            // whenever the context reports a change to layer names. Dispose removes this handler.
            Context.LayerNamesChanged += RaiseLayerNameErrorsChanged;
        }

        /// <summary>
        /// Gets a value indicating whether the "selected" items can be deleted.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance can delete; otherwise, <c>false</c>.
        /// </value>
        public override bool CanDelete
        {
            get
            {
                //A field code table must at least contain one layer
                if (((Alrinor.Sprout.Windows.Components.Coding.ViewModels.CodeTableViewModel)Context.CurrentCodeTable).IsFieldCodeTable)
                {
                    return false;
                }

                return this.SelectedLayer != null;
            }
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets the layers.
        /// </summary>
        /// <value>The layers.</value>
        public IObservableCollection<LayerGridViewModel> Layers
        {
            get { return this.layers; }
        }

        /// <summary>
        /// Gets or sets the currently selected value for the layer.
        /// </summary>
        public LayerGridViewModel SelectedLayer
        {
            get
            {
                return this.selectedLayer;
            }

            set
            {
                if (this.selectedLayer != value)
                {
                    this.selectedLayer = value;

                    NotifyOfPropertyChange("SelectedLayer");
                    // CanDelete depends on the selection, so it is announced together with
                    // SelectedLayer.
                    NotifyOfPropertyChange("CanDelete");

                    Context.RaiseSelectedRowChanged();
                }
            }
        }

        /// <summary>
        /// Gets the selected layers.
        /// </summary>
        /// <value>
        /// The selected layers.
        /// </value>
        public List<LayerGridViewModel> SelectedLayers
        {
            get { return this.selectedLayers; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Adds a new layer.
        /// </summary>
        public void AddNewLayer()
        {
            var codeTableViewModel = (Alrinor.Sprout.Windows.Components.Coding.ViewModels.CodeTableViewModel)Context.CurrentCodeTable;
            var layer = new Layer
            {
                Name = Alrinor.Sprout.Utility.NumberedNameBuilder.AppendNumberIfNameExits(Properties.Resources.CodeManagerViewModel_New_Layer, new HashSet<string>(from l in codeTableViewModel.Layers select l.Name)),
                LayerKind = LayerKind.Codes,
                Style = new FeatureStyle
                             {
                                 StrokeColor = Alrinor.Sprout.Media.Color.Gray,
                                 ShadingColor = Alrinor.Sprout.Media.Color.Transparent
                             }
            };

            var newLayerViewModel = new LayerGridViewModel(Context, layer) { StartEditOnFirstColumnOnLoad = true };
            Layers.Add(newLayerViewModel);
            codeTableViewModel.CodeTableDomainViewModel.Layers.Add(newLayerViewModel.LayerViewModel);
            // Each new row gets its own name rule, so the warning for empty or duplicate names
            // works right away, before the rules are rebuilt from GetValidationRules.
            Context.ValidationContext.ValidationRules.Add(ValidationRuleContainer.Simple(newLayerViewModel, "Name", () => ValidateLayerName(newLayerViewModel)));
        }

        /// <summary>
        /// Copies deleted rows to clipboard.
        /// </summary>
        /// <param name="deleteInSource">if set to <c>true</c> [delete in source].</param>
        public override void CopyRowsToClipboard(bool deleteInSource)
        {
            if (SelectedLayers.Count <= 0)
            {
                return;
            }

            var domainObjects = new List<IMetadataProvider>();

            var codeTableViewModel = (Alrinor.Sprout.Windows.Components.Coding.ViewModels.CodeTableViewModel)Context.CurrentCodeTable;

            // The loop runs over a copy of the selection because a cut removes rows from Layers,
            // and that can change the selection during the loop.
            foreach (var layerGridViewModel in SelectedLayers.ToList())
            {
                // Selected rows that are no longer in the current code table's layers are skipped,
                // so they are neither copied nor removed.
                if ((!codeTableViewModel.Layers.Contains(layerGridViewModel)))
                {
                    continue;
                }

                // Pending edits are committed first so that the clipboard holds the layer as it is
                // currently edited.
                layerGridViewModel.DomainViewModel.Commit();
                domainObjects.Add(layerGridViewModel.DomainObject);

                if (!deleteInSource)
                {
                    continue;
                }

                // In a field code table a cut still copies the layer but leaves it in place, in
                // line with CanDelete, which never allows deletion there.
                if (!codeTableViewModel.IsFieldCodeTable)
                {
                    Layers.Remove(layerGridViewModel);
                    codeTableViewModel.CodeTableDomainViewModel.Layers.Remove(layerGridViewModel.LayerViewModel);

                    //Move all codes that use the layer to the none layer
                    foreach (var code in codeTableViewModel.AllCodes)
                    {
                        if (code.Layer == layerGridViewModel)
                        {
                            code.Layer = LayerGridViewModel.None;
                        }
                    }

                    Context.ValidationContext.ClearValidationsOnTarget(layerGridViewModel);
                }
            }

            ClipboardDomObjectHelper.CopyToClipboard(domainObjects);
        }

        /// <summary>
        /// Deletes the selected items.
        /// </summary>
        public override void DeleteSelectedItems()
        {
            // The selection is copied first because removing rows from the grid can change
            // SelectedLayers while the loop runs.
            var deletedLayers = SelectedLayers.ToList();
            var codeTableViewModel = (Alrinor.Sprout.Windows.Components.Coding.ViewModels.CodeTableViewModel)Context.CurrentCodeTable;

            foreach (var layerGridViewModel in deletedLayers)
            {
                Context.ValidationContext.ClearValidationsOnTarget(layerGridViewModel);
                // The layer leaves the domain collection inside the loop, while the grid rows are
                // removed together once the loop has finished.
                codeTableViewModel.CodeTableDomainViewModel.Layers.Remove(layerGridViewModel.LayerViewModel);

                //Move all codes that use the layer to the none layer
                foreach (var code in codeTableViewModel.AllCodes)
                {
                    if (code.Layer != layerGridViewModel)
                    {
                        continue;
                    }

                    // Codes on a deleted layer are moved to the shared None layer, so none of them
                    // keeps pointing at a layer that is no longer in the table.
                    code.Layer = LayerGridViewModel.None;
                }
            }

            Layers.RemoveRange(deletedLayers);
            // Removing layers can clear or create duplicate-name errors on the layers that remain,
            // so every remaining row is revalidated after the removal.
            RaiseLayerNameErrorsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Inserts a row into the grid, use a clipboard.
        /// </summary>
        public override void InsertRowFromClipboard()
        {
            var codeTableViewModel = (Alrinor.Sprout.Windows.Components.Coding.ViewModels.CodeTableViewModel)Context.CurrentCodeTable;

            if (codeTableViewModel == null || codeTableViewModel.IsFieldCodeTable)
            {
                return;
            }

            System.Collections.Generic.IList<Alrinor.Sprout.Model.IMetadataProvider> domainObjects;

            if (!Alrinor.Sprout.Windows.Components.ClipboardDomObjectHelper.TryGetData(out domainObjects))
            {
                return;
            }

            if (domainObjects == null)
            {
                return;
            }

            if (domainObjects.Count == 0)
            {
                return;
            }

            foreach (Layer layer in domainObjects.OfType<Layer>())
            {
                // A pasted layer whose name exactly matches an existing row is skipped, so pasting
                // twice does not add duplicates; the match is case-sensitive and does not trim, so
                // near-matches are still added and then flagged by ValidateLayerName.
                if (Layers.Any(cg => cg.Name == layer.Name))
                {
                    continue;
                }

                // A pasted layer is added to the grid and to the code table's domain layers, as in
                // AddNewLayer.
                var newLayerViewModel = new LayerGridViewModel(Context, layer);

                Layers.Add(newLayerViewModel);
                codeTableViewModel.CodeTableDomainViewModel.Layers.Add(newLayerViewModel.LayerViewModel);

                Context.ValidationContext.ValidationRules.Add(ValidationRuleContainer.Simple(newLayerViewModel, "Name", () => ValidateLayerName(newLayerViewModel)));
            }
        }

        /// <summary>
        /// Registers the layer validation.
        /// </summary>
        /// <param name="layerGridViewModel">The layer grid view model.</param>
        public void RegisterLayerValidation(LayerGridViewModel layerGridViewModel)
        {
            Context.ValidationContext.ValidationRules.Add(ValidationRuleContainer.Simple(layerGridViewModel, "Name", () => ValidateLayerName(layerGridViewModel)));
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Raises the layer name errors changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RaiseLayerNameErrorsChanged(object sender, EventArgs eventArgs)
        {
            foreach (var l in Layers)
            {
                Context.ValidationContext.RaiseErrorsChanged(l, "Name");
            }
        }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // Rules are built from the rows present at the time of the call; rows added later need
            // RegisterLayerValidation or the rule added in AddNewLayer and InsertRowFromClipboard.
            return from l in Layers select ValidationRuleContainer.Simple(l, "Name", () => ValidateLayerName(l));
        }

        /// <summary>
        /// Validates a layer name.
        /// </summary>
        /// <param name="layerGridViewModel">The layer grid view model.</param>
        private string ValidateLayerName(LayerGridViewModel layerGridViewModel)
        {
            if (string.IsNullOrWhiteSpace(layerGridViewModel.Name))
            {
                return Properties.Resources.LayerManager_Layer_Warning_Name_EmptyText;
            }

            // Every other layer is compared, so the layer is never flagged as a duplicate of
            // itself; the check needs distinct Ids, and two layers sharing an Id would hide each
            // other's duplicate names.
            var layersWithSameName = Layers.Where(l => l.Id != layerGridViewModel.Id);

            // The comparison trims and ignores case under the current culture, so "Roads" and "
            // roads " count as the same name and both rows get the warning.
            if (layersWithSameName.Select(l => l.Name).ContainsTrimmed(layerGridViewModel.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                return Properties.Resources.LayerManager_Layer_Warning_Name_Already_Exists;
            }

            return null;
        }

        #endregion Private Methods

        private LayerGridViewModel selectedLayer;
        private readonly IObservableCollection<LayerGridViewModel> layers;
        private readonly List<LayerGridViewModel> selectedLayers;
        public void Dispose()
        {
            // This removes the handler added in the constructor, so the context no longer holds
            // this view model or calls it after the tab is disposed.
            Context.LayerNamesChanged -= RaiseLayerNameErrorsChanged;
        }
    }
}
