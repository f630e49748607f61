/*
 * Constructors for two level-tab tree nodes; LevelNodeWithDetails also listens to its own children
 * so its details can follow their count.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    // The constructors the level tab's tree builder calls.

    internal sealed partial class LevelLineApplicationNodeViewModel
    {
        /// <summary>
        /// Starts false; the constructor does not set it.
        /// </summary>
        private bool showDetail;

        public LevelLineApplicationNodeViewModel(LevelLineApplicationGridViewModel valueViewModel, params string[] dataTemplateKeys)
            : base(valueViewModel, dataTemplateKeys)
        {
        }
    }

    public sealed partial class LevelNodeWithDetails
    {
        /// <summary>The detail pane follows the node's children (ChildCountChanged).</summary>
        public LevelNodeWithDetails(string id, BaseViewModel valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
            // Runs after the base constructor, which must already have created Children, or this
            // line throws NullReferenceException.
            this.Children.CountChanged += this.ChildCountChanged;
        }
    }
}
