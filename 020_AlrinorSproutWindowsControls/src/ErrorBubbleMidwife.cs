namespace Alrinor.Sprout.Windows.Controls
{
  using System;
  using System.Windows;

  /// <summary>
  /// A helper class allowing the creation of an error bubble UI for
  /// a specified framework element like a column header, or the row context.
  /// </summary>
  public class ErrorBubbleMidwife
  {
    private readonly FrameworkElement element;

    private readonly string text;

    /// <summary>
    /// Initializes a new instance of the <see cref="ErrorBubbleMidwife"/> class.
    /// </summary>
    /// <param name="element">
    /// The frame element (ideally one that will not be cleaned up) to
    /// add an error bubble element.
    /// </param>
    /// <param name="text">
    /// The bubble text.
    /// </param>
    public ErrorBubbleMidwife(FrameworkElement element, string text)
    {
      if (element == null)
      {
        throw new ArgumentNullException("element");
      }

      // The bubble is created in the Loaded handler, so an element that is already loaded would
      // never raise it.
      if (element.IsLoaded)
      {
        throw new NotSupportedException();
      }

      this.element = element;
      this.element.Loaded += this.OnElementLoaded;

      this.text = text;
    }

    /// <summary>
    /// Runs once: the handler removes itself, so later reloads do not create more bubbles.
    /// </summary>
    private void OnElementLoaded(object sender, RoutedEventArgs e)
    {
      ErrorBubbleProvider.SetErrorBubble(
          ErrorBubbleProvider.CreateBubble(this.text, this.element),
          this.element);

      this.element.Loaded -= this.OnElementLoaded;
    }
  }
}
