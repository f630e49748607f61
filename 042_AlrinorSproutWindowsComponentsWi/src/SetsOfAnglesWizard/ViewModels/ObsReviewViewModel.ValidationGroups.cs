/*
 * Supplies this page's single validation group, which ties the Targets collection to the
 * ValidateTargets check.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
  internal sealed partial class ObsReviewViewModel : WizardPageViewModelBase
  {
    private IEnumerable<ValidationRuleContainer> GenerateValidationGroups()
    {
      ObsReviewViewModel obsReviewViewModel = this;
      // The expression tree names Targets as the validated property. Nothing is built until a
      // caller enumerates this iterator.
      yield return ValidationRuleContainer.Simple<BindableCollection<GridViewSoaTargetItemViewModel>>((object) obsReviewViewModel, (System.Linq.Expressions.Expression<Func<BindableCollection<GridViewSoaTargetItemViewModel>>>) (() => obsReviewViewModel.Targets), new Func<string>(obsReviewViewModel.ValidateTargets));
    }
  }
}
