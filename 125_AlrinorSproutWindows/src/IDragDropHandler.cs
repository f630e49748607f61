/*
 * Contract for drag-and-drop of one data format: it reports the allowed effects while dragging
 * over, accepts a drop, is told when the drop finishes, and supplies the dragged item.
 */
using System.Windows;

namespace Alrinor.Sprout.Windows
{
	public interface IDragDropHandler
	{
		string Format
		{
			get;
		}

		DragDropEffects DragOver(DropDetails dropDetails);

		void Drop(DropDetails dropDetails);

		void DropCompleted();

		object GetDraggedItem();
	}
}
