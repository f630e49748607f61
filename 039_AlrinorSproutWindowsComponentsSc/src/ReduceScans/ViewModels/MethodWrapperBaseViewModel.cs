using System;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    #region Classes

    /// <summary>
    /// Base class for method wrapper viewmodels
    /// </summary>
    /// <remarks>
    /// A valid wrapper is <c>MethodWrapperByPercentageViewModel</c>.
    /// </remarks>
    public abstract class MethodWrapperBaseViewModel
    {
		#region Public Properties

		/// <summary>
		/// Gets the viewmodel for the wrapped method.
		/// </summary>
		public MethodBaseViewModel MethodViewModel
		{
			get
			{
				// No null check needed here because the constructor already refused a missing
				// method.
				return this.methodViewModel;
			}
		}

		#endregion // Public Properties

		#region Protected Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="MethodWrapperBaseViewModel"/> class.
		/// </summary>
		/// <param name="methodViewModel">The method viewmodel to wrap.</param>
		protected MethodWrapperBaseViewModel(MethodBaseViewModel methodViewModel)
		{
			// Guard before storing: the field is readonly and set only here, so rejecting null at
			// construction means MethodViewModel never returns null for the wrapper's lifetime.
			if (null != methodViewModel)
			{
				this.methodViewModel = methodViewModel;
			}
			else
			{
				throw new ArgumentNullException(nameof(methodViewModel));
			}
        }
        #endregion // Protected Constructors

		#region Private Fields

		/// <summary>
		/// Readonly, so the wrapped method cannot be swapped after construction; a different method
		/// needs a new wrapper.
		/// </summary>
		private readonly MethodBaseViewModel methodViewModel;

		#endregion // Private Fields
	}

	#endregion // Classes
}
