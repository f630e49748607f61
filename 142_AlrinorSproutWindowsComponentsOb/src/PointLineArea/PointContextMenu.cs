using Telerik.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.PointLineArea
{
    internal sealed class PointContextMenu : ContextMenuViewModel
    {
        #region Properties

        /// <summary>
        ///     Gets a value indicating whether gets whether the delete action can be executed.
        /// </summary>
        public bool CanExecuteDeleteAction => true;

        /// <summary>
        ///     Gets a value indicating whether gets whether the edit action can be executed.
        /// </summary>
        public bool CanExecuteEditCode => true;

        #endregion

        #region Methods

        /// <summary> Executes the delete points action. </summary>
        public void ExecuteDeleteAction(object parameter)
        {
        }
        /// <summary> Executes the edit code action. </summary>
        /// <param name="obj"> The object. </param>
        public void ExecuteEditCode(object obj)
        {
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// When any child node holds a target point, only those target points are returned;
        /// otherwise all non-target point items are returned. Target and non-target points are
        /// never mixed in one result.
        /// </summary>
        private IEnumerable<PointGridViewModel> GetSelectedPoints()
        {
            // Any() and Where() each walk ChildNodes, so the sequence is read twice. Evaluation is
            // deferred until the caller enumerates.
            if (this.ChildNodes.Any(IsTargetNode))
            {
                foreach (var node in this.ChildNodes.Where(IsTargetNode))
                {
                    yield return GetNodeItem(node);
                }
            }
            else
            {
                foreach (var item in this.ChildNodes.Select(GetNodeItem).Where(IsPointGridViewModel).Where(IsNotTargetPoint))
                {
                    yield return item;
                }
            }
        }

        private bool IsTargetPoint(object a)
        {
            // The type test comes before the cast, so any other object yields false instead of
            // throwing.
            return a is PointGridViewModel && ((PointGridViewModel)a).Point.IsTarget;
        }

        private bool IsNotTargetPoint(object a) {return !IsTargetPoint(a);}

        /// <summary>
        /// This reads Item.Point directly, so a node with a null Item or Point throws here.
        /// </summary>
        private static bool IsTargetNode(NodeViewModel<PointGridViewModel> n){ return n.Item.Point.IsTarget;}

        private static PointGridViewModel GetNodeItem(NodeViewModel<PointGridViewModel> n){ return n.Item;}

        private static bool IsPointGridViewModel(object a) { return a is PointGridViewModel;}

        /// <summary>
        /// This is a hard cast, so passing anything other than a PointGridViewModel throws
        /// InvalidCastException.
        /// </summary>
        private static AbstractPoint GetPoint(object a) { return ((PointGridViewModel)a).Point;}

        #endregion
    }
}
