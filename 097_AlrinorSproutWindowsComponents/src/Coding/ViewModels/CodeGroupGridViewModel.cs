using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    /// <summary>
    /// Grid row of a code group in the code manager: the group's name and the rows of its codes.
    /// </summary>
    public sealed class CodeGroupGridViewModel : ValidatingGridViewModel
    {
        private readonly BindableCollection<CodeGridViewModel> codes;

        public CodeGroupGridViewModel(DomainItemViewModelContext context, ICodeGroup codeGroup, CodeTableViewModel codeTable)
            : base(context, (IDomainObject)codeGroup, codeGroup.Name)
        {
            this.CodeGroup = codeGroup;
            this.CodeTable = codeTable;
            this.codes = new BindableCollection<CodeGridViewModel>(
                codeGroup.Codes.Select((code, index) => new CodeGridViewModel(context, code, this, index.ToString())));
        }

        public ICodeGroup CodeGroup { get; }

        public CodeTableViewModel CodeTable { get; }

        /// <summary>
        /// The rows of the group's codes that the grid shows.
        /// </summary>
        public BindableCollection<CodeGridViewModel> Codes => this.codes;

        /// <summary>
        /// Every code row of the group, whatever the grid's filter hides.
        /// </summary>
        public IEnumerable<CodeGridViewModel> UnfilteredCodes => this.codes;

        /// <summary>
        /// Groups of the field code table are read only.
        /// </summary>
        public bool IsFieldCodeGroup => this.CodeTable?.IsFieldCodeTable ?? false;

        public new string Name
        {
            get => this.CodeGroup.Name;
            set
            {
                if (string.Equals(this.CodeGroup.Name, value))
                {
                    return;
                }

                this.CodeGroup.Name = value;
                this.NotifyOfPropertyChange(nameof(this.Name));
                this.CodeTable?.CodeManagerContext?.RaiseCodeGroupNamesChanged();
            }
        }

        public bool StartEditOnFirstColumnOnLoad { get; set; }
    }
}
