/*
 * Checks the validation of ValidatingScreen view models. Each view model gives its rules through
 * IValidationRuleProvider.GetValidationRules, and errors are reported through INotifyDataErrorInfo
 * only after IDataValidator.IsValidating is set. PointViewModel has a positive-distance rule and a
 * not-null name rule; StationViewModel has a rule on a nested property path whose object is null.
 * The tests show that errors appear and clear as values change, stay hidden until validation is
 * on, and that enabling validation works with the nested object missing.
 */
namespace Alrinor.Sprout.ComponentModel.Tests
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Xunit;

    public class ValidationTests
    {
        [Fact]
        public void ValidatingViewModelReportsBrokenRules()
        {
            var viewModel = new PointViewModel { Distance = -1.0, Name = null };
            ((IDataValidator)viewModel).IsValidating = true;

            var errors = (INotifyDataErrorInfo)viewModel;
            Assert.True(errors.HasErrors);
            // Errors are kept per property name, so each property reports only the message of its
            // own rule.
            Assert.Equal(new[] { "Value must be positive." }, errors.GetErrors("Distance").Cast<string>());
            Assert.Equal(new[] { "Value must be set." }, errors.GetErrors("Name").Cast<string>());

            viewModel.Distance = 2.0;
            viewModel.Name = "P1";
            // Assigning valid values is enough for HasErrors to turn false; no explicit
            // revalidation is called.
            Assert.False(errors.HasErrors);
            // A null property name asks for the errors of all properties, and there are none once
            // both values are valid.
            Assert.Empty(errors.GetErrors(null).Cast<string>());
        }

        [Fact]
        public void ErrorsStayHiddenUntilValidationIsSwitchedOn()
        {
            var viewModel = new PointViewModel { Distance = -1.0, Name = "P1" };
            var changed = new List<string>();
            var errors = (INotifyDataErrorInfo)viewModel;
            // Records the name of every property for which ErrorsChanged is raised.
            errors.ErrorsChanged += (sender, args) => changed.Add(args.PropertyName);

            Assert.False(errors.HasErrors);
            // With IsValidating off, the negative distance is not reported, either by HasErrors or
            // by GetErrors.
            Assert.Empty(errors.GetErrors("Distance").Cast<string>());

            ((IDataValidator)viewModel).IsValidating = true;
            ((IDataValidator)viewModel).IsValidating = true;

            // Switching validation on raised ErrorsChanged once for each ruled property, including
            // the valid Name. The second, repeated assignment raised no more events, so the list
            // holds exactly two names.
            Assert.True(errors.HasErrors);
            Assert.Equal(new[] { "Distance", "Name" }, changed.OrderBy(p => p));
        }

        [Fact]
        public void ValidationIsSwitchedOnWhileANestedTargetIsNotSet()
        {
            var viewModel = new StationViewModel();

            ((IValidationAggregator)viewModel).ValidationContext.EnableValidation();

            // EnableValidation sets IsValidating, even though Point is null and the rule's target
            // path leads nowhere.
            Assert.True(((IDataValidator)viewModel).IsValidating);
        }

        private sealed class StationViewModel : ValidatingScreen, IValidationRuleProvider
        {
            public PointViewModel Point { get; set; }

            public IEnumerable<ValidationRuleContainer> GetValidationRules()
            {
                // The path goes from StationViewModel to its Point, and Name is the property
                // watched on that object.
                var target = new ValidationTargetPath(Alrinor.Sprout.Utility.ObjectPath.Create<StationViewModel, PointViewModel>(s => s.Point));
                target.AddProperty("Name");
                // The rule's value function always gives null.
                yield return new ValidationRuleContainer(this, () => null, target);
            }
        }

        private sealed class PointViewModel : ValidatingScreen, IValidationRuleProvider
        {
            public double Distance { get; set; }

            public string Name { get; set; }

            public IEnumerable<ValidationRuleContainer> GetValidationRules()
            {
                // The Positive and NotNull helpers bind each rule to a property through the
                // lambda; the messages checked above come from these two rules.
                yield return ValidationRuleContainer.Positive(this, () => this.Distance);
                yield return ValidationRuleContainer.NotNull(this, () => this.Name);
            }
        }
    }
}
