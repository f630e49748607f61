using System;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;


namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    /// <summary>
    /// Provides a client view model for a ICodeTable.
    /// </summary>
    public partial class CodeTableViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The lazed empty CodeTableViewModel
        /// </summary>
        private static readonly Lazy<CodeTableViewModel> EmptyCodeTableField = new Lazy<CodeTableViewModel>(() => new CodeTableViewModel(null, name: Resources.NewProjectViewModel_EmptyCodeTable, kind: 0));

        /// <summary>
        /// The kind definition (0 = empty, 1 = inventory, 2 = project)
        /// </summary>
        private readonly int kind;

        /// <summary>
        /// The code table belonging to the view model
        /// </summary>
        private ICodeTable codeTable;

        /// <summary>
        /// The name of the code table shown to the user
        /// </summary>
        private string name;


        /// <summary>
        /// Gets an empty instance indicating that no code table is selected.
        /// </summary>
        public static CodeTableViewModel Empty { get { return EmptyCodeTableField.Value; } }

        /// <summary>
        /// Gets the code table
        /// </summary>
        public ICodeTable CodeTable { get { return codeTable; } }

        /// <summary>
        /// Gets a value indicating if the CodeTable is the empty code table (instance of ICodeTable is null)
        /// </summary>
        public bool IsEmptyCodeTable { get { return codeTable == null; } }

        /// <summary>
        /// Gets a value indicating if the code table is from the inventory
        /// </summary>
        public bool IsFromInventory { get { return this.kind == 1; } }

        /// <summary>
        /// Gets a value indicating if the code table is from the current project
        /// </summary>
        public bool IsFromProject { get { return this.kind == 2; } }

        /// <summary>
        /// Gets the name
        /// </summary>
        public string Name { get { return name; } }


        /// <summary>
        /// Creates an instance based on a code tables that is in the inventory.
        /// </summary>
        /// <param name="codeTable">The code table.</param>
        /// <returns></returns>
        public static CodeTableViewModel FromInventory(ICodeTable codeTable)
        {
            // Unlike FromProject there is no null check; a null codeTable throws
            // NullReferenceException when its Name is read.
            return new CodeTableViewModel(codeTable, name: codeTable.Name, kind: 1);
        }

        /// <summary>
        /// Creates an instance based on a code tables that is in the CurrentProject.
        /// </summary>
        /// <param name="codeTable">The code table.</param>
        /// <returns></returns>
        public static CodeTableViewModel FromProject(ICodeTable codeTable)
        {
            if (codeTable == null)
                throw new ArgumentNullException(nameof(codeTable));

            // The shown name comes from a resource format string with the table name as argument
            // zero, so it differs from codeTable.Name.
            return new CodeTableViewModel(codeTable, name: String.Format(Resources.CodeTableViewModel_CurrentProject, codeTable.Name), kind: 2);
        }

        /// <summary>
        /// Determines whether this instance is identical to the specified other view model.
        /// </summary>
        /// <param name="otherVm">The other</param>
        /// <returns>
        /// <c>true</c> if this instance is identical to the specified other view model; otherwise, <c>false</c>.
        /// </returns>
        public bool IsIdentical(CodeTableViewModel otherVm)
        {
            // A null otherVm throws here. Differing kinds are never identical, so an inventory
            // table never matches a project one.
            if (otherVm.kind != this.kind)
                return false;

            // Kind 0 holds no table, so any two empty selections are identical.
            if (this.kind == 0)
                return true;

            // Two project selections count as identical without comparing their tables.
            if (this.kind == 2)
                return true;

            // Only inventory selections reach this line; they match when the table metadata is
            // identical.
            return MetadataProviderExtensions.IsIdentical(this.codeTable, otherVm.codeTable);
        }

        /// <summary>
        /// Updates the code table
        /// </summary>
        /// <param name="modifiedCodeTable">The code table</param>
        /// <exception cref="System.ArgumentNullException">codeTable</exception>
        public void UpdateCodeTable(CodeTable modifiedCodeTable)
        {
            // Null is rejected because IsEmptyCodeTable would turn true while kind stays
            // unchanged.
            if (modifiedCodeTable == null)
                throw new ArgumentNullException(nameof(modifiedCodeTable));

            // The kind is not changed, so an edited table keeps its origin; from the Empty
            // instance it would give a non-empty table with kind 0.
            this.codeTable = modifiedCodeTable;
            // The name is taken as is, so a project entry loses the formatted current project
            // text.
            this.name = modifiedCodeTable.Name;
            // Refresh announces every property, since CodeTable, Name and IsEmptyCodeTable have no
            // setters to raise their own notifications.
            this.Refresh();
        }
    }
}
