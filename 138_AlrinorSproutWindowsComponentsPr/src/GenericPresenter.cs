/*
 * Builds property-grid definitions for an entity that provides metadata. It hands the
 * string-taking overload a diagnostic text naming the entity's DOM type and returns that list when
 * it is not null; otherwise it logs the entity's type and returns an empty list.
 */
using Alrinor.Sprout.Model;
using NLog;
using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class GenericPresenter : EntityPresenter<IMetadataProvider>
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Constructors
        /// <summary>
        ///     Initializes a new instance of the <see cref="GenericPresenter" /> class.
        /// </summary>
        /// <param name="propertyViewModel">
        /// The <see cref="PropertyGridViewModel" /> administrating the <see cref="EntityPresenter" />.
        /// </param>
        public GenericPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }
        #endregion

        /// <summary>
        ///     <inheritdoc />
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var viewModel = ViewModel;
            // The null-conditional chain means that a missing view model, metadata or DOM type
            // leaves the name empty instead of throwing.
            var details = "Generic Presenter GetProperties : DomType = " + viewModel?.Metadata?.DomType?.Name;

            var propertyDefinitions = GetPropertyDefinitions(details);
            if (propertyDefinitions != null)
            {
                return propertyDefinitions;
            }

            // An empty list, not null, is returned.
            Logger.Error("Unhandled entity type: {EntityType}", viewModel?.GetType()?.Name);
            return new List<PropertyDefinition>();
        }
    }
}
