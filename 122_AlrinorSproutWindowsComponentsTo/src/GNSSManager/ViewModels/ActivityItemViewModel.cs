/*
 * Base for the GNSS manager's activity screens, combining a Caliburn.Micro screen with validation,
 * command registration and unit-settings notifications. The constructor registers a command under
 * the given key that asks the conductor to activate this screen, and UnInitialize unregisters it.
 * Errors reach bindings only while the IDataValidator flag is on: turning it on or off raises
 * ErrorsChanged for every validated property. Derived screens can inject rules into a domain view
 * model's validation context; these are tracked per domain view model so that HasAnyErrors can
 * remove them before it checks. Activation subscribes to both event aggregators and deactivation
 * unsubscribes.
 */
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using LogManager = NLog.LogManager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Concrete screens supply Initialize, CanRunCommand and, optionally, rules through
    /// GetValidationRules.
    /// </summary>
    internal abstract class ActivityItemViewModel : Screen, IActivityItemViewModel, IDataValidator, INotifyDataErrorInfoEx,
                                                    INotifyDataErrorInfo, IValidationAggregator, IValidationRuleProvider,
                                                    IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IWeakEventListener
    {
        #region Fields

        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly string commandKey;
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Holds the rules this instance injected into each domain view model's context, so they
        /// can be removed later without touching that model's own rules.
        /// </summary>
        private IDictionary<ISproutDomainViewModel, List<ValidationRuleContainer>> injectedValidationRules =
            new Dictionary<ISproutDomainViewModel, List<ValidationRuleContainer>>();

        private bool isCreateMode;
        private bool isValidating;
        /// <summary>
        /// Starts as a no-op delegate, so it can be invoked without a null check. The private no-op
        /// is never removed through the public remove accessor, so the field stays non-null.
        /// </summary>
        private EventHandler<DataErrorsChangedEventArgs> errorsChanged = (sender, args) => { };

        #endregion

        #region Constructors

        protected ActivityItemViewModel(GNSSManagerContext gnssManagerContext, GNSSManagerActivityToolViewModel conductor, string commandKey)
        {
            if (gnssManagerContext == null)
                throw new ArgumentNullException(Properties.Resources.GNSSManager_View_NullViewModel);

            GNSSManagerContext = gnssManagerContext;

            // Resolved once here and reused by OnActivate and OnDeactivate.
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

            // Registers this instance, as an IValidationRuleProvider, with its own validation
            // context.
            ValidationContext.TryAddValidationRule(this);

            this.commandKey = commandKey;

            // With a null or empty key no command is registered, and UnInitialize likewise skips
            // unregistering. The command parameter is passed on to conductor.Activate, and the
            // abstract CanRunCommand decides whether the command can run.
            if (!string.IsNullOrEmpty(this.commandKey))
                CommandProvider.Instance.RegisterCommand(this.commandKey,
                                                         new DelegateCommand(o => conductor.Activate(this, o),
                                                                             CanRunCommand));
        }

        #endregion

        #region Events

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            // Lock-free combine: if another thread replaced errorsChanged between the read and the
            // CompareExchange, the returned value differs from previousHandler and the loop
            // retries with the newer delegate.
            add
            {
                EventHandler<DataErrorsChangedEventArgs> handler = errorsChanged;
                EventHandler<DataErrorsChangedEventArgs> previousHandler;
                
                do
                {
                    previousHandler = handler;
                    var newHandler = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Combine(previousHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref errorsChanged, newHandler, previousHandler);
                }
                while (handler != previousHandler);
            }

            // Same retry loop as add, using Delegate.Remove instead of Combine.
            remove
            {
                EventHandler<DataErrorsChangedEventArgs> handler = errorsChanged;
                EventHandler<DataErrorsChangedEventArgs> previousHandler;
                
                do
                {
                    previousHandler = handler;
                    var newHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(previousHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref errorsChanged, newHandler, previousHandler);
                }
                while (handler != previousHandler);
            }
        }

        #endregion

        #region Properties

        public virtual string ApplyButtonText => IsCreateMode ? Properties.Resources.GNSSManager_Create : Properties.Resources.GNSSManager_Apply;

        public virtual bool CanApply => true;

        public virtual bool CanCancel => true;

        public IDocumentContext DocumentContext => GNSSManagerContext.DocumentContext;

        public GNSSManagerContext GNSSManagerContext { get; }

        /// <summary>
        /// Reports no errors while validation is off, even if the context holds failing rules.
        /// </summary>
        public bool HasErrors => isValidating && ValidationContext.HasValidationErrors(this);

        public bool IsCreateMode
        {
            get => isCreateMode;
            protected set
            {
                // Returns early on an unchanged value, so no notifications are raised.
                // ApplyButtonText is derived from this flag, so it is re-notified with it.
                if(Equals(isCreateMode, value))
                    return;

                isCreateMode = value;
                NotifyOfPropertyChange("IsCreateMode");
                NotifyOfPropertyChange("ApplyButtonText");
            }
        }

        public string Title { get; set; }

        public IUnitSettings UnitSettings => DocumentContext.UnitSettings.Current;

        public ValidationContext ValidationContext { get; } = new ValidationContext();

        #endregion

        #region Abstract Members

        public abstract void Initialize(object o);

        protected abstract bool CanRunCommand(object obj);

        #endregion

        #region IDataValidator Members

        /// <summary>
        /// After a toggle, each validated property gets ErrorsChanged, so bound views call
        /// GetErrors again. That call yields nothing while validation is off and real errors once
        /// it is on.
        /// </summary>
        bool IDataValidator.IsValidating
        {
            get => isValidating;
            set
            {
                if(isValidating == value)
                    return;

                isValidating = value;
                {
                    foreach (string propertyName in ValidationContext.GetValidatedProperties(this))
                        errorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Enable the validation context
        /// </summary>
        public virtual void Apply()
        {
            ValidationContext.EnableValidation();
        }

        /// <summary>
        /// Turns validation off again, so HasErrors and GetErrors report nothing until the next
        /// Apply.
        /// </summary>
        public virtual void Cancel()
        {
            ValidationContext.DisableValidation();
        }

        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // No rules by default; derived screens override this to contribute rules.
            yield break;
        }

        /// <summary>
        /// Raises the event on this view model, not on any domain view model.
        /// </summary>
        public void NotifyOfErrorChange(string propertyName)
        {
            errorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public void UnInitialize()
        {
            if (!string.IsNullOrEmpty(commandKey))
                CommandProvider.Instance.UnregisterCommand(commandKey);
        }

        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // A null property name is passed on as an empty string, which INotifyDataErrorInfo
            // uses for object-level errors.
            return isValidating ? ValidationContext.GetValidationErrors(this, propertyName ?? string.Empty) : Enumerable.Empty<string>();
        }

        #endregion

        #region IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>

        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object sender,
                                                                                ISettingsChangedEventArgs<UnitSettings>
                                                                                    message)
        {
            // Settings changed, so bindings must read UnitSettings again to pick up the current
            // instance.
            NotifyOfPropertyChange(() => UnitSettings);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false when the object is not IActivate; otherwise it activates it and returns
        /// true.
        /// </summary>
        protected internal static bool ActivateFlyout(object obj)
        {
            var screen = obj as IActivate;
            if (screen == null)
                return false;

            screen.Activate();
            return true;
        }

        /// <summary>
        /// Returns true when the object is not IDeactivate. Otherwise it calls Deactivate(true),
        /// which closes the screen, and returns false.
        /// </summary>
        protected internal static bool DeactivateFlyout(object obj)
        {
            var screen = obj as IDeactivate;
            if(screen == null)
                return true;

            screen.Deactivate(true);
            return false;
        }

        protected void ClearInjectedValidationRules(ISproutDomainViewModel domainViewModel)
        {
            List<ValidationRuleContainer> validationRules;
            
            // Nothing was injected for this domain view model, so there is nothing to remove.
            if (!injectedValidationRules.TryGetValue(domainViewModel, out validationRules))
                return;

            ValidationContext validationContext = domainViewModel.BoxingContext.ValidationContext;

            using (List<ValidationRuleContainer>.Enumerator enumerator = validationRules.GetEnumerator())
                while (enumerator.MoveNext())
                {
                    ValidationRuleContainer validationRuleContainer = enumerator.Current;
                    // Each rule is removed from the domain model's context, then ErrorsChanged is
                    // raised on this view model for every property the rule targeted, so stale
                    // messages disappear.
                    validationContext.ValidationRules.Remove(validationRuleContainer);
                    validationRuleContainer.ValidationTargets.SelectMany(t => t.TargetProperties).ForEach(NotifyOfErrorChange);
                }

            validationRules.Clear();
            // Dropping the entry makes a repeated call return early at the TryGetValue check.
            injectedValidationRules.Remove(domainViewModel);
        }

        protected bool HasAnyErrors(ISproutDomainViewModel domainViewModel)
        {
            if (domainViewModel == null)
                return false;

            // Injected rules are removed first, so only the domain model's own rules decide the
            // result.
            ClearInjectedValidationRules(domainViewModel);

            ValidationContext validationContext = domainViewModel.BoxingContext.ValidationContext;

            // Validation must be enabled for the context to evaluate its rules.
            validationContext.EnableValidation();

            // With no errors, validation is turned back off and the method returns true. With
            // errors it stays enabled, so the messages remain visible, and the method returns
            // false.
            if (!validationContext.HasAnyErrors)
            {
                validationContext.DisableValidation();
                return true;
            }

            if (Logger.IsDebugEnabled)
            {
                // Only for the debug log: duplicate rule instances are collapsed by reference
                // before listing.
                var violatedRules = validationContext.GetViolatedRules().Distinct(IdentityComparer.Instance).ToList();

                Logger.Debug("Validation Errors: {0}, HasViewErrors: {1}, {2}", validationContext.HasValidationErrors(),
                             validationContext.HasViewErrors, string.Join("\r\n", violatedRules));
            }

            return false;
        }

        protected void InjectValidationRule(ISproutDomainViewModel domainViewModel, Func<string> validationMethod, string propertyName)
        {
            // Injects the rule without enabling validation, so its message shows only once the
            // context is enabled elsewhere.
            InjectValidationRule(domainViewModel, validationMethod, propertyName, false);
        }

        protected void InjectValidationRule(ISproutDomainViewModel domainViewModel, Func<string> validationMethod,
                                            string propertyName, bool enableValidation)
        {
            ValidationContext validationContext = domainViewModel.BoxingContext.ValidationContext;

            // The target is the domain view model itself (ObjectPath.Self) with a single property,
            // so the rule reports against that property name.
            var validationTarget = new ValidationTargetPath(ObjectPath.Self);
            validationTarget.AddProperty(propertyName);

            var validationRule = new ValidationRuleContainer(domainViewModel, validationMethod, validationTarget);

            validationContext.ValidationRules.Add(validationRule);

            // The list is created on the first injection for this domain view model and reused
            // afterwards.
            injectedValidationRules.GetOrAdd(domainViewModel, d => new List<ValidationRuleContainer>()).Add(validationRule);

            if(enableValidation)
                validationContext.EnableValidation();

            // Tells the domain view model's bindings to re-query the errors for this property, so
            // the new rule shows at once.
            domainViewModel.NotifyOfErrorChange(propertyName);
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Subscribes this view model to unit-settings change messages; OnDeactivate removes
            // both subscriptions.
            DocumentContext.UnitSettings.EventAggregator.Subscribe(this);

            eventAggregator.Subscribe(this);

            // Each activation starts with validation off, so errors stay hidden until Apply
            // enables them.
            ValidationContext.DisableValidation();

            NotifyOfPropertyChange(() => UnitSettings);
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // Unsubscribing here means a deactivated screen no longer receives settings messages.
            eventAggregator.Unsubscribe(this);

            DocumentContext.UnitSettings.EventAggregator.Unsubscribe(this);
        }

        #endregion

    }
}
