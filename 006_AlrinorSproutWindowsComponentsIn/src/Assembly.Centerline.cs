using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// A road takes the alignment as its centerline when the road may use it as one and it is not the centerline already.
        /// </summary>
        private static bool CanSetAsCenterline(IRoad road, IAlignment alignment)
        {
            return road.IsAlignmentApplicableAsCenterline(alignment) && !road.IsCenterline(alignment);
        }

        /// <summary>
        /// A road element takes the alignment as its centerline when it is not located by it already.
        /// </summary>
        private static bool CanSetAsRoadElementCenterline(IRoadElement roadElement, IAlignment alignment)
        {
            return roadElement != null && alignment != null && !ReferenceEquals(roadElement.LocatedBy, alignment);
        }

        /// <summary>
        /// The commands registered with it need no background preparation: the task only reports success once started.
        /// </summary>
        private static Task<bool> CanExecuteAsync(object parameter, CancellationToken cancellationToken)
        {
            return new Task<bool>(() => true, cancellationToken);
        }

        /// <summary>
        /// Nothing is prepared in the background, so the state always counts as prepared.
        /// </summary>
        private static bool CanRate(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Writes the text being typed in the focused box back to its source.
        /// </summary>
        private static void CommitPendingEdits()
        {
            (Keyboard.FocusedElement as TextBox)?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }
    }
}
