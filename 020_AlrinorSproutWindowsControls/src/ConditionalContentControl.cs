namespace Alrinor.Sprout.Windows.Controls
{
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  ///   A class that performs conditional DataTemplate-based content rendering.
  /// </summary>
  public class ConditionalContentControl : ContentControl
  {
    /// <summary>
    /// Remembers which template produced the current content. Zero stands for "none", so that a
    /// null template followed by a real one still loads.
    /// </summary>
    private int curentlyUsedDataTemplateHashCode;

    /// <summary>
    /// Property callbacks can fire while XAML is being parsed, before the template exists; content
    /// is only built once this is set.
    /// </summary>
    private bool isTemplateApplied;

    /// <summary>
    ///   The true data template property definition
    /// </summary>
    public static readonly DependencyProperty TrueDataTemplateProperty =
        DependencyProperty.Register(
            "TrueDataTemplate",
            typeof(DataTemplate),
            typeof(ConditionalContentControl),
            new PropertyMetadata(null, OnTrueDataTemplateChanged));

    /// <summary>
    ///   The false data template property definition
    /// </summary>
    public static readonly DependencyProperty FalseDataTemplateProperty =
        DependencyProperty.Register(
            "FalseDataTemplate",
            typeof(DataTemplate),
            typeof(ConditionalContentControl),
            new PropertyMetadata(null, OnFalseDataTemplateChanged));

    /// <summary>
    /// The condition property definition
    /// </summary>
    public static readonly DependencyProperty ConditionProperty =
        DependencyProperty.Register(
            "Condition",
            typeof(bool),
            typeof(ConditionalContentControl),
            new PropertyMetadata(false, OnConditionChanged));

    /// <summary>
    /// Initializes a new instance of the <see cref="ConditionalContentControl" /> class.
    /// </summary>
    public ConditionalContentControl()
    {
      // if this control gets any focus, that's most likely because of the data template.
      this.Focusable = false;
      // Focus should go to the content produced by the template, not to this wrapper.
      this.IsTabStop = false;
    }

    /// <summary>
    /// Gets or sets a value indicating whether a False DataTemplate or a TrueDataTemplate
    /// is rendered.
    /// </summary>
    public bool Condition
    {
      get
      {
        return (bool)this.GetValue(ConditionProperty);
      }

      set
      {
        this.SetValue(ConditionProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the DataTemplate that contains the content to be displayed
    /// if Condition is set to false.
    /// </summary>
    public DataTemplate FalseDataTemplate
    {
      get
      {
        return (DataTemplate)this.GetValue(FalseDataTemplateProperty);
      }

      set
      {
        this.SetValue(FalseDataTemplateProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the DataTemplate that contains the content to be displayed
    /// if Condition is set to true.
    /// </summary>
    public DataTemplate TrueDataTemplate
    {
      get
      {
        return (DataTemplate)this.GetValue(TrueDataTemplateProperty);
      }

      set
      {
        this.SetValue(TrueDataTemplateProperty, value);
      }
    }

    /// <summary>
    /// When overridden in a derived class, is invoked whenever application
    /// code or internal processes (such as a rebuilding layout pass) call
    /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In
    /// simplest terms, this means the method is called just before a UI
    /// element displays in an application. For more information, see Remarks.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      this.isTemplateApplied = true;
      // Changes made before the template was applied were ignored, so the content is built now.
      this.UpdateContent();
    }

    private static void OnConditionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((ConditionalContentControl)d).UpdateContent();
    }

    private static void OnFalseDataTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((ConditionalContentControl)d).UpdateContent();
    }

    private static void OnTrueDataTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((ConditionalContentControl)d).UpdateContent();
    }

    private void UpdateContent()
    {
      if (this.isTemplateApplied)
      {
        // Templates are built by hand with LoadContent rather than through ContentTemplate, so
        // Content is the generated visual tree and not a data item.
        var currentTemplate = this.Condition ? this.TrueDataTemplate : this.FalseDataTemplate;
        if (currentTemplate != null)
        {
          var hashCode = currentTemplate.GetHashCode();
          // Reloading only when the template changes keeps the existing visuals and their state
          // when Condition flips between two slots holding the same template.
          if (this.curentlyUsedDataTemplateHashCode != hashCode)
          {
            this.Content = currentTemplate.LoadContent();
            this.curentlyUsedDataTemplateHashCode = hashCode;
          }
        }
        else
        {
          // With no template for the current condition, nothing is shown.
          this.Content = null;
          this.curentlyUsedDataTemplateHashCode = 0;
        }
      }
    }
  }
}
