using System;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Utility.Parser;
using Alrinor.Sprout.Windows.Components.Contracts;
using ICommand = System.Windows.Input.ICommand;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// ViewModel for editing a special code definition expression.
    /// </summary>
    public class EditSpecialCodeExpressionFlyoutViewModel : Screen, IFlyoutViewModel
    {
        #region Fields

        /// <summary>
        /// The backing field for <see cref="CaretIndex"/>
        /// </summary>
        private int caretIndex;

        /// <summary>
        /// The backing field for <see cref="Expression"/>
        /// </summary>
        private string expression;

        /// <summary>
        /// The backing field for <see cref="AppendExpressionCommand"/>
        /// </summary>
        private readonly ICommand appendExpressionCommand;

        /// <summary>
        /// The backing field for <see cref="CodeNameBuilder"/>
        /// </summary>
        private readonly LineworksCodeNameBuilder codeNameBuilder;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="EditSpecialCodeExpressionFlyoutViewModel"/>
        /// </summary>
        /// <param name="codeNameBuilder"></param>
        public EditSpecialCodeExpressionFlyoutViewModel(LineworksCodeNameBuilder codeNameBuilder)
        {
            // The command calls ExecuteAppendCommand with the bound parameter, which is expected
            // to be a ParserExpression.
            this.appendExpressionCommand = new DelegateCommand(this.ExecuteAppendCommand);
            this.codeNameBuilder = codeNameBuilder;
        }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Gets the command to append the expression to its current position in the expression text.
        /// </summary>
        public ICommand AppendExpressionCommand => this.appendExpressionCommand;

        /// <summary>
        /// Gets the index of the caret in the expression
        /// </summary>
        public int CaretIndex
        {
            get => this.caretIndex;
            set
            {
                // Only a real change raises PropertyChanged. This keeps view-driven caret updates
                // from echoing back.
                if (this.caretIndex == value)
                {
                    return;
                }

                this.caretIndex = value;

                this.NotifyOfPropertyChange(nameof(this.CaretIndex));
            }
        }

        /// <summary>
        /// Gets the name builder for the current code definition.
        /// </summary>
        public LineworksCodeNameBuilder CodeNameBuilder => this.codeNameBuilder;

        /// <summary>
        /// Gets/Sets the expression for the name of the current code definition.
        /// The expression for the name contains text which are interpreted as specific attributes
        /// of the codes, lines and linepoints.
        ///
        /// Attribute identifiers look like 'Type' or 'Template:CodeTemplateName'
        /// while e.g. the 'Type' is Code-attribute and 'Template:CodeTemplateName' is
        /// encapsulating the CodeTemplate's CodeName attribute.
        ///
        /// Anything else is interpreted as normal free text.
        /// </summary>
        public string Expression
        {
            get => this.expression;
            set
            {
                // Uses a current-culture comparison. An equal value is ignored, so no notification
                // is raised and bindings do not loop.
                if (string.Equals(this.expression, value, StringComparison.CurrentCulture))
                {
                    return;
                }

                this.expression = value;

                this.NotifyOfPropertyChange(nameof(this.Expression));
            }
        }

        /// <summary>
        /// Shortcut flyout canceled
        /// </summary>
        public void OnCancel()
        {
        }

        /// <summary>
        /// Shortcut flyout confirmed
        /// </summary>
        public void OnOk()
        {
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Executes the <see cref="AppendExpressionCommand"/>
        /// </summary>
        /// <param name="o"></param>
        private void ExecuteAppendCommand(object o)
        {
            // Only ParserExpression parameters are handled. Any other command parameter, including
            // null, leaves the text and caret unchanged.
            if (!(o is ParserExpression expression) || expression == null)
            {
                return;
            }

            // Capture the target caret position before the text changes. Example: caret at 3 and a
            // DisplayPattern of length 4 puts the caret at 7, just after the inserted text.
            var newCaretIndex = this.caretIndex + expression.DisplayPattern.Length;
            // The pattern goes in at the current caret position, not at the end. Going through the
            // Expression property raises the change notification for the view.
            this.Expression = (this.expression ?? string.Empty).Insert(this.caretIndex, expression.DisplayPattern);
            // Set the caret after the text so the new caret position refers to the updated
            // expression.
            this.CaretIndex = newCaretIndex;
        }

        #endregion
    }
}
