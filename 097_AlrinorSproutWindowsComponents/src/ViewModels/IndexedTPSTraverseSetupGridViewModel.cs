namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	using System.Diagnostics.CodeAnalysis;

	using Alrinor.Sprout.Dom.Tps.Applications;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;

	/// <summary>
	/// Represents an enhanced <see cref="T:TPSTraverseSetupGridViewModel"/> that exposes
	/// an additional <see cref="P:IndexedTPSTraverseSetupGridViewModel.ObjectReference"/> in order to enable other parts
	/// of our system access the underlying <see cref="ITPSTraverseSetup"/>.
	/// </summary>
	public sealed class IndexedTPSTraverseSetupGridViewModel : TPSTraverseSetupGridViewModel
	{
		#region Fields

		private readonly FastLazy<IObjectReference> objectReference;
		/// <summary>
		/// The index is 1-based; the reference resolves to TraverseSetups[indexInTraverse - 1], so
		/// index 1 selects the first setup and index 0 would fail when the reference is built.
		/// </summary>
		private readonly int indexInTraverse;
		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="IndexedTPSTraverseSetupGridViewModel"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="traverseApplication">The parent traverse application.</param>
		/// <param name="tpsTraverseSetup">The tps traverse setup.</param>
		/// <param name="indexInTraverse">The index in traverse.</param>
		[SuppressMessage("Reliability", "CA2000: Dispose objects before losing scope", Justification = "This is a fast lazy reference that does not need to get disposed.")]
		public IndexedTPSTraverseSetupGridViewModel(DomainItemViewModelContext context, ITPSTraverseApplication traverseApplication, ITPSTraverseSetup tpsTraverseSetup, int indexInTraverse)
			: base(context, tpsTraverseSetup)
		{
			this.indexInTraverse = indexInTraverse;
			// The reference is built on first read of ERef, not in the constructor, so a wrong
			// index or an application that is not a TPSTraverseApplication only fails at that
			// first read.
			this.objectReference = new FastLazy<IObjectReference>(
				() =>
				{
					// Determine the path for the nested object reference construction:
					// traverseApplication.TraverseSetups[indexInTraverse - 1];
					var application = (TPSTraverseApplication)traverseApplication;

					// The reference records a path from the application to the setup by position,
					// so it follows whatever setup sits at that position when resolved, not
					// necessarily this grid row's setup.
					return ObjectReference.Create<TPSTraverseApplication, ITPSTraverseSetup>(application, setupOwner => setupOwner.TraverseSetups[indexInTraverse - 1]);
				});
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the object reference of the traverse setup, examine
		/// the test cases for the the indexing implications.
		/// </summary>
		/// <value>
		/// The object reference.
		/// </value>
		/// <seealso cref="IObjectReference"/>
		public override IObjectReference ERef
		{
			get
			{
				return this.objectReference.Value;
			}
		}

		/// <summary>
		/// Gets the index of the setup in traverse
		/// </summary>
		/// <value>
		/// The index in traverse.
		/// </value>
		public int IndexInTraverse
		{
			get
			{
				return this.indexInTraverse;
			}
		}
		#endregion
	}
}
