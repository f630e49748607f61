/*
 * Builds the property-grid rows for a cross-section template: the "General" rows, then a
 * Components row that carries the material-layers flyout. When the infrastructure feature licence
 * can be checked out, a category button is added that runs an application command to edit the
 * template in the current document context. Edits are committed on the captured template view
 * model and returned as a modify operation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  internal class CrossSectionTemplatePresenter : EntityPresenter<ICrossSectionTemplate>
  {
    #region Fields
    private CrossSectionTemplateViewModel crossSectionTemplateViewModel;
    #endregion

    #region Constructors

    public CrossSectionTemplatePresenter(PropertyGridViewModel propertyViewModel)
      : base(propertyViewModel)

    {
    }

    #endregion

    #region Overrides of PropertyGridPresenter

    public override bool CanOpenPropertyFlyout(string parameter)
    {
      // Reads the component count from ViewModel directly; the flyout opens only for material
      // layers on a template with at least one component.
      if (string.Equals(parameter, Resources.Flyout_MaterialLayers))
        return ViewModel.Components.Count > 0;
      return false;
    }

    public override Operation CreateOperation()
    {
      // Null is returned when no template view model was captured by GetPropertyDefinitions or
      // nothing is pending.
      if (crossSectionTemplateViewModel != null && crossSectionTemplateViewModel.IsDirty)
      {
        crossSectionTemplateViewModel.Commit();
        return Operation.Factory.NewModifyOperation(crossSectionTemplateViewModel);
      }

      return null;
    }

    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
      crossSectionTemplateViewModel = ViewModel as CrossSectionTemplateViewModel;
      // Overwritten on every call, so a view model of another type leaves it null and later
      // operations return null.
      if (crossSectionTemplateViewModel == null) return null;
    
      var propertyDefinitions = new List<PropertyDefinition>();
      propertyDefinitions.AddRange(GetPropertyDefinitions("General"));
      // Components is added last so the flyout below binds to propertyDefinitions[Count - 1].
      propertyDefinitions.Add(GetPropertyDefinition("Components"));

      // The licence is checked each time the rows are built; without it no edit button appears.
      if (LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Infrastructure))
      {
        RegisterCategoryButton(new DelegateCommand(EditCrossSectionTemplate), null, 1, null, Resources.Tooltip_EditCrossSectionTemplate);
      }

      var flyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_MaterialLayers };
      RegisterPropertyFlyout(Resources.Flyout_MaterialLayers, flyout,
        new CrossSectionTemplateFlyoutViewModel((ICrossSectionTemplate) crossSectionTemplateViewModel),
        propertyDefinitions[propertyDefinitions.Count - 1]);

      return propertyDefinitions;

    }

    #endregion

    #region Private Methods

    private void EditCrossSectionTemplate(object parameter)
    {
      // If the created command is not an ICommand, the null-conditional call below skips
      // execution.
      var command = ApplicationCommand.Create(
        "{Sprout:CommandLinkStyle {}Create Cross Section Template}", true) as ICommand;

      // Passes the document context and a provider created from the template's boxed object.
      command?.Execute(new InfrastructureParameters(ProjectDocumentContext,
        ObjectProvider<ICrossSectionTemplate>.TryCreate(crossSectionTemplateViewModel.BoxedObject)));
    }

    #endregion
  }
}
