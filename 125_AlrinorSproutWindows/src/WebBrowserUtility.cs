using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;


namespace Alrinor.Sprout.Windows
{
  /// <summary>
  /// Helper-Klasse für den WebBrowser
  /// (kann verwendet werden, um im WebBrowser StyleSheet per Binding darzustellen, da es keine Bindung der Source auf einen String gibt)
  /// </summary>
  public static class WebBrowserUtility
  {
    /// <summary>
    /// Registered as string; the change handler converts the value to an absolute Uri and loads it.
    /// </summary>
    public static readonly DependencyProperty BindableSourceProperty =
      DependencyProperty.RegisterAttached("BindableSource", typeof(string), typeof(WebBrowserUtility), new UIPropertyMetadata(null, BindableSourcePropertyChanged));
    
    public static readonly DependencyProperty UriProperty =
        DependencyProperty.RegisterAttached("Uri", typeof(string), typeof(WebBrowserUtility), new UIPropertyMetadata(null, UriPropertyChanged));

    public static void BindableSourcePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      var browser = o as WebBrowser;
      if (browser != null)
      {
        Uri uri;
        Uri.TryCreate(e.NewValue as string, UriKind.Absolute, out uri);

        if (uri != null)
        {
          // Downloads synchronously on the thread that changed the property and shows the body as
          // UTF-8 HTML through NavigateToString.
          using (Stream stream = WebRequest.Create(uri).GetResponse().GetResponseStream())
          {
            var data = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            browser.NavigateToString(data);
          }
        }
      }
    }

    public static string GetBindableSource(DependencyObject obj)
    {
      return (string)obj.GetValue(BindableSourceProperty);
    }

    /// <summary>
    /// The property is registered as string; the stored value is converted to a Uri.
    /// </summary>
    public static Uri GetUri(DependencyObject obj)
    {
      Uri uri;
      return Uri.TryCreate((string)obj.GetValue(UriProperty), UriKind.RelativeOrAbsolute, out uri) ? uri : null;
    }

    public static void SetBindableSource(DependencyObject obj, string value)
    {
      obj.SetValue(BindableSourceProperty, value);
    }

    public static void SetUri(DependencyObject obj, string value)
    {
      obj.SetValue(UriProperty, value);
    }

    public static void UriPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
        var browser = o as WebBrowser;
        if (browser != null)
        {
            Uri uri;
            Uri.TryCreate(e.NewValue as string, UriKind.Absolute, out uri);

            // Only values forming an absolute Uri are applied; null and other values leave the current page as it is.
            if (uri != null)
                browser.Source = uri;
        }
    }
  }
}
