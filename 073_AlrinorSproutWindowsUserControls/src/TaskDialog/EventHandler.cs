/*
 * Handler delegate taking TaskDialogClosedEventArgs; inside this namespace it hides
 * System.EventHandler.
 */
using System;
namespace Alrinor.Sprout.Windows.UserControls.TaskDialog
{
	public delegate void EventHandler(object sender, TaskDialogClosedEventArgs e);
}
