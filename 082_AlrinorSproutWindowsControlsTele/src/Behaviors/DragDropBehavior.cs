/*
 * Connects a Telerik drag-and-drop source and drop target on one element to an IDragDropHandler.
 * Attaching registers four DragDropManager handlers, and detaching removes them. When a drag
 * starts, the handler supplies the dragged item, which is stored in a new payload under the
 * handler's Format key. During drag-over and drop, the data is read back under that same key and
 * wrapped in DropDetails for the handler. After the drag ends, the handler hears of it only if
 * some effect was applied. The source and the target must therefore agree on Format, or
 * GetDataFromObject finds nothing under it.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using global::Telerik.Windows;
    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.DragDrop;
    using global::Telerik.Windows.DragDrop.Behaviors;

    using DragEventArgs = global::Telerik.Windows.DragDrop.DragEventArgs;

    public class DragDropBehavior : Behavior<DependencyObject>
    {
        #region Static Fields

        /// <summary>
        /// Each drag event handler below calls into this handler directly, so it must be set before
        /// a drag starts on or over the associated object.
        /// </summary>
        public static readonly DependencyProperty DragDropHandlerProperty =
            DependencyProperty.Register(
                "DragDropHandler",
                typeof(IDragDropHandler),
                typeof(DragDropBehavior));

        /// <summary>
        /// Optional visual shown under the pointer; when it is null, DragVisual is set to null as
        /// well.
        /// </summary>
        public static readonly DependencyProperty VisualCueProperty =
            DependencyProperty.Register(
                "VisualCue",
                typeof(ContentControl),
                typeof(DragDropBehavior));

        #endregion

        #region Public Properties

        public IDragDropHandler DragDropHandler
        {
            get => this.GetValue(DragDropHandlerProperty) as IDragDropHandler;

            set => this.SetValue(DragDropHandlerProperty, value);
        }

        public ContentControl VisualCue
        {
            get => this.GetValue(VisualCueProperty) as ContentControl;

            set => this.SetValue(VisualCueProperty, value);
        }

        #endregion

        #region Methods

        protected override void OnAttached()
        {
            base.OnAttached();
            this.SubscribeToDragDropEvents();
        }

        protected override void OnDetaching()
        {
            this.UnsubscribeFromDragDropEvents();
            base.OnDetaching();
        }

        /// <summary>
        /// Virtual so a subclass can add drop-target context, as the tree list view subclass does.
        /// The returned effects decide whether a drop is accepted here.
        /// </summary>
        protected virtual void OnDragOver(object sender, DragEventArgs e)
        {
            // Reads back the object that OnDragInitialize stored with SetData under the same
            // Format key.
            var dropDetails = new DropDetails(DragDropPayloadManager.GetDataFromObject(e.Data, this.DragDropHandler.Format));

            e.Effects = this.DragDropHandler.DragOver(dropDetails);
            e.Handled = true;
        }

        protected virtual void OnDrop(object sender, DragEventArgs e)
        {
            var dropDetails = new DropDetails(DragDropPayloadManager.GetDataFromObject(e.Data, this.DragDropHandler.Format));

            this.DragDropHandler.Drop(dropDetails);

            e.Handled = true;
        }

        private void OnDragDropCompleted(object sender, DragDropCompletedEventArgs e)
        {
            // None means no target accepted the drop or the drag was cancelled, so DropCompleted
            // runs only after an accepted drop.
            if (e.Effects != DragDropEffects.None)
            {
                this.DragDropHandler.DropCompleted();
            }

            e.Handled = true;
        }

        private void OnDragInitialize(object sender, DragInitializeEventArgs e)
        {
            var draggedItem = this.DragDropHandler.GetDraggedItem();

            // All effects are offered here; the target's DragOver result narrows them to what it
            // accepts.
            e.AllowedEffects = DragDropEffects.All;

            var payload = DragDropPayloadManager.GeneratePayload(null);
            payload.SetData(this.DragDropHandler.Format, draggedItem);

            if (this.VisualCue != null)
            {
                // The cue is reused for every drag, so its DataContext is reset to the current
                // item to let its template bind to it.
                this.VisualCue.DataContext = draggedItem;
            }

            e.DragVisual = this.VisualCue;
            // Using the start point as the offset keeps the visual at the same position relative
            // to the pointer as where the drag began.
            e.DragVisualOffset = e.RelativeStartPoint;
            e.Data = payload;

            e.Handled = true;
        }

        private void SubscribeToDragDropEvents()
        {
            DragDropManager.AddDragInitializeHandler(this.AssociatedObject, this.OnDragInitialize);
            DragDropManager.AddDropHandler(this.AssociatedObject, this.OnDrop);
            DragDropManager.AddDragDropCompletedHandler(this.AssociatedObject, this.OnDragDropCompleted);
            DragDropManager.AddDragOverHandler(this.AssociatedObject, this.OnDragOver);
        }

        /// <summary>
        /// The same method groups are passed as in SubscribeToDragDropEvents, and equal delegates
        /// match, so each registration is removed.
        /// </summary>
        private void UnsubscribeFromDragDropEvents()
        {
            DragDropManager.RemoveDragInitializeHandler(this.AssociatedObject, this.OnDragInitialize);
            DragDropManager.RemoveDropHandler(this.AssociatedObject, this.OnDrop);
            DragDropManager.RemoveDragDropCompletedHandler(this.AssociatedObject, this.OnDragDropCompleted);
            DragDropManager.RemoveDragOverHandler(this.AssociatedObject, this.OnDragOver);
        }

        #endregion
    }
}
