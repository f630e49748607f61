/*
 * A WPF control that exposes a palette, a selected color, a selected palette color and an
 * orientation as dependency properties, and keeps a selector element in step with them. Changes to
 * either selected-color property and size changes go to UpdateSelectorPresenterPosition, while
 * palette collection and property notifications go to CreateComponentPresenter. The selector's
 * emphasis visibility is wired only in the Loaded handler, by binding it to the output of a
 * ColorConvert object built there.
 */
namespace Alrinor.Sprout.Windows.Controls.Media
{
  using System;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Windows.Controls.Media.Utilities;

  /// <summary>
  /// ColorComponent
  /// </summary>
  public partial class ColorComponent
  {
    #region Dependency Properties

    /// <summary>
    /// Registers a dependency property as backing store for the Palette property.
    /// </summary>
    public static readonly DependencyProperty PaletteProperty = DependencyProperty.Register(
      "Palette", typeof(Palette), typeof(ColorComponent), new PropertyMetadata(null, OnPaletteChanged));

    /// <summary>
    /// Registers a dependency property as backing store for the SelectedColor property.
    /// </summary>
    public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
      "SelectedColor", typeof(Color), typeof(ColorComponent), new PropertyMetadata(OnSelectedColorChanged));

    /// <summary>
    /// Registers a dependency property as backing store for the SelectedPaletteColor property.
    /// </summary>
    public static readonly DependencyProperty SelectedPaletteColorProperty = DependencyProperty.Register(
      "SelectedPaletteColor", typeof(PaletteColor), typeof(ColorComponent), new PropertyMetadata(OnSelectedColorChanged));

    /// <summary>
    /// Registers a dependency property as backing store for the Orientation property.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
      "Orientation", typeof(Orientation), typeof(ColorComponent), new PropertyMetadata(OnOrientationChanged));

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the Palette value.
    /// </summary>
    public Palette Palette
    {
      // The registered default is null, so this returns null until a palette is assigned.
      get { return (Palette)GetValue(PaletteProperty); }
      set { SetValue(PaletteProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SelectedColor value.
    /// </summary>
    public Color SelectedColor
    {
      get { return (Color)GetValue(SelectedColorProperty); }
      set { SetValue(SelectedColorProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SelectedPaletteColor value.
    /// </summary>
    public PaletteColor SelectedPaletteColor
    {
      // Shares OnSelectedColorChanged with SelectedColor, so changing either selected-color
      // property repositions the selector the same way.
      get { return (PaletteColor)GetValue(SelectedPaletteColorProperty); }
      set { SetValue(SelectedPaletteColorProperty, value); }
    }

    /// <summary>
    /// Gets or sets the Orientation value.
    /// </summary>
    public Orientation Orientation
    {
      get { return (Orientation)GetValue(OrientationProperty); }
      set { SetValue(OrientationProperty, value); }
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// Target of the emphasis-visibility binding in OnLoaded, which dereferences it directly.
    /// </summary>
    private Selector selector;

    #endregion

    #region Constroctor

    /// <summary>
    /// Initializes a new instance of the <see cref="ColorComponent"/> class.
    /// </summary>
    public ColorComponent()
    {
      this.InitializeComponent();
      // Binding is deferred to Loaded, so emphasis visibility is not wired while the control is
      // only constructed.
      this.Loaded += this.OnLoaded;
      // The selector position is recomputed on every resize as well as on selection changes.
      this.SizeChanged += this.OnSizeChanged;
    }

    #endregion

    #region Event Handlers

    private static void OnPaletteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {

    }

    private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // The cast relies on this callback being registered only for ColorComponent's own
      // properties.
      var sender = (ColorComponent)d;

      // Called for changes to both SelectedColor and SelectedPaletteColor, since both
      // registrations point here.
      sender.UpdateSelectorPresenterPosition();
    }

    private static void OnOrientationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // Describes a conversion from Palette to Visibility whose first parameter is read from a
      // path and whose other five are fixed values, all passed in order to
      // VerticalVisibilityConverter.
      var convert = new ColorConvert
                      {
                        From = "Palette",
                        To = "Visibility",
                        PathConverterParameters = new[]
                                {
                                    new Parameter
                                        {
                                            // Path instead of Value marks this parameter as read
                                            // from Orientation rather than given as a literal.
                                            Path = "Orientation"
                                        },
                                    new Parameter
                                        {
                                            Value = "Emphasis"
                                        },
                                    new Parameter
                                        {
                                            Value = "Vertical"
                                        },
                                    new Parameter
                                        {
                                            Value = "Redoniy"
                                        },
                                    new Parameter
                                        {
                                            Value = "Visible"
                                        },
                                    new Parameter
                                        {
                                            Value = "Collapsed"
                                        }
                                },
                        Converter = new VerticalVisibilityConverter()
                      };

      // The source is the ColorConvert object, not this control, so the selector follows that
      // object's OutputValue; OneWay keeps the selector from writing back into it.
      var binding = new Binding
                      {
                        Source = convert,
                        Path = new PropertyPath("OutputValue"),
                        Mode = BindingMode.OneWay
                      };

      // Loaded can be raised again when the control re-enters the visual tree; SetBinding then
      // replaces the earlier binding with a freshly built converter.
      this.selector.SetBinding(Selector.EmphasisVisibilityProperty, binding);
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Keeps the selector aligned with the new layout size.
      this.UpdateSelectorPresenterPosition();
    }

    private void Palette_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Any add, remove or reset in the palette collection rebuilds the component presenter.
      this.CreateComponentPresenter();
    }

    private void Palette_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A property change on the palette also rebuilds the presenter, whichever property changed,
      // since the event args are not inspected.
      this.CreateComponentPresenter();
    }

    #endregion
  }
}
