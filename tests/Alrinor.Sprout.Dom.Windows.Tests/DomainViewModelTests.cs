namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model.Windows;
    using Xunit;

    public class DomainViewModelTests
    {
        // A domain view model shows its entity's values and, once committed, holds the edits in a
        // clone of the entity, leaving the original untouched.
        [Fact]
        public void ViewModelExposesAndEditsItsEntity()
        {
            // Nothing in the build maps a domain type to its view model yet (see the README), so the
            // contact's factory is registered here through the boxing's own extension point.
            SproutDomainViewModel.FactoryProvider[typeof(Contact)] = (type, simple, context) => new ContactViewModel((Contact)simple);

            var contact = new Contact { Name = "Surveyor", Company = "Field crew" };
            var viewModel = (ContactViewModel)SproutDomainViewModel.Box(contact);

            Assert.Equal("Surveyor", viewModel.Name);
            Assert.Equal("Field crew", viewModel.Company);

            viewModel.Name = "Site lead";
            Assert.True(viewModel.IsDirty);

            viewModel.Commit();
            var committed = (Contact)viewModel.BoxedObject;
            Assert.Equal("Site lead", committed.Name);
            Assert.Equal("Field crew", committed.Company);
            Assert.Equal("Surveyor", contact.Name);
            Assert.False(viewModel.IsDirty);
        }
    }
}
