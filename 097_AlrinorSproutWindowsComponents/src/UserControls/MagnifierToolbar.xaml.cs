/*
 * Keeps two magnifier settings, radius and zoom level, in step between enum choices that the
 * toolbar's view models list and numeric dependency properties that can be bound two-way. Setting
 * a kind property converts it to a number and writes the matching dependency property. A change to
 * that dependency property runs a static callback that maps the number back to a kind. Each kind
 * setter returns early when the value is unchanged, which ends the loop after one round trip. Kind
 * changes are reported through PropertyChanged, while the numeric values are reported through the
 * dependency property system.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.UserControls
{
    public partial class MagnifierToolbar : INotifyPropertyChanged
    {
        #region Fields

        public static readonly DependencyProperty IsInvertedProperty;
        public static readonly DependencyProperty UseMagnifierProperty;
        public static readonly DependencyProperty RadiusProperty;

        /// <summary>
        /// Backing fields for the kind properties; the constructor's starting values match the
        /// Radius default (200) and ZoomLevel default (400), so a new instance starts consistent
        /// without running a callback.
        /// </summary>
        private MagnifierRadiusKind magnifierRadiusKind;
        private MagnifierZoomLevelKind magnifierZoomLevelKind;
        public static readonly DependencyProperty ZoomLevelProperty;

        #endregion

        public MagnifierToolbar()
        {
            magnifierRadiusKind = MagnifierRadiusKind.Medium;
            magnifierZoomLevelKind = MagnifierZoomLevelKind.ZoomLevel4;

            // Both view models are created before InitializeComponent, so they already exist when
            // the XAML content is built; these get-only properties raise no change notification.
            // The radius lambdas skip Undefined and build localization keys from a prefix plus the
            // enum name upper-cased with the invariant culture, for example Small with
            // "L_MAGNIFIER_RADIUS_SHORT_" and "SMALL".
            this.MagnifierRadiusKindViewModel = new EnumViewModel(
                typeof(MagnifierRadiusKind),
                magnifierRadiusKind,
                o => ((MagnifierRadiusKind)o) != MagnifierRadiusKind.Undefined,
                o => LocalizationHelper.GetString("L_MAGNIFIER_RADIUS_SHORT_".Append(((MagnifierRadiusKind)o).ToString().ToUpper(CultureInfo.InvariantCulture))),
                o => LocalizationHelper.GetString("L_MAGNIFIER_RADIUS_TOOLTIP_".Append(((MagnifierRadiusKind)o).ToString().ToUpper(CultureInfo.InvariantCulture))),
                o => ((MagnifierRadiusKind)o) != MagnifierRadiusKind.Undefined,
                MagnifierRadiusKindImageKeySelector);

            // The zoom view model gets only the filter that leaves out Undefined, with no text or
            // image selectors.
            this.MagnifierZoomLevelKindViewModel = new EnumViewModel(
                typeof(MagnifierZoomLevelKind),
                magnifierZoomLevelKind,
                o => ((MagnifierZoomLevelKind)o) != MagnifierZoomLevelKind.Undefined);

            InitializeComponent();
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public bool IsInverted
        {
            get { return (bool)GetValue(IsInvertedProperty); }
            set { SetValue(IsInvertedProperty, value); }
        }

        public MagnifierRadiusKind MagnifierRadiusKind
        {
            get { return magnifierRadiusKind; }
            // Round trip from Radius: a binding sets Radius to 250, the callback maps it to Large,
            // and this setter stores Large. ToRadius gives 250, which almost equals Radius, so
            // Radius is not written again and only PropertyChanged is raised.
            set
            {
                if (magnifierRadiusKind == value)
                {
                    return;
                }

                magnifierRadiusKind = value;
                double radius = ToRadius(magnifierRadiusKind);

                // The tolerance check stops a redundant SetValue. Without it, every kind change
                // would fire the Radius callback a second time.
                if (!MathPrecision.AlmostEqual(radius, Radius))
                {
                    Radius = radius;
                }

                NotifyOfPropertyChange("MagnifierRadiusKind");
            }
        }

        public EnumViewModel MagnifierRadiusKindViewModel { get; }

        public MagnifierZoomLevelKind MagnifierZoomLevelKind
        {
            get { return magnifierZoomLevelKind; }
            // This setter follows the same pattern as MagnifierRadiusKind. ZoomLevel 700 maps to
            // ZoomLevel7, ToZoomLevel gives back 700, and no second write happens.
            set
            {
                if (magnifierZoomLevelKind == value)
                {
                    return;
                }

                magnifierZoomLevelKind = value;
                double zoomLevel = ToZoomLevel(magnifierZoomLevelKind);

                if (!MathPrecision.AlmostEqual(zoomLevel, ZoomLevel))
                {
                    ZoomLevel = zoomLevel;
                }

                NotifyOfPropertyChange("MagnifierZoomLevelKind");
            }
        }

        public EnumViewModel MagnifierZoomLevelKindViewModel { get; }

        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        public bool UseMagnifier
        {
            get { return (bool)GetValue(UseMagnifierProperty); }
            set { SetValue(UseMagnifierProperty, value); }
        }

        public double ZoomLevel
        {
            get { return (double)GetValue(ZoomLevelProperty); }
            set { SetValue(ZoomLevelProperty, value); }
        }

        #endregion

        #region Functions

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected void NotifyOfPropertyChange(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns a resource path for each sized kind. It returns null for Undefined, for any
        /// unlisted value, and for an argument that is not a MagnifierRadiusKind.
        /// </summary>
        private static string MagnifierRadiusKindImageKeySelector(object arg)
        {
            if (!(arg is MagnifierRadiusKind))
            {
                return null;
            }

            var magnifierRadiusKind = (MagnifierRadiusKind)arg;

            switch (magnifierRadiusKind)
            {
                case MagnifierRadiusKind.Small:
                    return "/Sprout.Windows.Components;component/Themes/MagnifierRadiusSmall.png";
                case MagnifierRadiusKind.Medium:
                    return "/Sprout.Windows.Components;component/Themes/MagnifierRadiusMedium.png";
                case MagnifierRadiusKind.Large:
                    return "/Sprout.Windows.Components;component/Themes/MagnifierRadiusLarge.png";
            }

            return null;
        }

        /// <summary>
        /// The property is registered as attached, so it can change on elements that are not
        /// toolbars; those are ignored.
        /// </summary>
        private static void OnRadiusPropertyChanged( object d, DependencyPropertyChangedEventArgs e)
        {
            var magnifierToolbar = d as MagnifierToolbar;

            if( magnifierToolbar == null)
            {
                return;
            }

            // A radius outside the table, such as 175, maps to Undefined. The kind setter then
            // writes ToRadius(Undefined), which is 100, back to Radius. That nested change maps to
            // Undefined again and stops at the equality check, so Radius ends at 100.
            magnifierToolbar.MagnifierRadiusKind = ToMagnifierRadiusKind((double)e.NewValue);
        }

        private static void OnZoomLevelPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var magnifierToolbar = d as MagnifierToolbar;

            if (magnifierToolbar == null)
            {
                return;
            }

            // An unlisted zoom, such as 450, becomes Undefined in the same way, and ZoomLevel is
            // then rewritten to 100.
            magnifierToolbar.MagnifierZoomLevelKind = ToMagnifierZoomLevelKind((double)e.NewValue);
        }

        /// <summary>
        /// The comparisons use exact double equality, so a value like 199.9999 is not Medium and
        /// falls through to Undefined.
        /// </summary>
        private static MagnifierRadiusKind ToMagnifierRadiusKind(double value)
        {
            if (value == 150)
            {
                return MagnifierRadiusKind.Small;
            }

            if (value == 200)
            {
                return MagnifierRadiusKind.Medium;
            }

            if (value == 250)
            {
                return MagnifierRadiusKind.Large;
            }

            return MagnifierRadiusKind.Undefined;
        }

        /// <summary>
        /// Only whole hundreds from 200 to 1000 are recognised. The value 100, which ToZoomLevel
        /// gives for Undefined, maps back to Undefined, so the round trip stays stable.
        /// </summary>
        private static MagnifierZoomLevelKind ToMagnifierZoomLevelKind(double value)
        {
            if (value == 200)
            {
                return MagnifierZoomLevelKind.ZoomLevel2;
            }
            
            if (value == 300)
            {
                return MagnifierZoomLevelKind.ZoomLevel3;
            }

            if (value == 400)
            {
                return MagnifierZoomLevelKind.ZoomLevel4;
            }

            if (value == 500)
            {
                return MagnifierZoomLevelKind.ZoomLevel5;
            }

            if (value == 600)
            {
                return MagnifierZoomLevelKind.ZoomLevel6;
            }

            if (value == 700)
            {
                return MagnifierZoomLevelKind.ZoomLevel7;
            }

            if (value == 800)
            {
                return MagnifierZoomLevelKind.ZoomLevel8;
            }

            if (value == 900)
            {
                return MagnifierZoomLevelKind.ZoomLevel9;
            }

            if (value == 1000)
            {
                return MagnifierZoomLevelKind.ZoomLevel10;
            }

            return MagnifierZoomLevelKind.Undefined;
        }

        /// <summary>
        /// Undefined and any value not listed give 100. ToMagnifierRadiusKind maps 100 back to
        /// Undefined, so that fallback is stable under the two-way sync.
        /// </summary>
        private static double ToRadius(MagnifierRadiusKind magnifierRadiusKind)
        {
            switch (magnifierRadiusKind)
            {
                case MagnifierRadiusKind.Undefined:
                    return 100;
                case MagnifierRadiusKind.Small:
                    return 150;
                case MagnifierRadiusKind.Medium:
                    return 200;
                case MagnifierRadiusKind.Large:
                    return 250;
            }

            return 100;
        }

        /// <summary>
        /// This mirrors ToMagnifierZoomLevelKind. Each ZoomLevelN gives N × 100, and Undefined or
        /// an unlisted value gives 100.
        /// </summary>
        private static double ToZoomLevel(MagnifierZoomLevelKind magnifierZoomLevelKind)
        {
            switch (magnifierZoomLevelKind)
            {
                case MagnifierZoomLevelKind.Undefined:
                    return 100;

                case MagnifierZoomLevelKind.ZoomLevel2:
                    return 200;

                case MagnifierZoomLevelKind.ZoomLevel3:
                    return 300;

                case MagnifierZoomLevelKind.ZoomLevel4:
                    return 400;

                case MagnifierZoomLevelKind.ZoomLevel5:
                    return 500;

                case MagnifierZoomLevelKind.ZoomLevel6:
                    return 600;

                case MagnifierZoomLevelKind.ZoomLevel7:
                    return 700;

                case MagnifierZoomLevelKind.ZoomLevel8:
                    return 800;

                case MagnifierZoomLevelKind.ZoomLevel9:
                    return 900;

                case MagnifierZoomLevelKind.ZoomLevel10:
                    return 1000;
            }

            return 100;
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// All four properties bind two-way by default. Only Radius and ZoomLevel have change
        /// callbacks; IsInverted and UseMagnifier are plain stored values.
        /// </summary>
        static MagnifierToolbar()
        {
            UseMagnifierProperty = DependencyProperty.RegisterAttached("UseMagnifier", typeof(Boolean), typeof(MagnifierToolbar), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            IsInvertedProperty = DependencyProperty.RegisterAttached("IsInverted", typeof(Boolean), typeof(MagnifierToolbar), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            // The Radius default comes from ToRadius(Medium), which is 200, while the ZoomLevel
            // default is the literal 400.0, which matches ZoomLevel4. These defaults must stay
            // equal to the constructor's initial kinds, or a new instance starts with mismatched
            // values.
            RadiusProperty = DependencyProperty.RegisterAttached("Radius", typeof(double), typeof(MagnifierToolbar), new FrameworkPropertyMetadata(ToRadius(MagnifierRadiusKind.Medium), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnRadiusPropertyChanged));
            ZoomLevelProperty = DependencyProperty.RegisterAttached("ZoomLevel", typeof(double), typeof(MagnifierToolbar), new FrameworkPropertyMetadata(400.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnZoomLevelPropertyChanged));
        }

        #endregion
    }
}
