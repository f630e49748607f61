using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Media
{
    /// <inheritdoc />
    /// <summary>
    /// ColorRamp factory.
    /// </summary>
    public abstract class ColorRamps
    {
        #region fields

        /// <summary>
        /// The predefined color ramps.
        /// </summary>
        private static readonly IDictionary<string, ColorRamp> PredefinedColorRamps;

        /// <summary>
        /// The diverging color ramps field.
        /// </summary>
        private static readonly Lazy<IReadOnlyList<ColorRamp>> DivergingColorRampsField;

        #endregion fields

        #region properties

        /// <summary>
        /// Gets a list of basic color ramps.
        /// </summary>
        public static IReadOnlyList<ColorRamp> BasicColorRamps { get; }

        /// <summary>
        /// Gets the blue scale.
        /// </summary>
        public static ColorRamp BlueScale { get; }

        /// <summary>
        /// Gets the diverging blue-white-red scale.
        /// </summary>
        public static ColorRamp BlueWhiteRedScale { get; }

        /// <summary>
        /// Gets the diverging blue-green-red scale.
        /// </summary>
        public static ColorRamp BlueGreenRedScale { get; }

        /// <summary>
        /// Gets the diverging color ramps.
        /// </summary>
        public static IReadOnlyList<ColorRamp> DivergingColorRamps { get; }

        /// <summary>
        /// Gets the green scale.
        /// </summary>
        public static ColorRamp GreenScale { get; }


        /// <summary>
        /// Gets the grey scale.
        /// </summary>
        public static ColorRamp GreyScale { get; }

        /// <summary>
        /// Gets the multi hue.
        /// </summary>
        public static ColorRamp MultiHue { get; }

        /// <summary>
        /// Gets the red scale.
        /// </summary>
        public static ColorRamp RedScale { get; }
        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes the <see cref="ColorRamps"/> class.
        /// </summary>
        static ColorRamps()
        {
            // Keys and display names are the same ColorBrewer names, so a ramp can be looked up by
            // the name it reports. Built first because every other static property below reads
            // from this dictionary.
            PredefinedColorRamps = new Dictionary<string, ColorRamp>
            {
                { ColorBrewer.Blues, new ColorRamp(ColorBrewer.Blues, Create(ColorBrewer.Blues)) },
                { ColorBrewer.Greens, new ColorRamp(ColorBrewer.Greens, Create(ColorBrewer.Greens)) },
                { ColorBrewer.Greys, new ColorRamp(ColorBrewer.Greys, Create(ColorBrewer.Greys)) },
                { ColorBrewer.Reds, new ColorRamp(ColorBrewer.Reds, Create(ColorBrewer.Reds)) },
                { ColorBrewer.GnBu, new ColorRamp(ColorBrewer.GnBu, Create(ColorBrewer.GnBu)) },
                { ColorBrewer.RdBu, new ColorRamp(ColorBrewer.RdBu, Create(ColorBrewer.RdBu)) },
                { ColorBrewer.RdYlBu, new ColorRamp(ColorBrewer.RdYlBu, Create(ColorBrewer.RdYlBu)) }
            };

            // The list only holds diverging names that ColorBrewer reports as predefined; any
            // other name is skipped instead of producing an empty ramp.
            DivergingColorRampsField = new Lazy<IReadOnlyList<ColorRamp>>(() =>
            {
                var collection = new List<ColorRamp>();

                foreach (var name in ColorBrewer.Diverging)
                {
                    // TryGetColorRamp may add a ramp to PredefinedColorRamps, so this runs against
                    // a dictionary that can still grow after the constructor.
                    if (TryGetColorRamp(name, out var colorRamp))
                    {
                        collection.Add(colorRamp);
                    }
                }

                return collection;
            });

            // BasicColorRamps and the single-scale properties share the ramp instances held in the
            // dictionary, so they refer to the same objects.
            BasicColorRamps = new List<ColorRamp>
            {
                PredefinedColorRamps[ColorBrewer.GnBu],
                PredefinedColorRamps[ColorBrewer.Greys],
                PredefinedColorRamps[ColorBrewer.Reds],
                PredefinedColorRamps[ColorBrewer.Greens],
                PredefinedColorRamps[ColorBrewer.Blues]
            };

            BlueScale = PredefinedColorRamps[ColorBrewer.Blues];
            BlueWhiteRedScale = PredefinedColorRamps[ColorBrewer.RdBu];
            BlueGreenRedScale = PredefinedColorRamps[ColorBrewer.RdYlBu];
            // Reading Value here runs the lazy factory while the static constructor is still
            // running. It must stay after PredefinedColorRamps is assigned, or the lookups inside
            // it would see a null dictionary.
            DivergingColorRamps = DivergingColorRampsField.Value;
            GreenScale = PredefinedColorRamps[ColorBrewer.Greens];
            GreyScale = PredefinedColorRamps[ColorBrewer.Greys];
            MultiHue = PredefinedColorRamps[ColorBrewer.GnBu];
            RedScale = PredefinedColorRamps[ColorBrewer.Reds];
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Creates a color ramp with the specified colors.
        /// </summary>
        /// <param name="colorRampName">Name of the color ramp.</param>
        /// <param name="steps">The number of steps of the color ramp.</param>
        /// <returns>The color ramp items.</returns>
        public static IReadOnlyList<ColorRampItem> Create(string colorRampName, int steps = int.MaxValue)
        {
            var colorRampItems = new List<ColorRampItem>();
            // A null or empty name returns an empty list and does not throw.
            if (string.IsNullOrEmpty(colorRampName))
            {
                return colorRampItems;
            }

            // try to get the colors
            if (!ColorBrewer.TryGetColors(colorRampName, steps, out var colors) || colors.Count == 0)
            {
                // An unknown name or a palette with no colors also returns an empty list, so
                // callers can only tell failure by the count.
                return new List<ColorRampItem>();
            }

            // a factor used to compute the position of the color ramp item.
            var factor = 1d / (colors.Count - 1);

            // Positions spread evenly from 0 to 1; for 5 colors the factor is 0.25, giving 0,
            // 0.25, 0.5, 0.75, 1. With one color the factor is infinite, and 0 times infinity
            // gives a NaN position.
            colorRampItems.AddRange(colors.Select((color, i) => new ColorRampItem()
            {
                Color = color,

                // position between 0 and 1.
                Position = i * factor
            }));

            return colorRampItems;
        }

        /// <summary>
        /// Gets the name of the translation key of the specified color ramp displayed to the user.
        /// </summary>
        /// <param name="colorRamp">The color ramp.</param>
        /// <returns>The translation key.</returns>
        public static string GetTranslation(ColorRamp colorRamp)
        {
            if (colorRamp is null)
            {
                throw new ArgumentNullException(nameof(colorRamp));
            }

            // The name goes straight to ColorBrewer, so a ramp with a name it does not know
            // depends on that method's handling.
            return ColorBrewer.GetTranslation(colorRamp.Name);
        }

        /// <summary>
        /// Tries to get the color ramp with the specified name.
        /// </summary>
        /// <param name="colorRampName">Name of the color ramp.</param>
        /// <param name="colorRamp">The color ramp if found; otherwise <c>null</c>.</param>
        /// <returns><c>true</c> if the color ramp was found; otherwise <c>false</c>.</returns>
        public static bool TryGetColorRamp(string colorRampName, out ColorRamp colorRamp)
        {
            // try to find an existing predefined color ramps
            colorRamp = null;
            // Names that are not predefined are rejected before the dictionary, so GetOrAdd only
            // ever caches ColorBrewer palettes.
            if (!ColorBrewer.IsPredefined(colorRampName))
            {
                return false;
            }

            // Ramps are built with the default step count, so a cached ramp always holds the full
            // palette.
            lock (PredefinedColorRamps)
            {
                colorRamp = PredefinedColorRamps.GetOrAdd(colorRampName, crn => new ColorRamp(colorRampName, Create(crn)));
            }

            return true;
        }

        #endregion methods
    }
}
