/*
 * Builds up a text expression for a flyout. The append command, exposed as
 * AppendExpressionCommand, takes a ParserExpression as its parameter and adds its DisplayPattern
 * to the end of Expression, and the Expression setter raises a property change so bound views
 * refresh. The CodeNameBuilder given to the constructor is only stored and exposed, and OnOk and
 * OnCancel do nothing.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Parser;
    using Alrinor.Sprout.Windows.Components.Contracts;
    public sealed class ExportCodeExpressionFlyoutViewModel : Screen, IFlyoutViewModel
    {
        private string expression;
        private readonly ICommand viewCommand;
        private readonly CodeNameBuilder codeNameBuilder;
        public ExportCodeExpressionFlyoutViewModel(CodeNameBuilder codeNameBuilder)
        {
            viewCommand = new DelegateCommand(ExecuteAppendCommand);
            this.codeNameBuilder = codeNameBuilder;
        }
        public ICommand AppendExpressionCommand
        {
            get { return viewCommand; }
        }
        public CodeNameBuilder CodeNameBuilder
        {
            get { return codeNameBuilder; }
        }
        /// <summary>
        /// The command expression which need to be executed.
        /// </summary>
        public string Expression
        {
            get { return expression; }
            set
            {
                expression = value;
                this.NotifyOfPropertyChange("Expression");
            }
        }
        void ExecuteAppendCommand(object o)
        {
            // A parameter that is not a ParserExpression, or is null, is ignored. On the first
            // append a null Expression concatenates as empty, so appending "abc" gives "abc".
            var command = o as ParserExpression;
            if (command != null)
            {
                Expression += command.DisplayPattern;
            }
        }
        public void OnCancel()
        {
        }
        public void OnOk()
        {
        }
    }
}
