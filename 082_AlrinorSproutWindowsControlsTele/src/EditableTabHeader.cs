/*
 * Lets a header be renamed in place. A left-button double-click turns on IsInEditMode, saves the
 * current text of the template's PART_EditArea text box and focuses it. Return or loss of focus
 * leaves edit mode and keeps the typed text. Escape first puts the saved text back.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
  public class EditableTabHeader : ContentControl
  {
    public static readonly System.Windows.DependencyProperty ImageProperty =
      System.Windows.DependencyProperty.Register( nameof( Image ), typeof( ImageSource ), typeof( EditableTabHeader ), new System.Windows.PropertyMetadata( null ) );

    public static readonly System.Windows.DependencyProperty ImageToolTipProperty =
      System.Windows.DependencyProperty.Register( nameof( ImageToolTip ), typeof( string ), typeof( EditableTabHeader ), new System.Windows.PropertyMetadata( null ) );

    public static readonly System.Windows.DependencyProperty IsInEditModeProperty =
      System.Windows.DependencyProperty.Register( nameof( IsInEditMode ), typeof( bool ), typeof( EditableTabHeader ) );

    /// <summary>
    /// Text of the edit box as it was when editing began; Escape uses it to undo the edit.
    /// </summary>
    private string text;
    private TextBox textBox;

    static EditableTabHeader()
    {
      // Makes the theme look up a style keyed by this type, which must supply PART_EditArea.
      DefaultStyleKeyProperty.OverrideMetadata( typeof( EditableTabHeader ), new System.Windows.FrameworkPropertyMetadata( typeof( EditableTabHeader ) ) );
    }

    public ImageSource Image
    {
      get => (ImageSource)GetValue( ImageProperty );
      set => SetValue( ImageProperty, value );
    }

    public string ImageToolTip
    {
      get => (string)GetValue( ImageToolTipProperty );
      set => SetValue( ImageToolTipProperty, value );
    }

    public bool IsInEditMode
    {
      get => (bool)GetValue( IsInEditModeProperty );
      set => SetValue( IsInEditModeProperty, value );
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      textBox = Template.FindName( "PART_EditArea", this ) as TextBox;

      textBox.LostFocus += OnLostFocus;
      textBox.PreviewKeyDown += OnPreviewKeyDown;
      // These handlers are attached each time the template is applied.
      MouseDoubleClick += OnMouseDoubleClick;
    }

    private void OnLostFocus( object sender, System.Windows.RoutedEventArgs e )
    {
      IsInEditMode = false;
    }

    private void OnMouseDoubleClick( object sender, MouseButtonEventArgs e )
    {
      if (e.LeftButton == MouseButtonState.Pressed)
      {
        // Marking the double-click handled stops it from bubbling on to outer elements such as the
        // tab item.
        e.Handled = true;
        IsInEditMode = true;
        // Saved before focusing, so Escape restores the text from before any keystrokes of this
        // edit.
        text = textBox.Text;
        textBox.Focus();
      }
    }

    private void OnPreviewKeyDown( object sender, KeyEventArgs e )
    {
      if (e.Key.Equals( Key.Return ) || e.Key.Equals( Key.Return ))
      {
        // Handled so the key goes no further; the edited text is kept as typed.
        e.Handled = true;
        IsInEditMode = false;
      }
      else
      if (e.Key.Equals( Key.Escape ))
      {
        e.Handled = true;
        // The saved text goes back before edit mode is left, so the edit is undone.
        textBox.Text = text;
        IsInEditMode = false;
      }
    }
  }
}
