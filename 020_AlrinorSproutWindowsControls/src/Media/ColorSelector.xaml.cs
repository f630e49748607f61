/*
 * A WPF color picker control. It stores the selected color as a WPF media color and also offers it
 * as a Sprout color, and it loads the first color list of a palette into an embedded color wheel.
 * The selected color and the palette are dependency properties, registered once in the static
 * constructor. When the palette changes, its callback clears the wheel's list and fills it again.
 * The expanded state and the chosen representation (RGB or HSB) are plain fields that report
 * changes through PropertyChanged. The wheel's close button collapses the control, and a
 * mouse-down on the preview expands it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.ComponentModel.ViewModels;
using JetBrains.Annotations;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.Media
{
    /// <summary>
    /// Interaction logic for ColorSelector.xaml
    /// </summary>
    public partial class ColorSelector : UserControl, INotifyPropertyChanged
    {
        #region Fields (6) 

        public static readonly DependencyProperty SelectedColorProperty;
        public static readonly DependencyProperty PaletteProperty;
        public static readonly DependencyProperty IsOpenProperty;
        /// <summary>
        /// Built once in the instance constructor from the ColorRepresentationType enum.
        /// ColorRepresentations returns its Values list, so a bound list control shows one entry
        /// per enum value.
        /// </summary>
        private readonly EnumViewModel representations;

        /// <summary>
        /// Backs IsExpanded. The close button handler sets it to false and the preview mouse-down
        /// handler sets it to true.
        /// </summary>
        private bool isOpen;
        private ColorRepresentationType selectedRepresentation;

        #endregion Fields 

        #region Constructors (2) 

        static ColorSelector()
        {
            // Registered with the WPF media color type, not the Sprout color type, and the Color
            // property converts in both directions around it. No default is given, so the value
            // starts as default(System.Windows.Media.Color).
            SelectedColorProperty = DependencyProperty.Register(
                "SelectedColor",
                typeof(System.Windows.Media.Color),
                typeof(ColorSelector),
                new PropertyMetadata(OnSelectedColorChanged));

            // Changes run OnPaletteChanged, which rebuilds the wheel's list. The callback fires
            // only when the property value itself changes, so later edits inside an assigned
            // palette's lists are not copied to the wheel.
            PaletteProperty = DependencyProperty.Register("Palette", typeof(Palette), typeof(ColorSelector),
                                                          new PropertyMetadata(default(Palette),
                                                                               OnPaletteChanged));

            IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(ColorSelector));
        }

        #region INotify Members

        /// <summary>
        /// Starts with an empty delegate so PropertyChanged can be raised without a null check when
        /// nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// 	Raises this object's PropertyChanged event.
        /// </summary>
        /// <typeparam name = "TProperty">Property Type.</typeparam>
        /// <param name = "propertyLambda">Property Expression.</param>
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            // Only a member access body such as () => IsExpanded is accepted. The member's name
            // becomes the property name in the event, so renaming a property keeps its
            // notification matching.
            var me = propertyLambda.Body as MemberExpression;

            if (me == null)
            {
                throw new ArgumentException(@"The expression is not a member access expression.", @"propertyLambda");
            }

            var member = me.Member;

            PropertyChanged(this, new PropertyChangedEventArgs(member.Name));
        }

        #endregion //INotify Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorSelector"/> class.
        /// </summary>
        public ColorSelector()
        {
            // Must run first, because it creates colorWheel from the XAML and the Click
            // subscription below uses it.
            InitializeComponent();

            representations = new EnumViewModel(typeof(ColorRepresentationType));

            // Bind to the no cap button.
            colorWheel.CloseButton.Click += new MouseButtonEventHandler(NoCapButton_Click);
        }

        #endregion Constructors 

        #region Properties (9) 

        /// <summary>
        /// A Sprout-typed view of SelectedColor. Each read converts the stored media color, and
        /// each write converts back and stores the result through SelectedColor.
        /// </summary>
        public Color Color
        {
            get
            {
                return CaliburnColorUtil.ToSproutColor(SelectedColor);
            }
            set
            {
                SelectedColor = value.ToMediaColor();
            }
        }

        ///<summary>
        ///Colorrepresentations available.
        ///</summary>
        public IList<EnumValue> ColorRepresentations
        {
            get
            {
                return representations.Values;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ColorSelector"/> is expanded.
        /// </summary>
        /// <value><c>true</c> if expanded; otherwise, <c>false</c>.</value>
        public bool IsExpanded
        {
            get
            {
                return isOpen;
            }
            set
            {
                isOpen = value;
                // Raised on every assignment, even when the value does not change, unlike
                // SelectedColorRepresentation.
                OnPropertyChanged(() => IsExpanded);
            }
        }

        /// <summary>
        /// Derived from SelectedColorRepresentation. Its change notice is raised by that property's
        /// setter, not here.
        /// </summary>
        public bool IsHsbMode
        {
            get
            {
                return SelectedColorRepresentation == ColorRepresentationType.HsbColor;
            }
        }

        public bool IsOpen
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public bool IsRgbMode
        {
            get
            {
                return SelectedColorRepresentation == ColorRepresentationType.RgbColor;
            }
        }

        public Palette Palette
        {
            get
            {
                // The as cast gives null when the stored value is not a Palette, and
                // OnPaletteChanged treats null as an empty palette.
                return GetValue(PaletteProperty) as Palette;
            }
            set
            {
                SetValue(PaletteProperty, value);
            }
        }

        /// <summary>
        /// Gets the expander header.
        /// </summary>
        /// <value>The expander header.</value>
        public string ExpanderHeader
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the selected color.
        /// </summary>
        /// <value>The selected color.</value>
        public System.Windows.Media.Color SelectedColor
        {
            get
            {
                return (System.Windows.Media.Color)GetValue(SelectedColorProperty);
            }

            set
            {
                var newColor = value;
                SetValue(SelectedColorProperty, newColor);
            }
        }

        public ColorRepresentationType SelectedColorRepresentation
        {
            get
            {
                return selectedRepresentation;
            }
            set
            {
                // The guard means assigning the same value again raises no events. A real change
                // raises three notices so that bindings on IsRgbMode and IsHsbMode refresh too.
                // Example: switching from RgbColor to HsbColor makes IsRgbMode false and IsHsbMode
                // true.
                if (selectedRepresentation != value)
                {
                    selectedRepresentation = value;
                    OnPropertyChanged(() => SelectedColorRepresentation);
                    OnPropertyChanged(() => IsRgbMode);
                    OnPropertyChanged(() => IsHsbMode);
                }
            }
        }

        #endregion Properties 

        #region Methods (7) 



        /// <summary>
        /// Called when [palette changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnPaletteChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ((d as ColorSelector).colorWheel as ColorWheel).ColorPalette.ColorList.Clear();

            // The wheel's list was already cleared above, so a null palette leaves the wheel empty
            // instead of showing the previous colors.
            if ((d as ColorSelector).Palette == null)
            {
                return;
            }

            // Only the first color list is copied, and each entry is converted to a media color. A
            // palette with three lists shows only the colors of list 0. The [0] index requires the
            // palette to have at least one list.
            foreach (var item in (d as ColorSelector).Palette.ColorLists[0])
            {
                ((d as ColorSelector).colorWheel as ColorWheel).ColorPalette.ColorList.Add(item.ToMediaColor());
            }
        }

        /// <summary>
        /// Called when [selected color changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Handles the Click event of the NoCapButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void NoCapButton_Click(object sender, MouseButtonEventArgs e)
        {
            // Collapses the control through IsExpanded so that bound views receive a
            // PropertyChanged notice.
            IsExpanded = false;
        }

        private void preview_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // Expands the control through IsExpanded, the counterpart of the close button handler,
            // so bindings see the change.
            IsExpanded = true;
        }

        #endregion Methods 
    }
}
