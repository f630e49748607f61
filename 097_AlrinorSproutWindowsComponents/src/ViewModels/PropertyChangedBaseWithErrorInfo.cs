/*
 * Tracks one validation message per property for a view model, exposes the messages through
 * INotifyDataErrorInfo, and raises change notifications when they change. Subclasses record or
 * clear messages with SetError. Each real change goes through NotifyErrorChanged, which raises
 * ErrorsChanged, recomputes whether any child item has errors, and then walks up the Parent chain
 * so each ancestor recomputes its own child flag. Subclasses link items into a tree by overriding
 * ChildItems and Parent; without these overrides, only the object's own errors count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public abstract class PropertyChangedBaseWithErrorInfo : PropertyChangedBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// Holds a key only while that property has non-blank error text, so HasErrors can simply
        /// check whether the dictionary is empty.
        /// </summary>
        private readonly Dictionary<string, string> errors;

        private bool hasChildErrors;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public string Error => string.Empty;
        public bool HasChildErrors
        {
            get => hasChildErrors;
            // Skips notifications when the value is unchanged, and also notifies
            // HasOwnOrChildErrors because that property is derived from this flag.
            private set
            {
                if (hasChildErrors == value)
                {
                    return;
                }

                hasChildErrors = value;
                NotifyOfPropertyChange(() => HasChildErrors);
                NotifyOfPropertyChange(() => HasOwnOrChildErrors);
            }
        }
        public bool HasErrors => errors.Count > 0;
        public bool HasOwnOrChildErrors => HasErrors || HasChildErrors;
        protected virtual PropertyChangedBaseWithErrorInfo[] ChildItems => null;
        protected virtual PropertyChangedBaseWithErrorInfo Parent => null;

        public string this[string propertyName]
        {
            get
            {
                if (!errors.ContainsKey(propertyName))
                {
                    return null;
                }

                return errors[propertyName];
            }
        }

        /// <summary>
        /// With a null name, returns a list of all messages, or null when there are none; otherwise
        /// returns a one-element array or null.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (propertyName == null)
            {
                if (errors.Count > 0)
                {
                    return errors.Values.ToList();
                }

                return null;
            }

            if (errors.ContainsKey(propertyName))
            {
                return new[] { errors[propertyName] };
            }

            return null;
        }

        internal void CheckChildError()
        {
            var childItems = ChildItems;
            // A child counts as failing if it has its own errors or its child flag is set, so
            // nested errors propagate one level per item.
            HasChildErrors = childItems?.Any(c => c.HasErrors || c.HasChildErrors) == true;
        }

        protected void NotifyErrorChanged(string propertyName)
        {
            var handler = ErrorsChanged;
            if (handler != null)
            {
                handler(this, new DataErrorsChangedEventArgs(propertyName));
            }

            // Runs after ErrorsChanged so the child flags of ancestors reflect the updated
            // dictionary before HasErrors is announced.
            CheckParentAndChildren();

            NotifyOfPropertyChange(() => HasErrors);
            NotifyOfPropertyChange(() => HasOwnOrChildErrors);
        }

        [Obsolete("Use SetError(string, string) with nameof")]
        protected void SetError(Expression<Func<object>> expression, string errorText)
        {
            SetError(ExpressionUtils.GetPropertyName(expression), errorText);
        }

        protected void SetError(string propertyName, string errorText)
        {
            // Blank or whitespace text clears the error, so SetError("Name", " ") removes an
            // existing "Name" entry and notifies.
            if (string.IsNullOrWhiteSpace(errorText))
            {
                errorText = null;
            }

            if (errorText != null)
            {
                if (errors.ContainsKey(propertyName))
                {
                    // Repeating identical text is a no-op and raises no events.
                    if (errors[propertyName] == errorText)
                    {
                        return;
                    }

                    errors[propertyName] = errorText;
                    NotifyErrorChanged(propertyName);
                }
                else
                {

                    errors.Add(propertyName, errorText);
                    NotifyErrorChanged(propertyName);
                }
            }
            else
            {
                if (errors.ContainsKey(propertyName))
                {
                    errors.Remove(propertyName);
                    NotifyErrorChanged(propertyName);
                }
            }
        }

        private void CheckParentAndChildren()
        {
            var childItems = ChildItems;
            HasChildErrors = childItems?.Any(c => c.HasErrors || c.HasChildErrors) == true;

            var parent = Parent;
            // Recurses until an item whose Parent is null, refreshing the child flag at every
            // level.
            parent?.CheckParentAndChildren();
        }

        protected PropertyChangedBaseWithErrorInfo() => errors = new Dictionary<string, string>();
    }
}
