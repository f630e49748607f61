/*
 * Supplies the property grid with the rows and a category button for an image group entity.
 * GetPropertyDefinitions reads the current view model, builds the row list, and registers a viewer
 * button when the imaging feature can be checked out. CreateBoxingContext tells boxing to skip
 * three properties that GetPropertyDefinitions lists as rows by name: StereoPairApplication,
 * ImageStations and MvsApplication. The two methods therefore depend on the same property names.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Windows.Imaging;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Workspace;
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using ComponentContracts = Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Branding;

    /// <summary>
    /// Presenter for Image Group.
    /// </summary>
    internal class ImageGroupPresenter : EntityPresenter<IImageGroup>
    {
        /// <summary>
        /// Reassigned on every GetPropertyDefinitions call, and null there when the view model is
        /// of another type; it also supplies the boxed object passed to the viewer command.
        /// </summary>
        private ImageGroupViewModel imageGroupViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageGroupPresenter"/> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public ImageGroupPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <returns>
        /// Returns a list of <see cref="PropertyDefinition"/>.
        /// </returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            this.imageGroupViewModel = this.ViewModel as ImageGroupViewModel;

            if (this.imageGroupViewModel == null)
            {
                // A view model of any other type yields null rather than an empty list, so callers
                // must handle null.
                return null;
            }

            // The list is seeded from the base overload for the stereo pair application name, and
            // the rows added below follow it in the order written.
            var definitions = this.GetPropertyDefinitions(nameof(this.imageGroupViewModel.StereoPairApplication));

            // Add "ImageStations" property only if it has stations
            if (this.imageGroupViewModel.StationsCount > 0)
            {
                // With zero stations the row is left out entirely; for example, a group with 3
                // stations shows it and one with 0 does not.
                definitions.Add(this.GetPropertyDefinition(nameof(this.imageGroupViewModel.ImageStations)));
            }

            definitions.Add(this.GetPropertyDefinition(nameof(this.imageGroupViewModel.MvsApplication)));
            // These three rows are named by string literal rather than nameof, so renaming the
            // matching view model properties is not caught at compile time.
            definitions.Add(this.GetPropertyDefinition("MetadataDetectorApplication"));
            definitions.Add(this.GetPropertyDefinition("AutoMeasureApplication"));
            definitions.Add(this.GetPropertyDefinition("AltemiTargetingApplication"));

            // The viewer button is registered only when the imaging license check-out succeeds;
            // without it the rows are still returned.
            if (this.imageGroupViewModel != null && LicenseManager.Instance.TryCheckOut(Product.Features.Imaging))
            {
                // Add a command-based button item with a tooltip
                this.RegisterCategoryButton(
                    ApplicationCommand.Create(ComponentContracts.ApplicationCommandKeys.OpenImageGroupViewer, false),
                    new ComponentContracts.CommandParameters.ImageGroupViewerParameters(this.DocumentContext, ObjectProvider<IImageGroup>.TryCreate(this.imageGroupViewModel.BoxedObject), false),
                    0,
                    imageKey: "OpenImageGroupViewer",
                    tooltip: Properties.Resources.Tooltip_OpenImageGroupViewer);
            }

            return definitions;
        }

        /// <summary>
        /// Creates the boxing context.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Boxing context.</returns>
        protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
        {
            var boxingContext = base.CreateBoxingContext(item);

            // Skipped in boxing because GetPropertyDefinitions adds this property as a row of its
            // own by name; the next two lines do the same for stations and the MVS application.
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImageGroup, IStereoPairApplication>(source => source.StereoPairApplication));

            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImageGroup, List<IImageStation>>(source => source.ImageStations));

            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImageGroup, IMvsApplication>(source => source.MvsApplication));

            return boxingContext;
        }
    }
}
