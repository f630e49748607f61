using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    /// <summary>
    /// GridViewModel for BlockAttributeDefinition.
    /// </summary>
    public sealed class BlockAttributeDefinitionGridViewModel : ValidatingGridViewModel, IAutoEditElement
    {
        #region Fields
        private bool startEditOnFirstColumnOnLoad;
        #endregion Fields

        public BlockAttributeDefinitionGridViewModel(DomainItemViewModelContext context, IBlockAttributeDefinition attributeDefinition)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)attributeDefinition, attributeDefinition.Tag)
        {
        }

        #region Properties
        /// <summary>
        /// Gets the block attribute definition view model.
        /// </summary>
        public IBlockAttributeDefinition AttributeDefinitionViewModel => (IBlockAttributeDefinition)DomainViewModel;

        /// <summary>
        /// Gets the code manager context.
        /// </summary>
        public CodeManagerContext CodeManagerContext => Context as CodeManagerContext;

        /// <summary>
        /// Gets or sets the default value field content.
        /// </summary>
        public string DefaultValue
        {
            get => AttributeDefinitionViewModel.Default;
            set
            {
                // Skipping equal values avoids a redundant property-changed event and a needless
                // write to the domain object.
                if (string.Equals(AttributeDefinitionViewModel.Default, value))
                {
                    return;
                }

                AttributeDefinitionViewModel.Default = value;
                NotifyOfPropertyChange("DefaultValue");
            }
        }

        /// <summary>
        /// Gets or sets the prompt.
        /// </summary>
        public string Prompt
        {
            get => AttributeDefinitionViewModel.Prompt;
            set
            {
                // Same guard as DefaultValue: writes and notifications happen only on an actual
                // change.
                if (string.Equals(AttributeDefinitionViewModel.Prompt, value))
                {
                    return;
                }

                AttributeDefinitionViewModel.Prompt = value;
                NotifyOfPropertyChange("Prompt");
            }
        }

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

        #region Protected methods
        /// <summary>
        /// Called when the name changes.
        /// </summary>
        protected override void OnNameChanged(string oldName, string newName)
        {
            base.OnNameChanged(oldName, newName);
            // The attribute's name is stored in the domain object's Tag, not in a separate name
            // field.
            AttributeDefinitionViewModel.Tag = newName;
            // Lets the owning block grid refresh the name errors of all its attributes through the
            // shared context.
            CodeManagerContext?.RaiseBlockAttributeNamesChanged();
        }
        #endregion Protected methods
    }
}
