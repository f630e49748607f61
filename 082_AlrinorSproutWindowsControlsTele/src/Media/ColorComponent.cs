/*
 * Shows a brightness strip for the selected palette color, with a 16-pixel selector that can be
 * dragged along it. Draw fills the template's rectangle with a two-stop gradient built from that
 * color's AHSB. DrawSelector places the selector along the same axis from the brightness value B.
 * Refresh runs both and is called on load, on resize, on template application, on orientation or
 * selected-color changes, and when any palette color raises PropertyChanged. Dragging the selector
 * computes a new B from the pointer and writes it back to SelectedPaletteColor.AHSB; nothing is
 * drawn until the three template parts have been found.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Media {
 using System.Collections.Specialized;
 using System.ComponentModel;
 using System.Windows;
 using System.Windows.Controls;
 using System.Windows.Input;
 using System.Windows.Media;
 using System.Windows.Shapes;
 using Alrinor.Sprout.Math;
 using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
 using Alrinor.Sprout.Windows.Controls.Media.Utilities;
 using Alrinor.Sprout.Media;

 public class ColorComponent : Control {
 public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ColorComponent), new PropertyMetadata(OnOrientationChanged));
 public static readonly DependencyProperty PaletteProperty = DependencyProperty.Register("Palette", typeof(Palette), typeof(ColorComponent), new PropertyMetadata(null, OnPaletteChanged));
 /// <summary>
 /// SelectedColor and SelectedPaletteColor share one callback, so a change to either one triggers a
 /// full Refresh.
 /// </summary>
 public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Alrinor.Sprout.Media.Color), typeof(ColorComponent), new PropertyMetadata(OnSelectedColorChanged));
 public static readonly DependencyProperty SelectedPaletteColorProperty = DependencyProperty.Register("SelectedPaletteColor", typeof(PaletteColor), typeof(ColorComponent), new PropertyMetadata(OnSelectedColorChanged));
 private Border componentContainer;
 private Rectangle componentPresenter;
 private Selector selector;
 private Canvas selectorPresenter;

 /// <summary>
 /// Initializes static members of the <see cref="ColorComponent"/> class.
 /// </summary>
 static ColorComponent() {
 DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorComponent), new FrameworkPropertyMetadata(typeof(ColorComponent)));
 }

 /// <summary>
 /// Initializes a new instance of the <see cref="ColorComponent"/> class.
 /// </summary>
 public ColorComponent() {
 // Refresh returns early until OnApplyTemplate has found the template parts, so these handlers do
 // nothing before that.
 Loaded += (s, e) => Refresh();
 SizeChanged += (s, e) => Refresh();
 }

 /// <summary>
 /// Gets or sets the orientation.
 /// </summary>
 /// <value>
 /// The orientation.
 /// </value>
 public Orientation Orientation {
 get { return (Orientation) GetValue(OrientationProperty); }
 set { SetValue(OrientationProperty, value); }
 }

 public Palette Palette {
 get { return (Palette) GetValue(PaletteProperty); }
 set { SetValue(PaletteProperty, value); }
 }

 public Alrinor.Sprout.Media.Color SelectedColor {
 get { return (Alrinor.Sprout.Media.Color) GetValue(SelectedColorProperty); }
 set { SetValue(SelectedColorProperty, value); }
 }

 public PaletteColor SelectedPaletteColor {
 get { return (PaletteColor) GetValue(SelectedPaletteColorProperty); }
 set { SetValue(SelectedPaletteColorProperty, value); }
 }

 public override void OnApplyTemplate() {
 base.OnApplyTemplate();
 
 // A missing part makes GetTemplateChild return null, and the cast of null yields null, which
 // keeps Refresh from drawing. A part of the wrong type makes the cast throw.
 componentPresenter = (Rectangle) GetTemplateChild("PART_componentPresenter");
 selectorPresenter = (Canvas) GetTemplateChild("PART_selectorPresenter");
 componentContainer = (Border) GetTemplateChild("PART_componentContainer");

 Refresh();
 }

 /// <summary>
 /// Called when [orientation changed].
 /// </summary>
 /// <param name="source">The source.</param>
 /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
 private static void OnOrientationChanged(DependencyObject source, DependencyPropertyChangedEventArgs e) {
 if (e.OldValue == e.NewValue) {
 return;
 }

 var original = source as ColorComponent;
 if (original == null) {
 return;
 }

 original.Refresh();
 }

 private static void OnPaletteChanged(DependencyObject source, DependencyPropertyChangedEventArgs e) {
 if (e.OldValue == e.NewValue) {
 return;
 }

 var colorComponent = source as ColorComponent;
 if (colorComponent == null) {
 return;
 }

 // Handlers are removed from the old palette before the new one is hooked, so a replaced palette
 // no longer redraws this control.
 var oldPalette = e.OldValue as Palette;
 if (oldPalette != null) {
 colorComponent.UnsubscribeFromPalette(oldPalette);
 }
 if (colorComponent.Palette != null) {
 colorComponent.SubscribeToPalette();
 }

 // A palette change redraws only the selector; the gradient is redrawn by Refresh paths.
 colorComponent.DrawSelector();
 }

 private static void OnSelectedColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs e) {
 if (e.OldValue == e.NewValue) {
 return;
 }

 var colorComponent = source as ColorComponent;
 if (colorComponent == null) {
 return;
 }

 colorComponent.Refresh();
 }

 /// <summary>
 /// Colors the collection changed.
 /// </summary>
 /// <param name="sender">The sender.</param>
 /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
 private void ColorCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
 // Handlers are detached from removed colors and attached to added ones. This keeps the per-color
 // subscriptions in step with the collection.
 if (e.OldItems != null) {
 foreach (PaletteColor paletteColor in e.OldItems) {
 paletteColor.PropertyChanged -= ColorPropertyChanged;
 }
 }

 if (e.NewItems != null) {
 foreach (PaletteColor paletteColor in e.NewItems) {
 paletteColor.PropertyChanged += ColorPropertyChanged;
 }
 }

 this.DrawSelector();
 }

 /// <summary>
 /// Colors the property changed.
 /// </summary>
 /// <param name="sender">The sender.</param>
 /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
 private void ColorPropertyChanged(object sender, PropertyChangedEventArgs e) {
 this.Refresh();
 }

 /// <summary>
 /// Draws this instance.
 /// </summary>
 private void Draw() {
 // Sizes are truncated to whole pixels. A width of 0 means layout has not happened yet, so nothing
 // is sized or filled.
 var width = (int) componentContainer.ActualWidth;
 var height = (int) componentContainer.ActualHeight;
 if (width == 0.0) {
 return;
 }

 componentPresenter.Height = height;
 componentPresenter.Width = width;

 // The presenter is sized even without a selected color, but it is only filled when one exists.
 if (this.SelectedPaletteColor == null) {
 return;
 }

 var currentAhsb = this.SelectedPaletteColor.AHSB;
 // Both ends start from the selected color's AHSB and differ only in the third argument passed to
 // Modify: 0.0 for minColor and 1.0 for maxColor.
 var minColor = ColorUtilities.ToColor(currentAhsb.Modify(null, null, 0.0).ToDoubleColor().ToColor());
 var maxColor = ColorUtilities.ToColor(currentAhsb.Modify(null, null, 1.0).ToDoubleColor().ToColor());
 var mainBrush = (LinearGradientBrush) null;
 switch (this.Orientation) {
 case Orientation.Horizontal: {
 mainBrush = new LinearGradientBrush {
 StartPoint = new System.Windows.Point(0.0, 0.5),
 EndPoint = new System.Windows.Point(1.0, 0.5)
 };
 // maxColor sits at the start (left or top) and minColor at the end. This matches DrawSelector,
 // where B 1 puts the selector at the start.
 mainBrush.GradientStops.Add(new GradientStop(maxColor, 0.0));
 mainBrush.GradientStops.Add(new GradientStop(minColor, 1.0));
 break;
 }
 case Orientation.Vertical: {
 mainBrush = new LinearGradientBrush {
 StartPoint = new System.Windows.Point(0.5, 0.0),
 EndPoint = new System.Windows.Point(0.5, 1.0)
 };
 mainBrush.GradientStops.Add(new GradientStop(maxColor, 0.0));
 mainBrush.GradientStops.Add(new GradientStop(minColor, 1.0));
 break;
 }
 }

 // Apply gradient to the color square.
 if (mainBrush != null) {
 componentPresenter.Fill = mainBrush;
 }
 }

 /// <summary>
 /// Draws the selector.
 /// </summary>
 private void DrawSelector() {
 // If the container is not loaded, it means that we have not applied the template so far. 
 if (componentContainer == null) {
 return;
 }

 var height = this.componentContainer.ActualHeight;
 var width = this.componentContainer.ActualWidth;

 // Creation of the selector
 if (this.SelectedPaletteColor == null) {
 return;
 }

 // The selector is created once and reused, so its mouse handlers are attached only once.
 if (selector == null) {
 selector = new Selector {
 Opacity = 1.0,
 IsHitTestVisible = true,
 Width = 16.0,
 Height = 16.0,
 CurrentColor = this.SelectedPaletteColor.Color,
 Cursor = Cursors.Hand
 };
 selectorPresenter.Children.Add(selector);
 this.SetMouseEvents(selector);
 }

 var ahsb = this.SelectedPaletteColor.AHSB;
 switch (this.Orientation) {
 case Orientation.Horizontal: {
 // The constant 8.0 is half the selector's 16-pixel size, which centres it on the brightness
 // point. Example: width 200 and B 0.75 give 200 - 150 - 8 = 42, so the centre sits at X 50.
 var xPosition = width - ahsb.B * width - 8.0;
 selector.SetValue(Canvas.LeftProperty, xPosition);
 break;
 }
 case Orientation.Vertical: {
 // Vertical orientation applies the same formula to Top. Example: height 100 and B 1 give -8,
 // centring the selector on the top edge.
 var yPosition = height - ahsb.B * height - 8.0;
 selector.SetValue(Canvas.TopProperty, yPosition);
 break;
 }
 }

 this.selector.CurrentColor = this.SelectedPaletteColor.Color;

 // The tooltip shows the selected color's Brightness and is refreshed on each redraw.
 selector.SetValue(ToolTipService.ToolTipProperty, this.SelectedPaletteColor.Brightness);
 }

 private void OnPalettePropertyChanged(object sender, PropertyChangedEventArgs e) {
 this.DrawSelector();
 }

 /// <summary>
 /// Refreshes this instance.
 /// </summary>
 private void Refresh() {
 // If the component container is not loaded, it means that we have not applied the template so far. 
 if (componentContainer == null || componentPresenter == null || selectorPresenter == null) {
 return;
 }

 this.Draw();
 this.DrawSelector();
 }

 /// <summary>
 /// Sets the mouse events.
 /// </summary>
 /// <param name="e">The e.</param>
 private void SetMouseEvents(IInputElement e) {
 // The drag flag is shared by the three closures for this one element. Capturing the mouse keeps
 // move events arriving after the pointer leaves the selector.
 var drag = false;
 e.MouseLeftButtonDown += (s, args) => {
 drag = true;
 e.CaptureMouse();
 };

 e.MouseLeftButtonUp += (s, args) => {
 drag = false;
 e.ReleaseMouseCapture();
 };

 e.MouseMove += (s, args) => {
 if (!drag) {
 return;
 }

 var element = s as FrameworkElement;
 if (element == null) {
 return;
 }

 // The position is taken relative to selectorPresenter, the same canvas whose Left and Top place
 // the selector.
 var currentCoordinates = args.GetPosition(selectorPresenter);

 // The drag handler reads SelectedPaletteColor without a null check. It relies on the selector
 // existing only when DrawSelector found a selected color.
 var ahsb = this.SelectedPaletteColor.AHSB;
 switch (this.Orientation) {
 case Orientation.Horizontal: {
 // Half the selector's Height is used as the centring offset. The selector is square, so this
 // equals the 8.0 used in DrawSelector.
 var selectorHeight = element.Height;
 var width = this.componentPresenter.Width;
 // The value is clamped to the range 0 to 1, so dragging past either end stops at that end. Example: X
 // 50 on a width of 200 gives B 0.75.
 ahsb.B = System.Math.Max(0.0, System.Math.Min(1.0, 1.0 - currentCoordinates.X / width));
 var xPosition = width - ahsb.B * width - selectorHeight / 2.0;
 element.SetValue(Canvas.LeftProperty, xPosition);
 break;
 }
 case Orientation.Vertical: {
 var height = this.componentPresenter.Height;
 var selectorWidth = element.Width;
 // The vertical case mirrors the horizontal one on Y. Example: Y 25 on a height of 100 gives B
 // 0.75 and Top 100 - 75 - 8 = 17.
 ahsb.B = System.Math.Max(0.0, System.Math.Min(1.0, 1.0 - currentCoordinates.Y / height));
 var yPosition = height - ahsb.B * height - selectorWidth / 2.0;
 element.SetValue(Canvas.TopProperty, yPosition);
 break;
 }
 }
 // Assigning back stores the new brightness on the selected color. The selector was already moved
 // above, so it follows the pointer directly.
 this.SelectedPaletteColor.AHSB = ahsb;

 // The tooltip is updated during the drag so it follows the new brightness.
 element.SetValue(ToolTipService.ToolTipProperty, this.SelectedPaletteColor.Brightness);
 };
 }

 private void SubscribeToPalette() {
 this.Palette.PropertyChanged += this.OnPalettePropertyChanged;
 this.Palette.Colors.CollectionChanged += ColorCollectionChanged;

 // Colors already in the collection are hooked here, since CollectionChanged reports only later
 // additions.
 foreach (var paletteColor in Palette.Colors) {
 paletteColor.PropertyChanged += ColorPropertyChanged;
 }
 }

 private void UnsubscribeFromPalette(Palette palette) {
 palette.PropertyChanged -= this.OnPalettePropertyChanged;
 palette.Colors.CollectionChanged -= ColorCollectionChanged;

 // This method takes the old palette as an argument because, by the time OnPaletteChanged runs,
 // the Palette property already returns the new value.
 foreach (var paletteColor in palette.Colors) {
 paletteColor.PropertyChanged -= ColorPropertyChanged;
 }
 }
 }
}
