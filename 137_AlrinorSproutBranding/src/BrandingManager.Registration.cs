using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Branding
{
    public sealed partial class BrandingManager
    {
        private static readonly BrandingManager instance = new BrandingManager();

        /// <summary>Weak, so registering keeps no view model alive.</summary>
        private readonly List<WeakReference<IBrandableViewModel>> brandableObjects = new List<WeakReference<IBrandableViewModel>>();

        private BrandingManager()
        {
            this.ApplicationState = AppState.StartingUp;
        }

        public static BrandingManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// When on, every new <see cref="BrandableObject"/> takes its type name as branding id
        /// and registers itself.
        /// </summary>
        public static bool IsAutoRegistrationEnabled { get; set; } = true;

        /// <summary>The application state as last reported by the <see cref="ApplicationManager"/>.</summary>
        public AppState ApplicationState { get; set; }

        /// <summary>The registered objects that are still alive.</summary>
        public IEnumerable<IBrandableViewModel> BrandableObjects
        {
            get
            {
                lock (this.brandableObjects)
                {
                    var alive = new List<IBrandableViewModel>();
                    foreach (var reference in this.brandableObjects)
                    {
                        IBrandableViewModel target;
                        if (reference.TryGetTarget(out target))
                        {
                            alive.Add(target);
                        }
                    }

                    return alive;
                }
            }
        }

        public void RegisterBrandableObject(IBrandableViewModel brandableObject)
        {
            if (brandableObject == null)
            {
                throw new ArgumentNullException("brandableObject");
            }

            lock (this.brandableObjects)
            {
                this.brandableObjects.RemoveAll(r => !r.TryGetTarget(out _));
                this.brandableObjects.Add(new WeakReference<IBrandableViewModel>(brandableObject));
            }
        }
    }
}
