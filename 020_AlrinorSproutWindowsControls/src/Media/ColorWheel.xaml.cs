/*
 * A WPF color wheel control whose dependency properties (palette, paint method, selected color,
 * selector size and border brush) route changes into SetColor, InitSelector or
 * UpdateSelectorColorChange. Pointer positions from the mouse handlers and the drag closures in
 * ManageMouseEvents are taken relative to colorWheelContainer and passed to UpdateSelector(Point),
 * which turns them into an angle around the wheel centre and a selector point. SetColor stores the
 * color, then redraws the hint line and the selector. Resizing copies the new size into the child
 * elements and Diameter, then calls Refresh, which runs UpdateWheel.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;

namespace Alrinor.Sprout.Windows.Controls.Media
{
    using System.Windows.Shapes;
    using Color = Alrinor.Sprout.Media.Color;
    using Math = System.Math;

    /// <summary>
    /// Represents a color control that allows the user to interactively select a color.
    /// </summary>
    public partial class ColorWheel
    {
        #region XAML-Exposed

        /// <summary>
        /// Gets or sets the palette used to generate the visualization.
        /// </summary>
        /// <value>The palette to use for the wheel visualization.</value>
        public Palette Palette
        {
            get { return (Palette)this.GetValue(PaletteProperty); }
            set { this.SetValue(PaletteProperty, value); }
        }


        /// <summary>
        /// Gets or sets the method used to paint the color wheel: either with Saturation and Brightness, or Hue and Saturation.
        /// </summary>
        /// <seealso cref="WheelPaintMethod"/>
        /// <value>The wheel paint method.</value>
        public WheelPaintMethod PaintMethod
        {
            get { return (WheelPaintMethod)GetValue(PaintMethodProperty); }
            set { SetValue(PaintMethodProperty, value); }
        }


        /// <summary>
        /// Gets or sets the selected color. The value is set automatically when the user selects a color.
        /// </summary>
        /// <value>The currently selected color.</value>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        /// <summary>
        /// Selected PaletteColor same with SelectedColor
        /// </summary>
        public PaletteColor SelectedPaletteColor
        {
            get { return (PaletteColor)this.GetValue(SelectedPaletteColorProperty); }
            set { this.SetValue(SelectedPaletteColorProperty, value); }
        }

        /// <summary>
        /// Diameter
        /// </summary>
        public double Diameter
        {
            get { return (double)GetValue(DiameterProperty); }
            // Only SizeChangedHandler writes this. Half of it is used as both coordinates of the
            // wheel centre in the selector math.
            private set { SetValue(DiameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets Selector Diameter .
        /// </summary>
        /// <value>The Selector Diameter.</value>
        public double SelectorDiameter
        {
            get { return (double)GetValue(SelectorDiameterProperty); }
            set { SetValue(SelectorDiameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets Selected Selector Diameter .
        /// </summary>
        /// <value>The Selected Selector Diameter.</value>
        public double SelectedSelectorDiameter
        {
            get { return (double)GetValue(SelectedSelectorDiameterProperty); }
            set { SetValue(SelectedSelectorDiameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets Selector BorderBrush.
        /// </summary>
        /// <value>The Selector BorderBrush.</value>
        public Brush SelectorBorderBrush
        {
            get { return (Brush) GetValue(SelectorBorderBrushProperty); }
            set { SetValue(SelectorBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets the wheel.
        /// </summary>
        /// <value>The wheel.</value>
        public Alrinor.Sprout.Media.ColorWheel Wheel
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region Private data

        private Ellipse[] selectors;
        private Line[] hintLines;

        /// <summary>
        /// Kept true except while SetColor assigns SelectedColor. During that window
        /// OnSelectedPaletteColorChanged does nothing.
        /// </summary>
        private bool isChangeSelectedPaletteColor = true;
        /// <summary>
        /// Written on each width or height change. Only the width branch reads it, to shrink the
        /// presenter.
        /// </summary>
        private double originalDiameter;

        /// <summary>
        /// Updates the wheel.
        /// </summary>
        internal void Refresh() { this.UpdateWheel(); }

        #endregion

        #region DependencyProperties

        public static readonly DependencyProperty PaletteProperty = DependencyProperty.Register(
            "Palette",
            typeof(Alrinor.Sprout.Windows.Controls.Media.Utilities.Palette),
            typeof(ColorWheel),
            new PropertyMetadata(null, OnPaletteChanged));

        /// <summary>
        /// A new control starts in Saturation mode, so UpdateSelector builds AHSBManaged with the
        /// color first and the angle second.
        /// </summary>
        public static readonly DependencyProperty PaintMethodProperty = DependencyProperty.Register(
            "PaintMethod",
            typeof(WheelPaintMethod),
            typeof(ColorWheel),
            new PropertyMetadata(WheelPaintMethod.Saturation, OnPaintMethodChanged));

        /// <summary>
        /// Any new value goes through SetColor, so hint line and selector follow SelectedColor
        /// whether it is set from code, by binding or from the mouse path.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor",
            typeof(Color),
            typeof(ColorWheel),
            new PropertyMetadata(OnSelectedColorChanged));

        /// <summary>
        /// Registered without a change callback, so writing this property does not move the
        /// selector by itself.
        /// </summary>
        public static readonly DependencyProperty SelectedPaletteColorProperty = DependencyProperty.Register(
        "SelectedPaletteColor",
        typeof(PaletteColor),
        typeof(ColorWheel));

        public static readonly DependencyProperty DiameterProperty =
            DependencyProperty.Register("Diameter", typeof(double), typeof(ColorWheel));

        /// <summary>
        /// SelectorDiameter, SelectedSelectorDiameter and SelectorBorderBrush share
        /// OnSelectorChanged. A change to any one of them rebuilds the selectors through
        /// InitSelector.
        /// </summary>
        public static readonly DependencyProperty SelectorDiameterProperty =
            DependencyProperty.Register("SelectorDiameter", 
            typeof(double), 
            typeof(ColorWheel),
            new PropertyMetadata( OnSelectorChanged ));

        public static readonly DependencyProperty SelectedSelectorDiameterProperty =
            DependencyProperty.Register(
            "SelectedSelectorDiameter",
            typeof(double),
            typeof(ColorWheel),
            new PropertyMetadata(OnSelectorChanged));

        public static readonly DependencyProperty SelectorBorderBrushProperty =
            DependencyProperty.Register(
            "SelectorBorderBrush",
            typeof(Brush),
            typeof(ColorWheel),
            new PropertyMetadata(OnSelectorChanged));

        #region PropertyChanged handlers

        /// <summary>
        /// Палитра изменилась.
        /// </summary>
        private static void OnPaletteChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Метод, который нужно использовать для отрисовки значка выбранного цвета.
        /// </summary>
        private static void OnPaintMethodChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (ColorWheel)sender;
            // Changing between Hue and Saturation painting only refreshes the selector's color.
            // The selector position is recomputed on the next SetColor or pointer update.
            ctrl.UpdateSelectorColorChange();
        }

        /// <summary>
        /// Новый цвет выбран.
        /// </summary>
        private static void OnSelectedColorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = ((ColorWheel)sender);
            // e.NewValue is already stored at this point, so SetColor writes back the same value
            // before redrawing.
            ctrl.SetColor((Color)e.NewValue);
        }

        /// <summary>
        /// Параметры отображения Selector изменились.
        /// </summary>
        private static void OnSelectorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = ((ColorWheel)sender);
            ctrl.InitSelector();
        }

        /// <summary>
        /// Смена выбранного цвета.
        /// </summary>
        private void OnSelectedPaletteColorChanged(object sender, PropertyChangedEventArgs e)
        {
            // A notification raised while SetColor is writing SelectedColor finds the flag false
            // and is ignored, so it cannot re-enter SetColor from this path.
            if (this.isChangeSelectedPaletteColor)
            {
                var ctrl = this;
                ctrl.SetColor(ctrl.SelectedPaletteColor.Color);
            }
        }

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorWheel"/> class.
        /// </summary>
        public ColorWheel()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Внутренние методы
        /// <summary>
        /// Установить цвет
        /// </summary>
        private void SetColor(Color color)
        {
            // Костыль
            this.isChangeSelectedPaletteColor = false;
            // The flag is lowered only around this assignment, so a palette color change raised by
            // it is not fed back into SetColor.
            this.SelectedColor = color;
            this.isChangeSelectedPaletteColor = true;

            // The hint line is drawn before the selector. UpdateSelector() draws the hint line
            // again from SelectedColor once the selector is placed.
            this.UpdateHintLine(color);
            this.UpdateSelector();
        } 

        /// <summary>
        /// Обновление селектора для заданных координат точки
        /// </summary>
        /// <param name="mousePosition">Координаты точки</param>
        private void UpdateSelector(Point mousePosition)
        {
            // GetPoint's result supplies only the Hue or Saturation and the Value used for the
            // selector point. The variable is overwritten below with a value built from the
            // pointer angle.
            AHSB selectPosition = this.GetPoint(mousePosition);
            var fullRadius = this.Wheel.FinalColorCircleDiameter / 2;
            // Value is mapped to an offset from the centre: 0.5 gives 0, 1 gives +radius and 0
            // gives -radius. For example, with a 200-unit circle, Value 0.75 gives 100 * 0.5 = 50.
            var valueRadius = this.Wheel.FinalColorCircleDiameter / 2 * ((selectPosition.Value - 0.5) * 2);

            var wheelPoint = new Point(this.Diameter / 2, this.Diameter / 2);
            var fPoint = mousePosition;

            // In Hue mode the x offset comes from Hue, otherwise from Saturation. A component of 1
            // gives 0 and 0 gives -fullRadius, so the x offset lies left of the centre for
            // components below 1.
            var sPoint = this.PaintMethod == WheelPaintMethod.Hue
                             ? new Point(selectPosition.Hue * fullRadius - fullRadius, valueRadius)
                             : new Point(selectPosition.Saturation * fullRadius - fullRadius, valueRadius);

            Vector vector;
            double descare;
            var radToGrad = 180 / Math.PI;

            // The angle of the pointer around the wheel centre, in degrees. Acos gives 0..180, and
            // negating when Y is negative extends the range to -180..180. For example, (10,0)
            // gives 0, (0,10) gives 90 and (0,-10) gives -90. At the exact centre the length is
            // zero and the angle is NaN.
            vector = fPoint - wheelPoint;
            descare = Math.Acos(vector.X / vector.Length) * radToGrad;

            if (vector.Y < 0)
                descare = -descare;
            var angleShift = GetAngleShift();
            // The angle minus GetAngleShift() becomes the second argument in Saturation mode and
            // the first otherwise. The current SelectedColor fills the other slot.
            selectPosition = this.PaintMethod == WheelPaintMethod.Saturation
                                 ? new AHSBManaged(this.SelectedColor, descare - angleShift)
                                 : new AHSBManaged(descare - angleShift, this.SelectedColor);

            // The point handed on is sPoint moved to the wheel centre, not the raw pointer
            // position. The pointer only decides the angle.
            this.UpdateSelectedPoint(new Point(sPoint.X + wheelPoint.X, sPoint.Y + wheelPoint.Y), selectPosition);
        }

        /// <summary>
        /// Обновление селектора для текущего цвета
        /// </summary>
        private void UpdateSelector()
        {
            // Новая позиция селектора
            var selectPosition = this.GetAHSB(this.SelectedColor);
            // The selector is placed in polar form: Hue scales the radius and Saturation * 2π is
            // the angle. For example, with radius 100, Diameter 200, Hue 0.5 and Saturation 0.25,
            // cos is 0 and sin is 1, giving (100, 150).
            var radius = this.Wheel.FinalColorCircleDiameter / 2;
            var valueRadius = this.Wheel.FinalColorCircleDiameter / 2 * ((selectPosition.Value - 0.5) * 2);
            var newPoint = new Point(
                selectPosition.Hue * radius * Math.Cos(selectPosition.Saturation * Math.PI * 2) + this.Diameter / 2,
                selectPosition.Hue * radius * Math.Sin(selectPosition.Saturation * Math.PI * 2) + this.Diameter / 2);
            var centrPoint = new Point(this.Diameter / 2, this.Diameter / 2);
            // The polar point's angle is snapped with Value and Saturation through
            // Tools.FixToGrid. The result replaces selectPosition, so later lines use the snapped
            // Hue.
            selectPosition = Tools.FixToGrid(
                selectPosition.Value,
                selectPosition.Saturation,
                FindAngleByPoint(newPoint));
            var wheelPoint = new Point(this.Diameter / 2, this.Diameter / 2);
            var selPoint1 = new Point(newPoint.X - wheelPoint.X, newPoint.Y - wheelPoint.Y);
            // leng is the distance from the centre to newPoint, which is the original |Hue| *
            // radius. selPoint's x is therefore snapped Hue * radius minus that distance, and its
            // y is valueRadius.
            var leng = Math.Sqrt((selPoint1.X * selPoint1.X) + (selPoint1.Y * selPoint1.Y));
            var selPoint = new Point((selectPosition.Hue * radius) - leng, valueRadius);

          // selPoint is measured from the centre with the same Acos-and-sign rule as
          // UpdateSelector(Point), giving -180..180 degrees.
          Vector vector = selPoint - centrPoint;
          var descare = Math.Acos(vector.X / vector.Length) * (180 / Math.PI);

          if (vector.Y < 0)
              descare = -descare;

            var angleShift = GetAngleShift();
            selectPosition = this.PaintMethod == WheelPaintMethod.Saturation
                                 ? new AHSBManaged(this.SelectedColor, descare - angleShift)
                                 : new AHSBManaged(descare - angleShift, this.SelectedColor);
            // The drawn position stays the polar newPoint. The angle-based selectPosition only
            // accompanies it.
            this.UpdateSelectedPoint(newPoint, selectPosition);

            this.UpdateHintLine(this.SelectedColor);
        }
        #endregion

        #region Palette subscription

        /// <summary>
        /// Подписка на события палитры
        /// </summary>
        internal void SubscribeToPalette()
        {
        }

        /// <summary>
        /// Отписка от событий палитры
        /// </summary>
        internal void UnsubscribeFromPalette()
        {
        }

        #endregion

        #region Обработчики событий мыши

        /// <summary>
        /// Обработчик события изменения размера элемента
        /// </summary>
        private void SizeChangedHandler( object sender, SizeChangedEventArgs e )
        {
            if ( e.WidthChanged )
            {
                // The presenter takes the new width minus a fifth of it, so a 250-wide control
                // gives a 200-wide presenter. The container and boundary take the full width.
                this.originalDiameter = e.NewSize.Width;
                this.wheelRoot.Width = e.NewSize.Width;
                this.colorWheelPresenter.Width = this.wheelRoot.Width - originalDiameter / 5;

                this.boundary.Width = e.NewSize.Width;

                this.Diameter = e.NewSize.Width;
                
                this.colorWheelContainer.Width = e.NewSize.Width;
            }
            if ( e.HeightChanged )
            {
                // When width and height both change, this branch runs second, so originalDiameter
                // and Diameter end up holding the height. The presenter height is not reduced.
                this.originalDiameter = e.NewSize.Height;
                this.wheelRoot.Height = e.NewSize.Height;
                this.colorWheelPresenter.Height = this.wheelRoot.Height;

                this.boundary.Height = e.NewSize.Height;

                this.Diameter = e.NewSize.Height;
            
                this.colorWheelContainer.Height = e.NewSize.Height;
            }

            // Runs after every size change, even when neither flag is set, so the wheel is redrawn
            // for the new Diameter.
            this.Refresh();
        }

        /// <summary>
        /// Обработчик события нажатия левой кнопки на колесо.
        /// </summary>
        private void OnMouseUp( object sender, MouseButtonEventArgs e )
        {
            // Positions are taken relative to colorWheelContainer, matching the centre computed
            // from Diameter.
            this.UpdateSelector( e.GetPosition( this.colorWheelContainer ) );
        }

        /// <summary>
        /// Обработчик событий перемещения мыши
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Updates on every move with no button check, unlike the drag closure in
            // ManageMouseEvents, which requires the left button.
            this.UpdateSelector(e.GetPosition(this.colorWheelContainer));
        }

        /// <summary>
        /// Обработчик события захвата цвета из образца.
        /// </summary>
        private void SelectedColorChanged( object sender, MouseEventArgs e )
        {
             this.UpdateSelector( e.GetPosition( this.colorWheelContainer ) );
        }
        #endregion

        #region Обработка перетаскивания

        private void ManageMouseEvents( FrameworkElement e )
        {
            // drag and prev are captured by the four delegates below, so each call keeps its own
            // state. Attaching twice to the same element adds two independent sets of handlers.
            var drag = false;

            // prev is never reassigned, so the distance tests compare against the container's
            // top-left corner. A press exactly there does not start a drag.
            var prev = new Point( 0, 0);
            
            MouseEventHandler mouseMove = delegate(object s, MouseEventArgs ev)
            {
                if (drag)
                {
                    var nowPoint = ev.GetPosition(this.colorWheelContainer);
                    // Moves update the selector only while a drag is active and the left button is
                    // still down.
                    if (GetDistance(nowPoint, prev) > 0  && (ev.LeftButton == MouseButtonState.Pressed))
                        this.UpdateSelector(nowPoint);
                }

            };

            MouseEventHandler mouseLeave = delegate
            {
            };

            MouseButtonEventHandler mouseLeftButtonUp = delegate(object s, MouseButtonEventArgs ev)
            {
                if (drag)
                {
                    var nowPoint = ev.GetPosition(this.colorWheelContainer);
                    // Releasing applies the final point if a drag was active. drag is cleared in
                    // every case.
                    if (GetDistance(nowPoint, prev) > 0 )
                        this.UpdateSelector(nowPoint);
                }

                drag = false;
            };

            MouseButtonEventHandler mouseLeftButtonDown = delegate(object s, MouseButtonEventArgs ev)
            {
                // Any press away from the container origin starts a drag.
                if (GetDistance(ev.GetPosition(this.colorWheelContainer), prev) != 0)
                    drag = true;
                // On a double click the release handler runs first, applying the point and
                // clearing drag. The move handler then finds drag false and does nothing.
                if (ev.ClickCount == 2)
                {
                    mouseLeftButtonUp(s, ev);
                    mouseMove(s, ev);
                }
            };

            // Handlers attach to the element passed in, while positions are read relative to
            // colorWheelContainer.
            e.MouseMove += mouseMove;
            e.MouseLeftButtonDown += mouseLeftButtonDown;
            e.MouseLeftButtonUp += mouseLeftButtonUp;
            e.MouseLeave += mouseLeave;
        }

        #endregion
    }
}
