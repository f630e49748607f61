using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    /// <summary>
    /// GridViewModel for Block.
    /// </summary>
    public sealed class BlockGridViewModel : ValidatingGridViewModel, IAutoEditElement, IValidationRuleProvider, IDisposable
    {
        #region Fields

        /// <summary>
        /// A block constant representing no block.
        /// </summary>
        public static readonly object None;

        /// <summary>
        /// Never assigned, so this stays null and the None placeholder carries a null thumbnail.
        /// </summary>
        private static readonly byte[] EmptyThumbnail;
        private readonly BindableCollection<BlockAttributeDefinitionGridViewModel> attributes;
        private bool startEditOnFirstColumnOnLoad;

        #endregion Fields

        #region Methods

        static BlockGridViewModel()
        {
            // Anonymous placeholder for the "no block" row in suggestion lists; it has no Block,
            // so views must bind to its Name and PreviewThumbnail by property name only.
            None = new { Name = Settings.Instance.BlockNameNone, PreviewThumbnail = EmptyThumbnail };
        }

        #endregion Methods

        /// <summary>
        /// One row per attribute definition of the block; the rows follow renames of their
        /// siblings through the code manager context.
        /// </summary>
        public BlockGridViewModel(DomainItemViewModelContext context, IBlock block)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)block, block.Name)
        {
            attributes = new BindableCollection<BlockAttributeDefinitionGridViewModel>(
                (block.AttributeDefinitions ?? new List<IBlockAttributeDefinition>()).Select(a => new BlockAttributeDefinitionGridViewModel(context, a)));
            if (CodeManagerContext != null)
            {
                CodeManagerContext.BlockAttributeNamesChanged += RaiseBlockAttributeNameErrorsChanged;
            }
        }

        #region Properties

        /// <summary>
        /// The attributes to modify.
        /// </summary>
        public BindableCollection<BlockAttributeDefinitionGridViewModel> Attributes => attributes;

        /// <summary>
        /// The domain view model.
        /// </summary>
        public IBlock Block => (IBlock)DomainViewModel;

        /// <summary>
        /// Gets the code manager context.
        /// </summary>
        public CodeManagerContext CodeManagerContext => Context as CodeManagerContext;

        /// <summary>
        /// Gets or sets the description of this object.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get => Block.Description;
            set
            {
                // Ordinal-insensitive culture comparison; an unchanged value raises no
                // notification and leaves the domain object untouched.
                if (string.Equals(Block.Description, value, StringComparison.InvariantCulture))
                {
                    return;
                }

                Block.Description = value;
                NotifyOfPropertyChange("Description");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this item is read-only.
        /// </summary>
        public bool IsReadOnly => Block is null;

        /// <summary>
        /// Gets the items to display as grouping (children).
        /// </summary>
        public IEnumerable Items => Enumerable.Empty<object>();

        /// <summary>
        /// Gets the preview thumbnail.
        /// </summary>
        public byte[] PreviewThumbnail => Block.PreviewThumbnail;

        /// <summary>
        /// Gets a value indicating whether to show in grid.
        /// </summary>
        /// <remarks>
        /// BlockGridViewModel is used for suggestion list, so we have to show the item in the grid row.
        /// </remarks>
        public bool ShowInGrid => !(Block is null);

        /// <summary>
        /// Gets or sets a value indicating whether [start edit on first column on load].
        /// </summary>
        /// <value>
        /// <c>true</c> if [start edit on first column on load]; otherwise, <c>false</c>.
        /// </value>
        public bool StartEditOnFirstColumnOnLoad
        {
            get => startEditOnFirstColumnOnLoad;
            set => startEditOnFirstColumnOnLoad = value;
        }

        #endregion Properties

        #region Public methods
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing,
        /// or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Without a context no handler could have been attached here, so there is nothing to
            // detach.
            if (CodeManagerContext is null)
            {
                return;
            }

            // Detaching keeps the shared context from holding this grid row alive and from raising
            // error refreshes on it after disposal.
            CodeManagerContext.BlockAttributeNamesChanged -= RaiseBlockAttributeNameErrorsChanged;
        }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // One rule per attribute on its "Name" property; the rules are built from the current
            // Attributes at call time, so attributes added later need this method called again.
            return Attributes.Select(b => ValidationRuleContainer.Simple(
                b,
                "Name",
                () => ValidateAttributeNames(b)));
        }

        /// <summary>
        /// Raises the block attribute name errors changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs" /> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "sender is null.")]
        internal void RaiseBlockAttributeNameErrorsChanged(object sender, EventArgs eventArgs)
        {
            // A rename of any one attribute can change the errors of its siblings, so every
            // attribute's "Name" errors are refreshed, not only the sender's.
            foreach (BlockAttributeDefinitionGridViewModel attributeDefinitionGridViewModel in Attributes)
            {
                ValidationContext.RaiseErrorsChanged(
                    attributeDefinitionGridViewModel,
                    "Name");
            }
        }

        /// <summary>
        /// Called when the name changes.
        /// </summary>
        /// <param name="oldName">Old name.</param>
        /// <param name="newName">New name.</param>
        protected override void OnNameChanged(string oldName, string newName)
        {
            // The base call runs first, then the domain block is renamed, and only then are
            // listeners told, so they see the new name.
            base.OnNameChanged(oldName, newName);
            // Block must not be null here; the None placeholder row is not a BlockGridViewModel
            // and never reaches this.
            Block.Name = newName;
            CodeManagerContext?.RaiseBlockNamesChanged();
        }

        #endregion Protected methods

        #region Private methods

        private string ValidateAttributeNames(
            BlockAttributeDefinitionGridViewModel attributeDefinitionGridViewModel)
        {
            // Whitespace-only names count as empty, e.g. "  " fails the same as "".
            if (string.IsNullOrWhiteSpace(attributeDefinitionGridViewModel.Name))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty;
            }

            // Null means no error for this attribute's name.
            return null;
        }
        #endregion Private methods
    }
}
