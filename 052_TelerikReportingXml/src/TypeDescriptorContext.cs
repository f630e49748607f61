/*
 * Gives type converters the object and property being converted, and forwards service requests to
 * that object when it is an IServiceProvider. Change notifications go to an
 * IComponentChangeService found that way and are skipped without one. CreateTypeDescriptorContext
 * does not set Container.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Telerik.Reporting.Xml
{
    internal class TypeDescriptorContext : ITypeDescriptorContext
    {
        public IContainer Container
        {
            get;
            set;
        }

        public object Instance
        {
            get;
            set;
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get;
            set;
        }

        private IComponentChangeService ChangeService
        {
            get
            {
                return this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            }
        }

        /// <summary>
        /// Returns true only when both a change service and an instance exist and the notification
        /// was sent.
        /// </summary>
        public bool OnComponentChanging()
        {
            if (this.ChangeService != null && this.Instance != null)
            {
                this.ChangeService.OnComponentChanging(this.Instance, this.PropertyDescriptor);
                return true;
            }

            return false;
        }

        public void OnComponentChanged()
        {
            if (this.ChangeService != null && this.Instance != null)
            {
                this.ChangeService.OnComponentChanged(this.Instance, this.PropertyDescriptor, null, null);
            }
        }

        public object GetService(Type serviceType)
        {
            if (this.Instance is IServiceProvider)
            {
                return ((IServiceProvider)this.Instance).GetService(serviceType);
            }

            return null;
        }
    }
}
