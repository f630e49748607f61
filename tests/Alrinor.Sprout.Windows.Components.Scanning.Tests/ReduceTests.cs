using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Scanning.Tests
{
    public class ReduceTests
    {
        /// <summary>
        /// The reduce pane's by-distance method refuses an average distance that is not a number.
        /// </summary>
        [Fact]
        public void ByDistance_RefusesAnAverageDistanceThatIsNotANumber()
        {
            var wrapper = new MethodWrapperByDistanceViewModel(Stand<IDocumentContextManager>.Of(new Dictionary<string, Func<object[], object>>()), new ValidationContext());
            var method = (MethodByDistanceViewModel)wrapper.MethodViewModel;

            method.AverageDistance = 0.5;
            Assert.False(method.ValidationContext.HasValidationErrors(method));

            method.AverageDistance = double.NaN;
            Assert.True(method.ValidationContext.HasValidationErrors(method));
        }

        /// <summary>
        /// Reducing scans does nothing while the scanning licence can't be checked out (the licence client here refuses):
        /// the open project is not even looked up.
        /// </summary>
        [Fact]
        public void ReduceScans_DoesNothingWithoutTheScanningLicence()
        {
            var calls = new List<string>();
            var wrapper = new MethodWrapperByPercentageViewModel(Stand<IDocumentContextManager>.Of(new Dictionary<string, Func<object[], object>>(), calls));

            wrapper.MethodViewModel.ReduceScans();

            Assert.Empty(calls);
        }
    }
}
