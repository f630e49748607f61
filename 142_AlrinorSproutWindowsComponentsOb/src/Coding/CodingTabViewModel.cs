/*
 * Backs the coding tab with three root containers, one each for code tables, field code tables and
 * free codes, all taken from one shared tree builder.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
    internal sealed partial class CodingTabViewModel : TabViewModelBase
    {
        private readonly CodingTreeBuilder treeBuilder;

        /// <summary>
        /// Each grid property asks the builder on every access instead of keeping its own copy of
        /// the root.
        /// </summary>
        public RootContainerViewModel CodeTableGrid => this.treeBuilder.CodeTableRoot;
        public RootContainerViewModel FieldCodeTableGrid => this.treeBuilder.FieldCodeTableRoot;
        public RootContainerViewModel FreeCodesGrid => this.treeBuilder.FreeCodesRoot;

        /// <summary>
        /// The tab has items as soon as any one of the three roots has items.
        /// </summary>
        public override bool HasItems => FieldCodeTableGrid.HasItems || CodeTableGrid.HasItems || FreeCodesGrid.HasItems;
    }
}
