/*
 * Holds the Surfaces category node of the object inspector tree along with a custom count, and
 * raises a change notification for that count only when a different value is assigned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
    /// <summary>
    ///   Represents the "Surfaces" category in the object inspector tree view.
    /// </summary>
    internal sealed class SurfacesCategoryItemViewModel : BaseViewModel
    {
        private long customCount;

        #region Constructors and Destructors

        internal SurfacesCategoryItemViewModel(string name, string toolTip, string imageKey, DateTime dateTime, long customCount) :
            base(name, toolTip, imageKey, dateTime)
        {
            this.customCount = customCount;
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public long CustomCount
        {
            get => customCount;

            set
            {
                // Assigning the current value returns early, so bindings get no redundant
                // CustomCount change event.
                if (value == customCount)
                    return;

                customCount = value;
                NotifyOfPropertyChange(nameof(CustomCount));
            }
        }

        #endregion Public Properties
    }
}
