/*
 * Holds the items a rename tool acts on, together with the document context.
 */
using System.Collections.Generic;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public class RenameToolParameters : BaseCommandParameters
    {
        public RenameToolParameters(IDocumentContext documentContext, SelectedItem item)
            : base(documentContext)
        {
            SelectedItems = new List<SelectedItem> { item };
        }

        public RenameToolParameters(IDocumentContext documentContext, IEnumerable<SelectedItem> item)
            : base(documentContext)
        {
            // The sequence is stored as passed, without a copy, so passing null leaves
            // SelectedItems null.
            SelectedItems = item;
        }

        public IEnumerable<SelectedItem> SelectedItems { get; private set; }
    }
}
