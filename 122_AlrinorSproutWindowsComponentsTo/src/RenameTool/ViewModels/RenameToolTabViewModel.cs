using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels
{
    /// <summary>
    /// Base for a rename tab: subclasses supply the rename rule, their validation rules and how
    /// settings are read from and written to a catalog unit.
    /// </summary>
    public abstract class RenameToolTabViewModel
        : Screen, IDataValidator
    {
        /// <summary>
        /// Static, so every tab shares one data source and a preview from one tab overwrites
        /// RenamedValue written by another.
        /// </summary>
        private static RenameToolDataSource dataSource;

        private readonly ValidationContext validationContext;

        private bool isValidating;

        public RenameToolTabViewModel(string displayName)
        {
            DisplayName = displayName;
            DisplayImageKey = Constants.IMG_FILE_TEXT;

            validationContext = new ValidationContext();
#if OTHER_DOMAIN_VERSION
            validationContext.TryAddValidationRule(this);
#endif
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public static RenameToolDataSource DataSource
        {
            get { return dataSource ?? (dataSource = new RenameToolDataSource()); }
        }

        public bool HasErrors
        {
            // Errors are hidden until validation is switched on, so a fresh tab does not show
            // errors before the user acts.
            get { return IsValidating && validationContext.HasValidationErrors(this); }
        }

        public bool IsValidating
        {
            get
            {
                return isValidating;
            }
            set
            {
                // On a real change every validated property raises ErrorsChanged, so bound views
                // show or clear their errors at once.
                if (isValidating != value)
                {
                    isValidating = value;

                    foreach (var p in validationContext.GetValidatedProperties(this))
                    {
                        RaiseErrorsChanged(p);
                    }
                }
            }
        }

        public ValidationContext ValidationContext
        {
            get { return validationContext; }
        }

        public void CalculatePreviewDataSource()
        {
            var elementPosition = 0;
            foreach (var item in DataSource.Data)
            {
                try
                {
                    item.RenamedValue = PerformRename(item.SourceValue, elementPosition);
                }
                catch (Exception exception)
                {
                    // A failed rename shows its exception message as the preview text, so one bad
                    // item does not stop the rest.
                    item.RenamedValue = exception.Message;
                }
                finally
                {
                    // Incremented in finally so the position always matches the item's index,
                    // whether or not its rename threw.
                    elementPosition++;
                }
            }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (!IsValidating)
            {
                return Enumerable.Empty<string>();
            }

            return validationContext.GetValidationErrors(this, propertyName);
        }

        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            return new List<ValidationRuleContainer>();
        }

        public virtual async Task LoadSettingsAsync(ICatalogOperationUnit unit)
        {
            // Runs the synchronous catalog load on a thread-pool thread; LoadSettings must not
            // touch UI-bound state directly.
            await Task.Run(() => LoadSettings(unit));
        }

        public void NotifyOfErrorChange(string propertyName)
        {
            RaiseErrorsChanged(propertyName);
        }

        public virtual async Task SaveSettingsAsync(ICatalogOperationUnit unit)
        {
            await Task.Run(() => SaveSettings(unit));
        }

        protected void RaiseErrorsChanged(string propertyName)
        {
            // With no subscriber there is nothing to notify.
            if (ErrorsChanged == null)
            {
                return;
            }

            ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public abstract void LoadSettings(ICatalogOperationUnit unit);

        public abstract string PerformRename(string toRename);

        public abstract string PerformRename(string toRename, int elementPosition);

        public abstract void SaveSettings(ICatalogOperationUnit unit);
    }
}
