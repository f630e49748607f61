using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Tests
{
    public sealed class CodeGridTests : System.IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// A code grid row boxes its code into the code's view model; an edit in the row shows in that view model and,
        /// once committed, in a clone of the code, leaving the project's code untouched.
        /// </summary>
        [Fact]
        public void CodeRow_EditsTheCodeThroughItsViewModel()
        {
            var code = new Code { Name = "TREE", Description = "Tree", QuickCode = "T" };
            var row = new CodeGridViewModel(new DomainItemViewModelContext(this.workspace.Document), code, null, "TREE");

            row.Description = "Oak";

            var viewModel = Assert.IsType<CodeViewModel>(row.CodeViewModel);
            Assert.Equal("Oak", viewModel.Description);
            viewModel.Commit();
            Assert.Equal("Oak", ((ICode)viewModel.BoxedObject).Description);
            Assert.Equal("Tree", code.Description);
        }
    }
}
