using Caliburn.Micro;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    ///     Represents a view model for an ascii template.
    /// </summary>
    public sealed class AsciiTemplateViewModel : PropertyChangedBase
    {
        /// <summary>
        ///     Gets the singleton view model for the "import" option.
        /// </summary>
        public static readonly AsciiTemplateViewModel ImportTemplateViewModel =
            new AsciiTemplateViewModel(Resources.ImportAsciiTemplate);

        /// <summary>
        ///     Gets the singleton view model for the "new" option.
        /// </summary>
        public static readonly AsciiTemplateViewModel NewTemplateViewModel =
            new AsciiTemplateViewModel(Resources.NewAsciiTemplateItem);

        /// <summary>
        ///     Lets the automation id of this item.
        /// </summary>
        private string automationId;

        /// <summary>
        ///     Gets a value indicating whether this instance can be modified.
        /// </summary>
        private bool canModify;

        /// <summary>
        ///     Lets the delete automation id of this item.
        /// </summary>
        private string deleteAutomationId;

        /// <summary>
        ///     Lets the edit automation id of this item.
        /// </summary>
        private string editAutomationId;

        /// <summary>
        ///     Lets the export automation id of this item.
        /// </summary>
        private string exportAutomationId;

        /// <summary>
        ///     Lets the name of this template.
        /// </summary>
        private string name;

        /// <summary>
        ///     Lets the options view model which is the owner of this template.
        /// </summary>
        private AsciiOptionsViewModelBase owner;

        /// <summary>
        ///     Lets the preview automation id of this item.
        /// </summary>
        private string previewAutomationId;

        /// <summary>
        ///     Lets the template of this view model.
        /// </summary>
        private AsciiTemplate template;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AsciiTemplateViewModel" /> class.
        /// </summary>
        /// <param name="importTemplate">The template to present in the view.</param>
        /// <param name="owner">The state manager which is the owner of this template.</param>
        public AsciiTemplateViewModel(AsciiTemplate importTemplate, AsciiOptionsViewModelBase owner)
        {
            // The Template setter reads Name from the template, so a null importTemplate throws a
            // NullReferenceException here, before Owner or the identifiers are set.
            Template = importTemplate;
            // The setter has already copied the name. This assignment writes the same value again,
            // which Name needs before SetAutomationIds runs.
            Name = Template.Name;
            Owner = owner;
            // Only items built from a real template can be modified. The two special entries keep
            // the default of false.
            CanModify = true;
            SetAutomationIds();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="AsciiTemplateViewModel" /> class.
        /// </summary>
        /// <param name="name">The template name.</param>
        private AsciiTemplateViewModel(string name)
        {
            // The special entries have no template and no owner, so Template and Owner stay null
            // for them. Code that reads Template.Name or Owner has to check for these entries
            // first.
            Name = name;
            // The identifiers come from the display text, so the "import" and "new" entries get
            // identifiers derived from their resource strings.
            SetAutomationIds();
        }

        /// <summary>
        ///     Gets the automation id of this item.
        /// </summary>
        /// <value>The automation id of this item.</value>
        public string AutomationId
        {
            get
            {
                return automationId;
            }

            private set
            {
                automationId = value;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance can be modified.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance can be modified; otherwise, <c>false</c>.
        /// </value>
        public bool CanModify
        {
            get
            {
                return canModify;
            }

            private set
            {
                canModify = value;
            }
        }

        /// <summary>
        ///     Gets the delete automation id of this item.
        /// </summary>
        /// <value>The delete automation id of this item.</value>
        public string DeleteAutomationId
        {
            get
            {
                return deleteAutomationId;
            }

            private set
            {
                deleteAutomationId = value;
            }
        }

        /// <summary>
        ///     Gets the edit automation id of this item.
        /// </summary>
        /// <value>The edit automation id of this item.</value>
        public string EditAutomationId
        {
            get
            {
                return editAutomationId;
            }

            private set
            {
                editAutomationId = value;
            }
        }

        /// <summary>
        ///     Gets the export automation id of this item.
        /// </summary>
        /// <value>The export automation id of this item.</value>
        public string ExportAutomationId
        {
            get
            {
                return exportAutomationId;
            }

            private set
            {
                exportAutomationId = value;
            }
        }

        /// <summary>
        ///     Gets the name of this template.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            private set
            {
                name = value;
            }
        }

        /// <summary>
        ///     Gets the options view model which is the owner of this template.
        /// </summary>
        public AsciiOptionsViewModelBase Owner
        {
            get
            {
                return owner;
            }

            private set
            {
                owner = value;
            }
        }

        /// <summary>
        ///     Gets the preview automation id of this item.
        /// </summary>
        /// <value>The preview automation id of this item.</value>
        public string PreviewAutomationId
        {
            get
            {
                return previewAutomationId;
            }

            private set
            {
                previewAutomationId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the template of this view model.
        /// </summary>
        public AsciiTemplate Template
        {
            get
            {
                return template;
            }

            set
            {
                // The old template is replaced without any check. Owner is left unchanged, and
                // CanModify keeps its current value.
                template = value;
                // Name has a private setter that raises no change notification. Only the single
                // notification below is sent, even though two values change.
                Name = template.Name;
                // The property name passed here is looked up at run time rather than written as a
                // literal, so it also depends on GetString.
                NotifyOfPropertyChange(GetString(24982));
            }
        }

        /// <summary>
        ///     Sets the automation ids for this model's controls.
        /// </summary>
        private void SetAutomationIds()
        {
            // The identifiers are built only here, from the name held at construction. A later
            // change to Template updates Name but leaves every automation identifier as it was.
            string prefix = GetString(25002);
            // Each identifier is the shared prefix followed by the name, and each action adds its
            // own suffix. Two items with the same name therefore get identical identifiers.
            AutomationId = string.Concat(prefix, Name);
            ExportAutomationId = string.Concat(prefix, Name, GetString(25130));
            DeleteAutomationId = string.Concat(prefix, Name, GetString(25074));
            EditAutomationId = string.Concat(prefix, Name, GetString(25104));
            PreviewAutomationId = string.Concat(prefix, Name, GetString(25042));
        }

        /// <summary>
        ///     Gets the stored string with the given identifier.
        /// </summary>
        /// <param name="id">The identifier of the string.</param>
        /// <returns>The stored string.</returns>
        private static string GetString(int id)
        {
            // Every stored string in this class goes through this lookup. The identifiers and the
            // notified property name depend on what it returns for each id.
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
        }
    }
}
