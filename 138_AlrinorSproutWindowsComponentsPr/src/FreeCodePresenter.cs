/*
 * Connects a free-code view model to a property grid and keeps its selected code, its code
 * instance and the instance's attributes in step. GetPropertyDefinitions captures the view model,
 * registers the attributes flyout and starts listening for property changes. On attach,
 * PrepareViewModel fills the code list, picks a selection from the first existing instance,
 * computes the loose codes and adds a validation rule. Changing the selected code creates an
 * instance when there is none and syncs its attributes. ApplyModifications writes the loose codes
 * back, and IsModified compares the selection with the first instance's code id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Operations;
using Telerik.Windows.Controls.Data.PropertyGrid;


namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  /// <summary>
  /// Represents a presenter which supports switching between <see cref="ICode" /> definitions in a tabular manner.
  /// </summary>
  internal sealed class FreeCodePresenter
    : EntityPresenter<IFreeCode>, IHandle<ModelChangedEventArgs>
      {
    #region Fields

    /// <summary>
    /// Resolved once in the constructor, then subscribed on attach and unsubscribed on detach, so
    /// model-change messages arrive only while the presenter is attached.
    /// </summary>
    private readonly IEventAggregator eventAggregator;
    private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;
    /// <summary>
    /// Set only in GetPropertyDefinitions, so it is null until the grid asks for definitions; each
    /// method that uses it checks for that first.
    /// </summary>
    private FreeCodeViewModel freeCodeViewModel;
    /// <summary>
    /// Assigned by PrepareViewModel and shared with the attribute pruning in OnPropertyChanged and
    /// the write-back in ApplyModifications.
    /// </summary>
    private IDictionary<string, object> looseCodes;

    #endregion

    #region Constructors

    public FreeCodePresenter(PropertyGridViewModel propertyViewModel)
      : base(propertyViewModel)
    {
      eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
    }

    #endregion

    #region Methods

    public override ICollection<Operation> ApplyModifications()
    {
      // Update the code viewmodel with current instance attributes.
      CodeInfoViewModel.UpdateCode(freeCodeViewModel, looseCodes);

      // No operations are returned; the changes are written into the view model by UpdateCode
      // above.
      return null;
    }

    public override bool CanOpenPropertyFlyout(string parameter)
    {
            // Only the attributes flyout is gated; any other parameter may always open.
            if (string.Equals(parameter, Resources.PropertyDefinitionName_Attributes))
            {
                // Before a view model has been captured there is nothing to check, so opening is
                // allowed.
                if (freeCodeViewModel == null)
                    return true;

                CodeInfoViewModel codeInfo = (CodeInfoViewModel)freeCodeViewModel.SelectedCode;

                // With nothing selected, or the NoCode placeholder selected, there are no
                // attributes to edit.
                if (codeInfo == null || codeInfo == CodeInfoViewModel.NoCode)
                    return false;

                bool selectedCode = (codeInfo.CodeInfo?.Code?.Attributes != null &&
                                     codeInfo.CodeInfo.Code.Attributes.Count > 0);
                bool codeInstanceAttributes = (freeCodeViewModel.CodeInstance?.Attributes != null &&
                                               freeCodeViewModel.CodeInstance.Attributes.Count > 0);
                // Either source is enough: a code that defines 0 attributes but an instance that
                // carries 2 still gives true.
                return selectedCode || codeInstanceAttributes;
            }
            else
            {
                return true;
            }
    }

    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
      // Direct cast, so a ViewModel of any other type throws InvalidCastException here.
      freeCodeViewModel = (FreeCodeViewModel)ViewModel;

      var propertyDefinitions = new List<PropertyDefinition>();
      propertyDefinitions.AddRange(base.GetPropertyDefinitions("UnreadableString6722"));

      var editCodeAttributes = new EnhancedFlyout { Title = Resources.FlyoutTitle_EditCodeAttributes };
      editCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel(freeCodeViewModel);

      // May be null when no definition has the attributes display name; it is passed on unchanged.
      var propertyDefinition = propertyDefinitions.FirstOrDefault(p => p.DisplayName == Resources.PropertyDefinitionName_Attributes);
      RegisterPropertyFlyout(Resources.PropertyDefinitionName_Attributes, editCodeAttributes, editCodeAttributesFlyoutViewModel, propertyDefinition);

      // Code selection changes from here on drive instance creation and attribute syncing in
      // OnPropertyChanged.
      freeCodeViewModel.PropertyChanged += OnPropertyChanged;
      return propertyDefinitions;
    }

    public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
    {
      if (freeCodeViewModel == null)
      {
        return;
      }

      if (flyoutId != Resources.PropertyDefinitionName_Attributes)
      {
        return;
      }

      // The summary is rebuilt first, then every validated property raises an error change, so the
      // grid re-reads validation against the edited attributes.
      CodeInfoViewModel.RefreshCodeAttributeSummary(freeCodeViewModel);

      var validator = freeCodeViewModel as IDataValidator;

      if (validator != null)
      {
        foreach (string property in validator.ValidationContext.GetValidatedProperties(validator))
        {
          ((INotifyDataErrorInfoEx) validator).NotifyOfErrorChange(property);
        }
      }
    }

    public override bool IsModified()
    {
      if (freeCodeViewModel == null)
      {
        return false;
      }

      // Only the first instance counts, both here and in PrepareViewModel.
      ICodeInstance codeInstance = freeCodeViewModel.CodeInstances?.FirstOrDefault();
      CodeInfoViewModel selectedCode = (CodeInfoViewModel)freeCodeViewModel.SelectedCode;

      // With NoCode selected, the entity counts as modified only if it still has an instance.
      if (selectedCode == CodeInfoViewModel.NoCode)
      {
        return codeInstance != null;
      }

      // Otherwise any mismatch counts: with "A" selected and an instance CodeId of "B", this
      // returns true, and so does a missing instance or a null selection.
      return codeInstance == null || selectedCode == null || selectedCode.Name != codeInstance.CodeId;
    }

    void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
    {
      // Reload messages are ignored here.
      if (message.Reload)
      {
        return;
      }

      if (ViewModel == null || freeCodeViewModel == null)
      {
        return;
      }

      // The code list is rebuilt only when a code lookup table or code table changed.
      if (message.AnyChangesOfType<CodeLookupTable>() || 
        message.AnyChangesOfType<CodeTable>())
      {
        PrepareViewModel();
      }
    }

    protected override void OnPresenterAttached() 
    {
      base.OnPresenterAttached();
      // Subscription comes before the null check, so messages still arrive when no view model
      // exists yet; Handle repeats that check.
      eventAggregator.Subscribe(this);
      if (freeCodeViewModel == null)
      {
        return;
      }

      PrepareViewModel();
    }

    protected override void OnPresenterDetached() 
    {
      base.OnPresenterDetached();
      eventAggregator.Unsubscribe(this);
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (freeCodeViewModel == null)
      {
        return;
      }

      if (string.Equals(e.PropertyName, Resources.PropertyDefinitionName_Code))
      {
        CodeInfoViewModel selectedCode = (CodeInfoViewModel)freeCodeViewModel.SelectedCode;

        if (selectedCode != null && selectedCode != CodeInfoViewModel.NoCode)
        {
          // When a real code is chosen and there is no instance, one named after the code is
          // created, so the attribute steps below have an instance to work on.
          if (freeCodeViewModel.CodeInstances == null || freeCodeViewModel.CodeInstances.Count == 0)
          {
            freeCodeViewModel.CodeInstances = new List<ICodeInstance>
            {
              freeCodeViewModel.TryBoxAdditional<ICodeInstance>(new CodeInstance(selectedCode.Name))
            };
          }

          // Skipped when the selected entry has no code definition, which leaves the instance
          // attributes as they are.
          if (selectedCode.CodeInfo?.Code != null)
          {
            // Manage the instance attribute deltas.
            CodeInstance.PruneAttributes(selectedCode.CodeInfo.Code, freeCodeViewModel.CodeInstance, looseCodes);
            CodeInstance.ApplyFixedAttributes(selectedCode.CodeInfo.Code, freeCodeViewModel.CodeInstance);
          }
        }

        // Update the instance's attributes (fixed/selectable).
        freeCodeViewModel.NotifyOfPropertyChange(Resources.PropertyDefinitionName_Attributes);
        freeCodeViewModel.NotifyOfPropertyChange("UnreadableString3928");
        CodeInfoViewModel.RefreshCodeAttributeSummary(freeCodeViewModel);
      }
      else if (string.Equals(e.PropertyName, "UnreadableString6746"))
      {
        freeCodeViewModel.NotifyOfPropertyChange("UnreadableString6770");
      }
    }

    private void PrepareViewModel() 
    {
      // Prepopulate with a possible instance.
      var codeInstance = freeCodeViewModel.CodeInstances?.FirstOrDefault();

      // The NoCode placeholder is always the first entry, ahead of the naturally sorted free
      // codes.
      var availableCodes = new List<object> { CodeInfoViewModel.NoCode };

      // Only add free codes, the archived ones are handled by looseCodes (add when relevant)
      availableCodes.AddRange(CodeViewModelProvider.Instance.FreeCodes.OrderBy(c => c.Name, NaturalStringComparer.DefaultInstance));
      freeCodeViewModel.AvailableCodes = availableCodes;

      // A selection is chosen only when none exists, so rebuilding after a model change keeps the
      // current choice.
      if (freeCodeViewModel.SelectedCode == null)
      {
        if (codeInstance != null)
        {
          // Entries are matched by Name against the instance CodeId; the cast assumes every entry,
          // NoCode included, is a CodeInfoViewModel.
          freeCodeViewModel.SelectedCode = freeCodeViewModel.AvailableCodes.FirstOrDefault(ci => ((CodeInfoViewModel) ci).Name.Equals(codeInstance.CodeId));
          if (freeCodeViewModel.SelectedCode == null)
          {
            // A CodeId missing from the free codes still gets an entry of its own, so the stored
            // value stays visible and selected.
            var codeInfo = new CodeInfoViewModel(codeInstance.CodeId);
            freeCodeViewModel.AvailableCodes.Add(codeInfo);
            freeCodeViewModel.SelectedCode = codeInfo;
          }
        }
        else
        {
          freeCodeViewModel.SelectedCode = CodeInfoViewModel.NoCode;
        }
      }

      // Recomputed on every preparation from the first instance and the current selection.
      looseCodes = CodeInfoViewModel.GetLooseCodes(codeInstance, (CodeInfoViewModel)freeCodeViewModel.SelectedCode);

      // The target path points at the view model itself, and the property names below are the ones
      // this rule reports errors for.
      var validationTargetPath = new ValidationTargetPath(ObjectPath.Self);
      validationTargetPath.AddProperty(Resources.PropertyDefinitionName_Attributes);
      validationTargetPath.AddProperty(Resources.PropertyDefinitionName_Code);
      validationTargetPath.AddProperty("UnreadableString4238");
      validationTargetPath.AddProperty("UnreadableString3928");
      validationTargetPath.AddProperty("UnreadableString4284");
      validationTargetPath.AddProperty("UnreadableString4328");

      // Registers CodeInfoViewModel.ValidateCode on the view model's validation context for the
      // listed properties; each call to PrepareViewModel adds one more container.
      freeCodeViewModel.BoxingContext.ValidationContext.ValidationRules.Add(
        new ValidationRuleContainer(
          freeCodeViewModel,
          () => CodeInfoViewModel.ValidateCode(freeCodeViewModel),
          validationTargetPath));
    }

    #endregion
  }
}
