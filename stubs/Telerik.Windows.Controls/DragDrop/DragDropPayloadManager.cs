// Stands in for Telerik.Windows.DragDrop.DragDropPayloadManager of Telerik UI for WPF: makes the data object a drag carries and reads data back from it by format.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public static class DragDropPayloadManager
    {
        public static IDataObject GeneratePayload(object dataConverter)
        {
            return new DataObject();
        }

        public static object GetDataFromObject(object draggedData, string format)
        {
            var dataObject = draggedData as IDataObject;
            return dataObject != null && dataObject.GetDataPresent(format) ? dataObject.GetData(format) : null;
        }
    }
}
