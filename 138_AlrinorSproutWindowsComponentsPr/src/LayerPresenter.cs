/*
 * Connects a layer's view model to a property grid and turns its edits into document operations.
 * GetPropertyDefinitions caches the view model as a LayerViewModel, and OnPresenterAttached then
 * copies the layer style's stroke thickness and line style into the view model's selector
 * properties. ApplyModifications writes those selections straight back onto the style, while
 * CreateOperation commits the view model and wraps it in a create or modify operation. The cached
 * layerViewModel is the state these methods share.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;

/// <summary>
/// Presenter for the Alrinor.Sprout.Dom.Features.ILayer instance.
/// </summary>
internal class LayerPresenter : EntityPresenter<ILayer>
{
    /// <summary>
    /// Set only in create or convert mode, holding the create operation and the entity it was built
    /// for.
    /// </summary>
    private IOperation lastOperation;
    private IEntity lastOperationEntity;
    /// <summary>
    /// Assigned in GetPropertyDefinitions. PrepareLayer skips its work while this is null, and
    /// ApplyChanges reads it without a check.
    /// </summary>
    private LayerViewModel layerViewModel;

    /// <summary>
    /// Initializes a new instance of the LayerPresenter class.
    /// </summary>
    /// <param name="propertyViewModel">The view model containing the property information.</param>
    public LayerPresenter(ProjectPropertyGridViewModel propertyViewModel)
        : base(propertyViewModel)
    {
    }

    /// <summary>
    /// Applies the modifications to the current object.
    /// </summary>
    public override ICollection<Operation> ApplyModifications()
    {
        // Edits go onto the style object itself, so no operations are returned and the caller
        // receives null.
        this.ApplyChanges();
        return null;
    }

    /// <summary>
    /// Creates the operation to be executed.
    /// </summary>
    public override Operation CreateOperation()
    {
        var domainViewModel = (ISproutDomainViewModel)this.ViewModel;

        // Commit runs before any operation is built, so that the operation sees the view model's
        // pending values.
        domainViewModel.Commit();

        var operations = new List<Operation>();

        if (this.IsCreateObjectMode || this.IsConvertObjectMode)
        {
            // In create or convert mode, the boxed object is cast to IEntity, and a failed cast
            // throws here.
            var createOperation = Operation.Factory.NewCreateOperation((IEntity)domainViewModel.BoxedObject);
            lastOperation = createOperation;
            lastOperationEntity = (IEntity)domainViewModel.BoxedObject;
            operations.Add(createOperation);
        }
        else
        {
            var modifyOperation = Operation.Factory.NewModifyOperation(domainViewModel);
            // A null modify operation is left out, so the list may end up empty.
            if (modifyOperation != null)
            {
                operations.Add(modifyOperation);
            }
        }

        return Operation.Factory.NewSingleOrCompositeOperation(operations);
    }

    /// <summary>
    /// Get the property definitions for the view model.
    /// </summary>
    /// <returns>The list of property definitions.</returns>
    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
        this.layerViewModel = this.ViewModel as LayerViewModel;
        if (this.layerViewModel == null)
        {
            // A null result means the view model is not a LayerViewModel.
            return null;
        }

        var list = new List<PropertyDefinition>();

        list.AddRange(this.GetPropertyDefinitions("Features"));

        if (this.layerViewModel.LayerKind == LayerKind.MapLayer)
        {
            // Map layers hide the line style editor. FindIndex finds only the first definition
            // with that key, so only one is removed.
            var lineStylePd = list.FindIndex(pd => SproutPropertyDefinion.GetKey(pd) == PropertyDefinitionKeys.LineStyle);
            if (lineStylePd >= 0)
            {
                list.RemoveAt(lineStylePd);
            }
        }

        return list;
    }

    /// <summary>
    /// handle presenter attached
    /// </summary>
    protected override void OnPresenterAttached()
    {
        base.OnPresenterAttached();
        this.PrepareLayer();
    }

    private void ApplyChanges()
    {
        var style = (IFeatureStyle)this.layerViewModel.Style;

        if (!style.GetStrokeThickness7200Dpi().Equals(this.layerViewModel.SelectedThickness))
        {
            style.SetStrokeThickness7200Dpi(this.layerViewModel.SelectedThickness);
        }

        // The style is rewritten when the pattern differs, when the stored name is null, or when
        // the name differs.
        if (!style.StrokePattern.Equals(this.layerViewModel.SelectedLineStyle)
            || style.LineStyleName == null
            || !style.LineStyleName.Equals(this.layerViewModel.SelectedLineStyleName))
        {
            style.StrokePattern = this.layerViewModel.SelectedLineStyle;

            // A predefined pattern is stored with a null name. PrepareLayer later rebuilds that
            // name from the pattern itself.
            if (StrokePattern.IsPredefinedPattern(this.layerViewModel.SelectedLineStyleName))
            {
                style.LineStyleName = null;
            }
            else
            {
                style.LineStyleName = this.layerViewModel.SelectedLineStyleName;
            }
        }
    }

    private void PrepareLayer()
    {
        if (this.layerViewModel == null)
        {
            return;
        }

        this.layerViewModel.ThicknessValueSource = SelectorValueSource.Popup;

        // Thickness is read at 7200 DPI, the same unit ApplyChanges writes back.
        this.layerViewModel.SelectedThickness = this.layerViewModel.Style.GetStrokeThickness7200Dpi();

        this.layerViewModel.LineStyleValueSource = SelectorValueSource.Popup;

        this.layerViewModel.SelectedLineStyle = this.layerViewModel.Style.StrokePattern;

        // A blank stored name falls back to the name derived from the stroke pattern.
        this.layerViewModel.SelectedLineStyleName = string.IsNullOrWhiteSpace(this.layerViewModel.Style.LineStyleName) ? StrokePattern.GetPatternName(this.layerViewModel.Style.StrokePattern) : this.layerViewModel.Style.LineStyleName;
    }
}
}
