/*
 * Base for the multi-edit dialog screens: a Caliburn.Micro conductor with one active child that
 * adds data-error reporting and Accept/Cancel handling. Errors come from its ValidationContext but
 * are reported only once IsValidating is switched on, so a fresh screen shows no errors. Accept
 * and Cancel both call OnBeforeClose first, letting subclasses apply or drop their changes. They
 * then close the screen through ScreenExtensions.CloseScreen with the dialog result.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    internal class ChangeScreen : Conductor<IScreen>.Collection.OneActive, IDataValidator, INotifyDataErrorInfoEx, INotifyDataErrorInfo, IValidationAggregator
    {
        #region <INotifyDataErrorInfo>
        /// <summary>
        /// Starts with an empty handler so RaiseErrorsChanged can invoke it without a null check
        /// when nothing is subscribed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (sender, e) => { };
        #endregion </INotifyDataErrorInfo>

        #region Private fields
        private bool isValidating;
        private string name;
        private readonly ValidationContext validationContext;
        #endregion Private fields

        #region Constructors
        public ChangeScreen()
            : base()
        {
            validationContext = new ValidationContext();
            // Passes this screen as the rule provider. The cast yields null when the runtime type
            // does not implement IValidationRuleProvider.
            ValidationContext.TryAddValidationRule(this as IValidationRuleProvider);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Always true, so the Caliburn.Micro Can-guard convention never disables the Accept
        /// action; CanCancel does the same for Cancel.
        /// </summary>
        public bool CanAccept
        {
            get { return true; }
        }

        public bool CanCancel
        {
            get { return true; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ValidationContext ValidationContext
        {
            get { return validationContext; }
        }
        #endregion Properties

        #region IDataValidator
        bool IDataValidator.IsValidating
        {
            get { return isValidating; }
            set
            {
                if (isValidating == value)
                    return;
                isValidating = value;

                // Toggling raises ErrorsChanged for each property the context validates, so bound
                // views ask GetErrors again and show or hide their errors at once.
                using (var propEnum = ValidationContext.GetValidatedProperties(this).GetEnumerator())
                    while (propEnum.MoveNext())
                        RaiseErrorsChanged(propEnum.Current);
            }
        }
        bool INotifyDataErrorInfo.HasErrors
        {
            get
            {
                // While validation is off, HasErrors reports false and GetErrors returns an empty
                // sequence, whatever the context holds.
                if (!isValidating)
                    return false;
                return ValidationContext.HasValidationErrors(this);
            }
        }
        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            if (!isValidating)
                return Enumerable.Empty<string>();
            return ValidationContext.GetValidationErrors(this, propertyName);
        }
        #endregion IDataValidator

        #region INotifyDataErrorInfoEx
        void INotifyDataErrorInfoEx.NotifyOfErrorChange(string propertyName)
        {
            RaiseErrorsChanged(propertyName);
        }
        #endregion INotifyDataErrorInfoEx

        #region Methods
        public void Accept()
        {
            OnBeforeClose(true);
            // Validation is turned on after OnBeforeClose, so the check below sees the state left
            // by any changes applied there.
            ValidationContext.EnableValidation();

            //If there is any validation errors, do not exit this screen.
            if (ValidationContext.HasAnyErrors)
                return;

            ScreenExtensions.CloseScreen(this, true);
        }

        public void Cancel()
        {
            OnBeforeClose(false);

            ScreenExtensions.CloseScreen(this, false);
        }

        protected virtual void OnBeforeClose(bool dialogResult)
        {

        }
        
        protected void RaiseErrorsChanged(string propertyName)
        {
            ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
        #endregion Methods
    }
}
