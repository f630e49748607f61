/*
 * Immutable pair of a dragged item and its drop target; the single-argument constructor leaves
 * DropTarget null.
 */
namespace Alrinor.Sprout.Windows
{
    public class DropDetails
    {
        public DropDetails(object draggedItem, object dropTarget)
        {
            this.DraggedItem = draggedItem;
            this.DropTarget = dropTarget;
        }

        public DropDetails(object draggedItem)
            : this(draggedItem, null)
        {
        }

        public object DraggedItem { get; }

        public object DropTarget { get; }
    }
}
