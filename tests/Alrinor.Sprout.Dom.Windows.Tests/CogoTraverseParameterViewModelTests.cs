namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
    using Xunit;

    public class CogoTraverseParameterViewModelTests
    {
        // The traverse parameter's method is picked through its enum view model (as the traverse
        // point direction page does), and a method set on the parameter shows in that view model.
        [Fact]
        public void MethodFollowsItsEnumViewModel()
        {
            var viewModel = new CogoTraverseParameterViewModel(new CogoTraverseParameter());

            viewModel.MethodViewModel.Value = CogoTraverseMethod.AngleRight;
            Assert.Equal(CogoTraverseMethod.AngleRight, viewModel.Method);

            viewModel.Method = CogoTraverseMethod.Bearing;
            Assert.Equal(CogoTraverseMethod.Bearing, viewModel.MethodViewModel.Value);
        }
    }
}
