/*
 * Lays out a node's text into lines owned by the parent engine, which must implement ILineManager.
 * Layout repeatedly hands the unplaced tail of the text to LayoutText. LayoutText measures how
 * much fits in the current line's remaining width, adds a text element, completes lines as needed
 * and returns how many characters it consumed. The loop ends when all text is consumed or the
 * parent reports a partial layout.
 */
using System.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    internal class TextLayoutEngine : NodeLayoutEngine
    {
        /// <summary>
        /// Added to every measured run width before it becomes an element width.
        /// </summary>
        private const float halfPixelInMilimmeters = 0.13229166f;

        private HtmlTextNode textNode;
        private readonly ILineManager lineManager;

        public TextLayoutEngine(HtmlNode source, NodeLayoutEngine containerEngine) : base(source, containerEngine)
        {
            // The cast fails if the container engine is not a line manager.
            this.lineManager = (ILineManager)containerEngine;
        }

        private HtmlTextNode TextNode
        {
            get
            {
                if (this.textNode == null)
                {
                    this.textNode = (HtmlTextNode)this.Source;
                }
                return this.textNode;
            }
        }

        protected ILineManager LineManager
        {
            get
            {
                return this.lineManager;
            }
        }

        public override void Layout(IHtmlMeasureContext context, double width, double maxBottom)
        {
            Telerik.Reporting.Drawing.IFont font = this.TextNode.Style.Font;
            using (StringFormat stringFormat = context.CreateMeasureStringFormat())
            {
                int textFromIndex = 0;
                int nodeTextLength = TextNode.Text.Length;

                do
                {
                    string textToLayout = this.TextNode.Text.Substring(textFromIndex);

                    textFromIndex += this.LayoutText(stringFormat, font, textToLayout, context);

                    if (this.ParentEngine.PartialLayout)
                    {
                        this.PartialLayout = true;
                        break;
                    }

                } while (textFromIndex < nodeTextLength);
            }
        }

        /// <summary>
        /// A return of 0 means the line was completed without placing text, so the caller retries
        /// the same text on a new line. A leading space on a fresh line is consumed without output.
        /// </summary>
        private int LayoutText(StringFormat stringFormat, Telerik.Reporting.Drawing.IFont font, string text, IHtmlMeasureContext context)
        {
            bool isNewLine = false;

            if (this.LineManager.ExistsCurrentLine && this.LineManager.RemainingClientWidth <= 0)
            {
                this.LineManager.CompleteLine(context);
            }

            if (!this.LineManager.ExistsCurrentLine)
            {
                this.LineManager.NewLine(context);
                isNewLine = true;
            }

            if (isNewLine && text.StartsWith(" "))
            {
                return 1;
            }

            float lineHeight = context.CalculateLineHeight(font);

            int textLength = text.Length;

            //measure what will fit
            int charactersMeasured;
            int linesFilled;
            // The measuring box is one and a half lines tall, so at most one full line of text is
            // counted in charactersMeasured.
            SizeF textMeasurements = context.MeasureString(text, font, new SizeF((float)this.LineManager.RemainingClientWidth, lineHeight * 1.5f), stringFormat, out charactersMeasured, out linesFilled);
            textMeasurements.Width += halfPixelInMilimmeters;

            // When only one character fits on a partly filled line, it is compared with that
            // character's unconstrained width; if the character is wider, the text moves to the
            // next line instead.
            if (!isNewLine && charactersMeasured == 1)
            {
                int firstCharMeasured;
                int firstCharLines;
                SizeF m1 = context.MeasureString(text.Substring(0, 1), font, new SizeF(float.MaxValue, float.MaxValue), stringFormat, out firstCharMeasured, out firstCharLines);
                if (m1.Width > textMeasurements.Width)
                {
                    this.LineManager.CompleteLine(context);
                    return 0;
                }
            }

            ITextLayoutElement layoutElement;
            if (textLength == charactersMeasured)
            {
                layoutElement = context.ElementFactory.CreateTextLayoutElement(this.TextNode);
                this.InitTextElement(layoutElement, text, textMeasurements.Width, lineHeight, context.CalculateBaseline(font));

                this.LineManager.AddItem(layoutElement);

                if (this.LineManager.RemainingClientWidth <= 0)
                {
                    this.LineManager.CompleteLine(context);
                }

                return textLength;
            }
            else
            {
                // Word wrap: if the cut falls inside the first word and the line already has
                // content, the whole word moves to a new line, while on a fresh line the word is
                // split where measurement stopped. Example: in "abcdef gh" with 4 characters
                // fitting, the first space is at 6, so a used line returns 0.
                int firstFreshSpaceIndex = text.IndexOf(' ');

                // A lone leading space that fills the line ends it and is consumed.
                if (firstFreshSpaceIndex == 0 && charactersMeasured == 1)
                {
                    this.LineManager.CompleteLine(context);
                    return 1;
                }

                if (firstFreshSpaceIndex < 0)
                {
                    firstFreshSpaceIndex = text.Length;
                }
                if (charactersMeasured < firstFreshSpaceIndex && !isNewLine)
                {
                    this.LineManager.CompleteLine(context);
                    return 0;
                }

                layoutElement = context.ElementFactory.CreateTextLayoutElement(this.TextNode);
                // An empty char array makes TrimEnd strip trailing whitespace from the placed
                // part.
                this.InitTextElement(layoutElement, text.Substring(0, charactersMeasured).TrimEnd(new char[0]), textMeasurements.Width, lineHeight, context.CalculateBaseline(font));
                this.LineManager.AddItem(layoutElement);

                this.LineManager.CompleteLine(context);

                return charactersMeasured;
            }
        }

        protected void InitTextElement(ITextLayoutElement element, string text, float width, float height, float baseline)
        {
            element.Text = text;
            element.Measurements.Width = width;
            element.Measurements.Height = height;
            element.Baseline = baseline;
        }
    }
}
