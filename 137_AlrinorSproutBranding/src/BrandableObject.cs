using Caliburn.Micro;
using System.ComponentModel;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Base for view models whose properties can be branded; raises change notifications through
    /// Caliburn.Micro's PropertyChangedBase.
    /// </summary>
    public abstract class BrandableObject : PropertyChangedBase, IBrandableViewModel
    {
        #region data members

        private string _brandingId;
        private bool _brandingEnabled = true;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new BrandableObject.
        /// <para>
        /// If no brandingId is specified the current typename will be used.
        /// </para>
        /// </summary>
        protected BrandableObject()
        {
            // Registration happens only when auto-registration is on; with it off, BrandingId
            // stays null unless a caller sets it.
            if (BrandingManager.IsAutoRegistrationEnabled)
            {
                // The default id is the runtime type's short name, so two brandable types with the
                // same name in different namespaces get the same id.
                BrandingId = GetType().Name;

                // Objects built while the application is starting up or shutting down are not
                // registered here; they get only their id.
                if (ApplicationManager.Instance.ApplicationState != AppState.StartingUp &&
                    ApplicationManager.Instance.ApplicationState != AppState.ShuttingDown)
                    BrandingManager.Instance.RegisterBrandableObject(this);
            }
        }

        #region static constructor

        /// <summary>
        /// Runs once per AppDomain, before the first brandable object is created or this type's
        /// static members are touched, so the handler is attached a single time.
        /// </summary>
        static BrandableObject()
        {
            // attach AppState property changed handler to handle wait handles for StartingUp and ShuttingDown states
            ApplicationManager.Instance.PropertyChanged +=
                new PropertyChangedEventHandler(ApplicationManager_Instance_PropertyChanged);
        }

        /// <summary>
        /// When the application manager state property changes check to see if it is moving to anything other than StartingUp or ShuttingDown.
        /// When it does signal the wait handle to unblock any code waiting.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void ApplicationManager_Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to ApplicationState are handled; all other property changes on the
            // application manager are ignored.
            if (e.PropertyName == ExpressionUtils.GetPropertyName(() => ApplicationManager.Instance.ApplicationState))
            {
                // The branding manager's copy of the state is updated before the wait handle is
                // set, so code released by the handle sees the new state.
                BrandingManager.Instance.ApplicationState = ApplicationManager.Instance.ApplicationState;
                // Every move into any state other than StartingUp or ShuttingDown sets the handle
                // again; setting an already set handle has no further effect.
                if ((ApplicationManager.Instance.ApplicationState != AppState.StartingUp)
                    && (ApplicationManager.Instance.ApplicationState != AppState.ShuttingDown))
                    BrandingFactory.WaitForCreate.Set();
            }
        }

        #endregion

        #endregion

        #region public properties

        /// <summary>
        /// Identifier for this object by which it's branding will also be identified
        /// </summary>
        public string BrandingId
        {
            get
            {
                return _brandingId;
            }
            set
            {
                _brandingId = value;
                // The change is raised on every assignment, even when the value is the same.
                NotifyOfPropertyChange(() => BrandingId);
            }
        }

        /// <summary>
        /// If true branding is applied to the object.
        /// <para>
        /// If you do not wish branding to be applied set this to false otherwise all properties on this object will be branded with the configured settings.
        /// </para>
        /// </summary>
        public bool BrandingEnabled
        {
            get
            {
                return _brandingEnabled;
            }
            set
            {
                // No change notification is raised, so bindings on this property do not see later
                // changes.
                _brandingEnabled = value;
            }
        }

        #endregion
    }
}
