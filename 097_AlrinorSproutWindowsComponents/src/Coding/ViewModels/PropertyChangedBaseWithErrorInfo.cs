/*
 * Keeps one error message per property name for a view model and reports them through
 * INotifyDataErrorInfo and a string indexer. SetError adds, updates or removes a message and, only
 * when something changed, calls NotifyErrorChanged, which raises ErrorsChanged with the HasErrors
 * and HasOwnOrChildErrors notifications and then rechecks the tree. Subclasses describe that tree
 * by overriding ChildItems and Parent. Each node recomputes HasChildErrors from its direct
 * children and then asks its parent to do the same, so a change travels up to the topmost
 * ancestor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    /// <summary>
    /// Base class providing implementations for IsPropertyChanged and INotifyDataErrorInfo
    /// </summary>
    public abstract class PropertyChangedBaseWithErrorInfo : Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel, INotifyDataErrorInfo
    {
        /// <summary>
        /// Maps a property name to its single current message; a property has an error exactly when
        /// its key is present, and HasErrors is just the count being non-zero.
        /// </summary>
        private readonly Dictionary<string, string> errors;
        /// <summary>
        /// Cached result of the last child scan; it is only written through the HasChildErrors
        /// setter by CheckChildError and CheckParentAndChildren.
        /// </summary>
        private bool hasChildErrors;

        #region Constructor

        protected PropertyChangedBaseWithErrorInfo(string name) : base(name)
        {
            errors = new Dictionary<string, string>();
        }

        protected PropertyChangedBaseWithErrorInfo(string name, string imageKey) : base(name, null, imageKey)
        {
            errors = new Dictionary<string, string>();
        }

        #endregion

        #region Event of INotifyDataErrorInfo

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion

        #region Properties of INotifyDataErrorInfo

        /// <summary>
        /// Always empty; messages are read per property through the indexer or GetErrors.
        /// </summary>
        public string Error => string.Empty;

        #endregion

        #region Properties

        public bool HasChildErrors
        {
            get => hasChildErrors;
            private set
            {
                // Returning early on an unchanged value keeps repeated rescans during upward walks
                // from raising redundant notifications.
                if (hasChildErrors == value)
                    return;

                hasChildErrors = value;

                NotifyOfPropertyChange(nameof(HasChildErrors));
                // HasOwnOrChildErrors is derived from this flag, so it has to be announced as
                // well.
                NotifyOfPropertyChange(nameof(HasOwnOrChildErrors));
            }
        }

        public bool HasErrors => errors.Count > 0;

        public bool HasOwnOrChildErrors
        {
            get
            {
                if (HasErrors)
                {
                    return true;
                }

                return HasChildErrors;
            }
        }

        /// <summary>
        /// Null by default, meaning no children, which makes every child scan set HasChildErrors to
        /// false.
        /// </summary>
        protected virtual PropertyChangedBaseWithErrorInfo[] ChildItems => null;

        /// <summary>
        /// Null by default, which ends the upward walk in CheckParentAndChildren at this node.
        /// </summary>
        protected virtual PropertyChangedBaseWithErrorInfo Parent => null;

        #endregion

        #region Indexer (Important for Datatemplate errors)

        /// <summary>
        /// Returns the message for the given name, or null when none is set.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (errors.ContainsKey(columnName))
                {
                    return errors[columnName];
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region Functions of INotifyDataErrorInfo

        public IEnumerable GetErrors(string propertyName)
        {
            if (propertyName != null)
            {
                if (errors.ContainsKey(propertyName))
                {
                    // A one-element array, since a property holds at most one message.
                    return new[] { errors[propertyName] };
                }
                else
                {
                    return null;
                }
            }

            // A null name asks for the errors of the whole object; with no errors at all the
            // result is null rather than an empty list.
            if (errors.Count > 0)
            {
                // Returns the messages of every property, one entry per message.
                return errors.Values.ToList();
            }

            return null;
        }

        #endregion

        internal void CheckChildError()
        {
            var childItems = ChildItems;
            // A child counts when it has its own errors or its own HasChildErrors is set; unlike
            // CheckParentAndChildren, this does not go on to the parent.
            HasChildErrors = childItems != null && childItems.Any(c => c.HasErrors || c.HasChildErrors);
        }

        #region Methods

        protected void NotifyErrorChanged(string propertyName)
        {
            // With no subscribers neither the event nor the HasErrors and HasOwnOrChildErrors
            // notifications are raised, but the tree is still rechecked below.
            if (ErrorsChanged != null)
            {
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
                NotifyOfPropertyChange(nameof(HasErrors));
                NotifyOfPropertyChange(nameof(HasOwnOrChildErrors));
            }

            // Runs after the dictionary has changed, so the parent sees this node's new HasErrors
            // when it rescans its children.
            CheckParentAndChildren();
        }

        [Obsolete("Use SetError(string, string) with nameof")]
        protected void SetError(System.Linq.Expressions.Expression<Func<object>> expression, string errorText)
        {
            // Turns the expression into a property name and delegates to the string overload.
            SetError(ExpressionUtils.GetPropertyName<object>(expression), errorText);
        }

        protected void SetError(string propertyName, string errorText)
        {
            // Remove error if there is no error text
            if (errorText == null)
            {
                // Only an existing entry is removed and notified; clearing a property that has no
                // error raises nothing.
                if (errors.ContainsKey(propertyName))
                {
                    errors.Remove(propertyName);
                    NotifyErrorChanged(propertyName);
                }
                return;
            }
            // Blank or whitespace-only text counts as no error, so "  " removes an existing entry
            // just like null does.
            if (string.IsNullOrWhiteSpace(errorText))
            {
                errorText = null;
            }
            if (errorText != null)
            {
            // If Error list already contains the propertyname as a key
                if (errors.ContainsKey(propertyName))
                {
                // and the text is different
                    if (errors[propertyName] != errorText)
                    {
                    // update it
                        errors[propertyName] = errorText;
                        // Setting the same message again changes nothing and raises no events.
                        NotifyErrorChanged(propertyName);
                    }

                }
                else
                {
                // otherwise Add it
                    errors.Add(propertyName, errorText);
                    NotifyErrorChanged(propertyName);
                }
            }
            else
            {
            // Error list doesn't contain the propertyname key
                if (!errors.ContainsKey(propertyName))
                {
                // if there is no text, there is nothing to do
                    return;
                }
                else
                {
                // otherwise remove the error
                // and Notify
                    errors.Remove(propertyName);
                    NotifyErrorChanged(propertyName);
                }

            }
        }

        private void CheckParentAndChildren()
        {
            var childItems = ChildItems;
            // Recomputes this node from its direct children before recursing, so each ancestor
            // scans children whose flags are already current; for example, a grandchild's new
            // error first sets the child's flag, then the parent's.
            HasChildErrors = childItems != null && childItems.Any(c => c.HasErrors || c.HasChildErrors);

            var parent = Parent;
            if (parent != null)
            {
                // Recursion ends at the first ancestor whose Parent returns null.
                parent.CheckParentAndChildren();
            }
        }

        #endregion
    }
}
