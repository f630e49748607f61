/*
 * Backs a code-manager tab that lists blocks and, when a block is picked in the tree, that block's
 * attribute definitions. The tree selection decides which grid is active, and setting it
 * re-announces the selection, delete and grid-mode properties. Deletion reads the multi-selection
 * lists, clears validation on each item, then removes it from both the view-model and domain
 * collections. Block names must be non-blank and unique among the other blocks, compared
 * case-insensitively in the current culture.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.Dom.Coding;

using Alrinor.Sprout.Dom.Features;

using Alrinor.Sprout.Extensions;

using Alrinor.Sprout.Windows.Components.Coding.ViewModels;

using Alrinor.Sprout.Windows.Components.Tools.Properties;



using static System.String;



namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager

{

    public sealed class BlocksTabViewModel : CodeManagerTabViewModel

    {
        public BlocksTabViewModel(CodeManagerContext context, CodeTableViewModel codeTableViewModel)
            : base(context)
        {
            this.blocks = new BindableCollection<BlockGridViewModel>();
            this.selectedBlockAttributes = new List<BlockAttributeDefinitionGridViewModel>();
            this.selectedBlocks = new List<BlockGridViewModel>();
        }


        private object selectedBlock;

        private object selectedBlockAttribute;

        private object selectedTreeItem;

        private readonly BindableCollection<BlockGridViewModel> blocks;

        /// <summary>
        /// Read by DeleteSelectedItems in attribute mode; nothing in this class adds to it, so its
        /// contents come from outside, presumably the bound view.
        /// </summary>
        private readonly List<BlockAttributeDefinitionGridViewModel> selectedBlockAttributes;

        /// <summary>
        /// Read by DeleteSelectedItems in block mode and, like the attribute list, filled from
        /// outside this class.
        /// </summary>
        private readonly List<BlockGridViewModel> selectedBlocks;



        public BindableCollection<BlockGridViewModel> Blocks => this.blocks;



        /// <summary>
        /// The SelectedBlock and SelectedBlockAttribute setters do not raise a change for this
        /// property; only the SelectedTreeItem setter does.
        /// </summary>
        public override bool CanDelete => this.SelectedBlock != null || this.SelectedBlockAttribute != null;



        /// <summary>
        /// True only when the tree item is a block; null or any other tree object means the block
        /// grid is shown.
        /// </summary>
        public bool IsAttributeGrid => this.selectedTreeItem is BlockGridViewModel;



        public bool IsBlockGrid => !this.IsAttributeGrid;



        public object SelectedBlock

        {

            get => this.selectedBlock;

            set

            {

                // Reference comparison on object, so setting the same row again sends no change
                // notice to the context.
                if (this.selectedBlock == value)

                {

                    return;

                }



                this.selectedBlock = value;

                // Notifies the shared context rather than raising PropertyChanged on this view
                // model.
                this.Context.RaiseSelectedRowChanged();

            }

        }



        public object SelectedBlockAttribute

        {

            get => this.selectedBlockAttribute;

            set

            {

                if (this.selectedBlockAttribute == value)

                {

                    return;

                }



                this.selectedBlockAttribute = value;

                this.Context.RaiseSelectedRowChanged();

            }

        }



        public List<BlockAttributeDefinitionGridViewModel> SelectedBlockAttributes => this.selectedBlockAttributes;



        public List<BlockGridViewModel> SelectedBlocks => this.selectedBlocks;



        public object SelectedTreeItem

        {

            get => this.selectedTreeItem;

            set

            {

                if (this.selectedTreeItem == value)

                {

                    return;

                }



                this.selectedTreeItem = value;



                // The stored selections keep their values; these notices make bindings re-read
                // every property that depends on the tree item.
                this.NotifyOfPropertyChange(() => this.SelectedBlock);

                this.NotifyOfPropertyChange(() => this.SelectedBlockAttribute);

                this.NotifyOfPropertyChange(() => this.CanDelete);

                this.NotifyOfPropertyChange(() => this.IsAttributeGrid);

                this.NotifyOfPropertyChange(() => this.IsBlockGrid);

            }

        }



        public override void CopyRowsToClipboard(bool deleteInSource)

        {

        }



        public override void DeleteSelectedItems()

        {

            if (!this.IsBlockGrid)

            {

                var currentBlock = this.selectedTreeItem as BlockGridViewModel;

                if (currentBlock != null)

                {

                    // Iterates over a copy, so the loop is unaffected if the selection list
                    // changes while rows are removed.
                    foreach (var selectedAttributeDefinition in this.SelectedBlockAttributes.ToList())

                    {

                        this.Context.ValidationContext.ClearValidationsOnTarget(selectedAttributeDefinition);

                        currentBlock.Attributes.Remove(selectedAttributeDefinition);

                        // Also removes the definition from the domain block; the cast throws if
                        // the attribute view model is not an IBlockAttributeDefinition.
                        currentBlock.Block.AttributeDefinitions.Remove((IBlockAttributeDefinition)selectedAttributeDefinition.AttributeDefinitionViewModel);

                    }

                }



                // Returning here keeps attribute deletion from falling through to block deletion.
                return;

            }



            foreach (var selectedBlock in this.SelectedBlocks.ToList())

            {

                // Codes that use the deleted block are moved to BlockGridViewModel.None, so no
                // code keeps a reference to a removed block. The cast throws if the current table
                // is not a CodeTableViewModel.
                foreach (var code in ((CodeTableViewModel)this.Context.CurrentCodeTable).AllCodes)

                {

                    if (code.Block == selectedBlock)

                    {

                        code.Block = BlockGridViewModel.None;

                    }

                }



                this.Context.ValidationContext.ClearValidationsOnTarget(selectedBlock);

                ((CodeTableViewModel)this.Context.CurrentCodeTable).CodeTableDomainViewModel.Blocks.Remove(selectedBlock.Block);

                this.Blocks.Remove(selectedBlock);

            }

        }



        public override IEnumerable<Alrinor.Sprout.ComponentModel.Validation.ValidationRuleContainer> GetValidationRules()

        {

            // Builds one rule per block present at call time; blocks added later need
            // RegisterBlockValidation.
            return this.Blocks.Select(b => Alrinor.Sprout.ComponentModel.Validation.ValidationRuleContainer.Simple(b, nameof(BlockGridViewModel.Name), () => this.ValidateBlockName(b)));

        }



        public override void InsertRowFromClipboard()

        {

        }



        public void RegisterBlockValidation(BlockGridViewModel blockGridViewModel)

        {

            this.Context.ValidationContext.ValidationRules.Add(Alrinor.Sprout.ComponentModel.Validation.ValidationRuleContainer.Simple(blockGridViewModel, nameof(BlockGridViewModel.Name), () => this.ValidateBlockName(blockGridViewModel)));

        }



        internal void RaiseLayerNameErrorsChanged()

        {

            foreach (var block in this.Blocks)

            {

                // Every block is refreshed because uniqueness depends on the other names: renaming
                // one block to match another changes the error state of both.
                this.Context.ValidationContext.RaiseErrorsChanged(block, nameof(BlockGridViewModel.Name));

            }

        }



        private void RaiseBlockNameErrorsChanged(object sender, EventArgs e)

        {

            foreach (var block in this.Blocks)

            {

                // Does the same refresh as RaiseLayerNameErrorsChanged, with an event-handler
                // signature.
                this.Context.ValidationContext.RaiseErrorsChanged(block, nameof(BlockGridViewModel.Name));

            }

        }



        /// <summary>
        /// Returns the error text, or null when the name is valid. Example: with Id 1 "Main" and Id
        /// 2 "MAIN", validating block 2 skips itself, matches "Main" case-insensitively and returns
        /// the message.
        /// </summary>
        private string ValidateBlockName(BlockGridViewModel blockGridViewModel)

        {

            if (IsNullOrWhiteSpace(blockGridViewModel.Name))

            {

                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            }



            // Blocks are excluded by Id rather than by reference, so any entry sharing the block's
            // Id is also left out of the comparison.
            if (this.Blocks.Where(b => b.Id != blockGridViewModel.Id).Select(l => l.Name).ContainsTrimmed(blockGridViewModel.Name, StringComparison.CurrentCultureIgnoreCase))

            {

                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            }



            return null;

        }

    }

}
