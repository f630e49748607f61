/*
 * Represents one editable entry of a choice list owned by an EditChoiceListViewModel, holding a
 * raw value and exposing it as a string key. Validation runs through the parent's
 * ValidationContext: GetValidationRules registers CheckValue against Value, and the context is
 * later asked for errors by property name. Errors reach INotifyDataErrorInfo consumers only while
 * the IDataValidator validating switch is on, and flipping that switch raises ErrorsChanged for
 * every validated property so bound views refresh. A newly created entry can ask the grid to start
 * editing its first column when it loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    public sealed class ChoiceListEntryViewModel : PropertyChangedBase, IAutoEditElement, IValidationRuleProvider, IDataValidator, INotifyDataErrorInfoEx, INotifyDataErrorInfo, IValidationAggregator
    {
        #region Public Constants
        public const int MaxStringLength = 32;
        #endregion
        #region Private Fields
        bool isValidating;

        /// <summary>
        /// Initialised from isNew in the constructor, so only newly added entries request immediate
        /// editing.
        /// </summary>
        bool startEditOnFirstColumnOnLoad;
        object value;
        #endregion
        #region Private Fields (INotifyDataErrorInfo)

        bool isValidatingFlag;
        event EventHandler<DataErrorsChangedEventArgs> errorsChanged;

        #endregion
        #region Constructor

        public ChoiceListEntryViewModel(EditChoiceListViewModel parent, object value, bool isNew)
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));
            // The no-op handler keeps errorsChanged non-null, so RaiseErrorsChanged can invoke it
            // without a null check, and subscribers using remove cannot detach this lambda.
            errorsChanged += (sender, e) => { };
            Parent = parent;
            startEditOnFirstColumnOnLoad = isNew;
            this.value = value;
        }
        #endregion
        #region Public Properties
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            // Lock-free subscription: the combined delegate is stored only if the field still
            // holds the snapshot taken, otherwise another thread changed it in between and the
            // loop retries with the newer value.
            add
            {
                var exchange = errorsChanged;
                EventHandler<DataErrorsChangedEventArgs> compareExchange;
                do
                {
                    compareExchange = exchange;
                    var combination = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref errorsChanged, combination, compareExchange);
                } while (exchange != compareExchange);
            }
            remove
            {
                var exchange = errorsChanged;
                EventHandler<DataErrorsChangedEventArgs> compareExchange;
                do
                {
                    compareExchange = exchange;
                    var combination = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(compareExchange, value);
                    exchange = System.Threading.Interlocked.CompareExchange(ref errorsChanged, combination, compareExchange);
                } while (exchange != compareExchange);
            }
        }

        /// <summary>
        /// Normalises Value for duplicate comparison: null yields an empty string and doubles use
        /// the invariant culture, so 1.5 gives "1.5" whatever the user's decimal separator is.
        /// </summary>
        public string ChoiceListKey
        {
            get
            {
                if (value == null)
                {
                    return string.Empty;
                }
                if (value is string s)
                {
                    return s;
                }
                if (value is double d)
                {
                    return d.ToString(CultureInfo.InvariantCulture);
                }
                return value.ToString();
            }
        }

        public EditChoiceListViewModel Parent { get; }

        public bool StartEditOnFirstColumnOnLoad
        {
            get => startEditOnFirstColumnOnLoad;
            set
            {
                if (value.Equals(startEditOnFirstColumnOnLoad))
                {
                    return;
                }

                startEditOnFirstColumnOnLoad = value;
                NotifyOfPropertyChange();
            }
        }

        public object Value
        {
            get => value;
            set
            {
                if (value == this.value)
                {
                    return;
                }

                this.value = value;
                // An empty property name signals that all properties changed, so ChoiceListKey and
                // the validation bindings refresh along with Value.
                NotifyOfPropertyChange(String.Empty);
            }
        }

        string CheckValue()
        {
            // The comparison ignores case, so "Red" and "red" in one list both get the duplicate
            // message; it runs before the emptiness check, so two null entries, both keyed "",
            // report a duplicate rather than an empty value.
            if (Parent.Items.Any(i => i != this && string.Equals(i.ChoiceListKey, ChoiceListKey, StringComparison.OrdinalIgnoreCase)))
            {
                return Properties.Resources.ChoiceListEntryViewModel_IDataErrorInfo_this_Entry_already_exists_in_list;
            }

            var value = Value;
            var val = value?.ToString();
            if (string.IsNullOrEmpty(val))
            {
                return Properties.Resources.ChoiceListEntryViewModel_IDataErrorInfo_this_Value_must_not_be_empty;
            }

            // Null tells the validation rule that the value passed.
            return null;
        }
        #endregion
        #region INotifyDataErrorInfo

        public bool IsValidating
        {
            get => isValidatingFlag;
            set => isValidatingFlag = value;
        }

        bool IDataValidator.IsValidating
        {
            get => isValidating;
            set
            {
                if (isValidating == value)
                {
                    return;
                }

                isValidating = value;
                // Toggling the switch changes what GetErrors and HasErrors return, so each
                // validated property is announced again for views to re-query.
                foreach (var item in ValidationContext.GetValidatedProperties(this))
                {
                    RaiseErrorsChanged(item);
                }
            }
        }

        public ValidationContext ValidationContext => Parent.ValidationContext;

        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple<object>(this, () => Value, CheckValue);
        }

        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // While the switch is off, no errors are reported even if the context already holds
            // some for this entry.
            return isValidating ? ValidationContext.GetValidationErrors(this, propertyName) : Enumerable.Empty<string>();
        }
        bool INotifyDataErrorInfo.HasErrors => isValidating ? ValidationContext.HasValidationErrors(this) : false;
        void INotifyDataErrorInfoEx.NotifyOfErrorChange(string propertyName)
        {
            RaiseErrorsChanged(propertyName);
        }
        void RaiseErrorsChanged(string propertyName)
        {
            errorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        #endregion
    }
}
