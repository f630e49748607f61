/*
 * Edits a code attribute's choice list as an ordered set of entry view models, one of which is
 * active, and writes the values back only if validation passes. The constructor wraps each
 * existing value, registers it as a rule in a private ValidationContext, and listens to its own
 * PropertyChanged so that a change of active item refreshes the move and delete guards. New,
 * Delete, MoveUp and MoveDown keep Items and the context in step, and ApplyChoiceList enables
 * validation and copies the values into the attribute. Through INotifyDataErrorInfo, this object
 * reports no errors until IsValidating is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    public sealed class EditChoiceListViewModel : Conductor<ChoiceListEntryViewModel>.Collection.OneActive, IDataValidator, INotifyDataErrorInfoEx
    {
        #region Fields

        /// <summary>
        /// Gates GetErrors and HasErrors: while false, the view sees no errors even if the context
        /// holds some.
        /// </summary>
        private bool isValidating;
        private readonly CodeAttributeGridViewModel codeAttribute;
        private readonly ValidationContext validationContext;

        #endregion

        #region Constructors

        /// <summary>
        /// One entry per value of the attribute's choice list, in its order; the entries are
        /// validated in this dialog's own context.
        /// </summary>
        public EditChoiceListViewModel(CodeAttributeGridViewModel codeAttribute)
        {
            this.codeAttribute = codeAttribute;
            this.validationContext = new ValidationContext();
            // A null choice list gives an empty dialog instead of an exception; existing values
            // get false as the third argument, while New passes true.
            foreach (var value in codeAttribute.Choicelist ?? Enumerable.Empty<object>())
            {
                var entry = new ChoiceListEntryViewModel(this, value, false);
                this.validationContext.TryAddValidationRule(entry);
                this.Items.Add(entry);
            }

            this.PropertyChanged += this.EditChoiceListViewModelPropertyChanged;
        }

        #endregion

        #region Events

        /// <summary>
        /// Starts as an empty handler so RaiseErrorsChanged can invoke it with no null check, even
        /// without subscribers.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (sender, e) => { };

        #endregion

        #region Properties

        public bool CanApply
        {
            get
            {
                // An empty list cannot be applied, so the attribute never receives zero choices
                // from this dialog.
                return Items.Count > 0;
            }
        }

        public bool CanDelete
        {
            get
            {
                return ActiveItem != null;
            }
        }

        public bool CanMoveDown
        {
            get
            {
                // With three entries and the third active, this is false; MoveItem relies on this
                // guard, since index + 1 would be out of range.
                return ActiveItem != null && Items.Count > 1 && ActiveItem != Items.Last();
            }
        }

        public bool CanMoveUp
        {
            get
            {
                return ActiveItem != null && Items.Count > 1 && ActiveItem != Items.First();
            }
        }

        public bool CanNew
        {
            get
            {
                // The list is capped at 100 entries, and New checks this guard itself as well.
                return Items.Count < 100;
            }
        }

        public CodeAttributeGridViewModel CodeAttribute
        {
            get
            {
                return codeAttribute;
            }
        }

        public ValidationContext ValidationContext
        {
            get
            {
                return validationContext;
            }
        }

        #endregion

        #region Methods and Operators

        public bool ApplyChoiceList()
        {
            // On any error nothing is written and false is returned, leaving the attribute's
            // existing list as it was.
            ValidationContext.EnableValidation();

            if (ValidationContext.HasAnyErrors)
            {
                return false;
            }

            // Replaces the attribute's list with a new list of the entry values in their current
            // display order.
            this.CodeAttribute.Choicelist = this.Items.Select(i => i.Value).ToList();
            return true;
        }

        public void Delete()
        {
            // The index is taken before removal so selection moves to the entry that slides into
            // the gap. For example, deleting index 2 of three entries leaves two, so Items.Last()
            // at index 1 becomes active.
            int index = Items.IndexOf(ActiveItem);
            // The entry's rules are cleared before removal so the context stops reporting its
            // errors.
            ValidationContext.ClearValidationsOfRoot(ActiveItem);
            Items.Remove(ActiveItem);

            if (Items.Count > 0)
            {
                if (index < Items.Count)
                {
                    ActiveItem = Items[index];
                }
                else
                {
                    ActiveItem = Items.Last();
                }
            }

            // These guards depend only on the count, so they are raised here; the move guards
            // follow the active-item change.
            NotifyOfPropertyChange(() => CanNew);
            NotifyOfPropertyChange(() => CanApply);
        }

        public void MoveDown()
        {
            this.MoveItem(1);
        }

        public void MoveUp()
        {
            this.MoveItem(-1);
        }

        public void New()
        {
            if (!this.CanNew)
            {
                return;
            }

            ChoiceListEntryViewModel newListValue;

            // The default value matches the attribute type: an empty string for Text, a double 0
            // for Float, and an int 0 for any other type.
            if (this.CodeAttribute.AttributeType == CodeAttributeType.Text)
            {
                newListValue = new ChoiceListEntryViewModel(this, string.Empty, true);
                Items.Add(newListValue);
                ValidationContext.TryAddValidationRule(newListValue);
            }
            else if (this.CodeAttribute.AttributeType == CodeAttributeType.Float)
            {
                newListValue = new ChoiceListEntryViewModel(this, 0D, true);
                ValidationContext.TryAddValidationRule(newListValue);
                Items.Add(newListValue);
            }
            else
            {
                newListValue = new ChoiceListEntryViewModel(this, 0, true);
                ValidationContext.TryAddValidationRule(newListValue);
                Items.Add(newListValue);
            }

            NotifyOfPropertyChange(() => CanNew);
            NotifyOfPropertyChange(() => CanApply);
        }

        #endregion

        #region Explicit Interface Methods

        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // While validation is off, bindings get an empty error list for every property.
            if (!this.isValidating)
            {
                return Enumerable.Empty<string>();
            }

            return this.ValidationContext.GetValidationErrors(this, propertyName);
        }

        void INotifyDataErrorInfoEx.NotifyOfErrorChange(string propertyName)
        {
            this.RaiseErrorsChanged(propertyName);
        }

        #endregion

        #region Methods

        private void EditChoiceListViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A null or empty name means all properties changed, so it is handled like a
                // change of ActiveItem.
                case null:
                case "":
                case "ActiveItem":
                    this.OnActivateItemChanged();
                    break;
            }
        }

        private void MoveItem(int steps)
        {
            var activeItem = ActiveItem;
            int index = Items.IndexOf(activeItem);
            // Swaps the active entry with its neighbour in place, with steps of 1 or -1; index 0
            // with steps 1 swaps positions 0 and 1.
            var otherItem = Items[index + steps];
            Items[index + steps] = activeItem;
            Items[index] = otherItem;
            // Re-activates the moved entry so it stays selected, and raises the guards directly
            // because its position changed.
            ActivateItem(activeItem);
            NotifyOfPropertyChange(() => CanDelete);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        private void OnActivateItemChanged()
        {
            NotifyOfPropertyChange(() => CanDelete);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        #endregion

        #region IDataValidator Members
        bool IDataValidator.IsValidating
        {
            get { return this.isValidating; }
            set
            {
                // Setting the same value again is ignored, so no needless ErrorsChanged events are
                // raised.
                if (this.isValidating == value)
                    return;

                this.isValidating = value;

                // ErrorsChanged is raised for each property the context validates on this object,
                // so bindings query GetErrors again and show or hide errors under the new flag.
                foreach (string proppertyName in this.ValidationContext.GetValidatedProperties(this))
                {
                    this.RaiseErrorsChanged(proppertyName);
                }
            }
        }

        bool INotifyDataErrorInfo.HasErrors
        {
            get
            {
                // Stays false while validation is off, even when the context has errors for this
                // object.
                return this.isValidating && this.ValidationContext.HasValidationErrors(this);
            }
        }

        private void RaiseErrorsChanged(string propertyName)
        {
            this.ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
        #endregion
    }
}
