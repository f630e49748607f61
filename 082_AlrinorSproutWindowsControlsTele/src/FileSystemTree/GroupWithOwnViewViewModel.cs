using System;
using System.Windows;
using Caliburn.Micro;
using IDirectoryTreeSpecialNode = Alrinor.Sprout.Windows.Controls.Telerik.IDirectoryTreeSpecialNode;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	/// <summary>
	/// Represents a group, that has its own view and own viewmodel, i.e. the favourites group.
	/// </summary>
	internal class GroupWithOwnViewViewModel : GroupViewModel
	{
		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		/// <param name="specialNode">The configuration.</param>
		public GroupWithOwnViewViewModel(IDirectoryTreeSpecialNode specialNode)
			: base(specialNode)
		{
			// The base constructor has already run with this node before these checks.
			if (specialNode == null)
			{
				throw new ArgumentNullException(nameof(specialNode));
			}

			// The view and the viewmodel are both required. The exception names the missing
			// property, not a parameter.
			if (specialNode.GroupView == null)
			{
				throw new ArgumentNullException("GroupView");
			}

			if (specialNode.GroupViewModel == null)
			{
				throw new ArgumentNullException("GroupViewModel");
			}

			View = specialNode.GroupView;
			ViewModel = specialNode.GroupViewModel;
		}

		/// <summary>
		/// Gets the view.
		/// </summary>
		public FrameworkElement View { get; }

		/// <summary>
		/// Gets the viewmodel.
		/// </summary>
		public PropertyChangedBase ViewModel { get; }
	}
}
