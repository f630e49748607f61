/*
 * Lets the shell accept drags that carry file group descriptor data as well as ordinary drop
 * formats. OnDragOver widens the base effects when descriptor items can be extracted. OnDrop reads
 * the payload in the handler's format and, for the file-drop format only, falls back to those
 * descriptor items.
 */
using System.Windows;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;
using Telerik.Windows.DragDrop;
using DataObject = System.Windows.DataObject;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = Telerik.Windows.DragDrop.DragEventArgs;

namespace Alrinor.Sprout.Windows.Shell
{
    /// <summary>
    /// A specialized version of the drag-and-drop behavior for the shell view.
    /// Adds support for drag-and-drop files from outside the application.
    /// </summary>
    public class ShellViewDragDropBehavior : DragDropBehavior
    {
        #region Protected Methods

        protected override void OnDragOver(object sender, DragEventArgs e)
        {
            // The base runs first, so its effects stand unless descriptor items override them
            // below.
            base.OnDragOver(sender, e);

            var canDropOutlookAttachment = false;
            if (DataObjectFileExtractor.HasFileGroupDescriptorData(e.Data as DataObject)
                && DataObjectFileExtractor.TryGetFileDescriptorDataItems(e.Data as DataObject, out var fileDescriptors))
            {
                // An empty descriptor list leaves the base effects unchanged.
                canDropOutlookAttachment = fileDescriptors.Count > 0;
            }

            if (canDropOutlookAttachment)
            {
                e.Effects = DragDropEffects.All;
            }
        }

        protected override void OnDrop(object sender, DragEventArgs e)
        {
            var payload = DragDropPayloadManager.GetDataFromObject(e.Data, this.DragDropHandler.Format);

            // The fallback applies only when the normal lookup found nothing and the handler
            // expects file drops; in every other case a null payload still reaches the handler.
            if (payload == null && this.DragDropHandler.Format == DataFormats.FileDrop)
            {
                if (e.Data is DataObject dataObject
                    && DataObjectFileExtractor.TryGetFileDescriptorDataItems(dataObject, out var fileDescriptorDataItems))
                {
                    payload = fileDescriptorDataItems;
                }
            }

            base.DragDropHandler.Drop(new DropDetails(payload));
            // Marking the event handled stops it from being routed to further handlers.
            e.Handled = true;
        }

        #endregion Protected Methods
    }
}
