using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Behavior that adds the standard textblock tooltip behavior in the case where
    ///     the text is not completely displayed.
    /// </summary>
    public class AutoToolTipBehaviour : Behavior<TextBlock>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            var textBlock = AssociatedObject;
            if (textBlock == null)
            {
                return;
            }

            // Ellipsis trimming is forced so the width check below matches what the user actually
            // sees cut off.
            textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
            ComputeAutoTooltip(textBlock);
            textBlock.SizeChanged += OnTextBlockSizeChanged;
        }

        private static void ComputeAutoTooltip(TextBlock textBlock)
        {
            //there is no text trimming on Text block with TextWrapping="NoWrap" when exceeding the maximum width
            //thus compute the needed width to show the full text
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var desiredWidth = textBlock.DesiredSize.Width;

            //therefore compare the desired width with the ActualWidth
            if (textBlock.ActualWidth < desiredWidth)
            {
                ToolTipService.SetToolTip(textBlock, textBlock.Text);
            }
            else
            {
                ToolTipService.SetToolTip(textBlock, null);
            }
        }

        private static void OnTextBlockSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The tooltip is cleared again once the block grows wide enough for the whole text.
            ComputeAutoTooltip(sender as TextBlock);
        }
    }
}
