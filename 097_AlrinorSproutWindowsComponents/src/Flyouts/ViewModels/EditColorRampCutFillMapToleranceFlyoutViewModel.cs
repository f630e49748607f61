namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// Represents the <see cref="IFlyoutViewModel"/> for editing (create or modify) a
    /// color ramp for cut/fill maps (tolerance).
    /// </summary>
    public class EditColorRampCutFillMapToleranceFlyoutViewModel : EditColorRampDefaultFlyoutViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditColorRampCutFillMapToleranceFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="colorRamp">The color ramp.</param>
        /// <param name="colorDistributionKind">The color distribution kind.</param>
        /// <param name="colorRamps">The color ramps.</param>
        public EditColorRampCutFillMapToleranceFlyoutViewModel(IDocumentContext documentContext, ColorRamp colorRamp, ColorDistributionKind colorDistributionKind, IList<ColorRamp> colorRamps)
            : base(documentContext, colorRamp, colorDistributionKind, colorRamps)
        {
        }

        /// <summary>
        /// Gets a value indicating whether a new item can be added.
        /// </summary>
        /// <value><c>true</c> if a new item can be added; otherwise, <c>false</c>.</value>
        public override bool CanAdd => false;

        /// <summary>
        /// Gets a value indicating whether an item can be removed.
        /// </summary>
        /// <value><c>true</c> if an item can be removed; otherwise, <c>false</c>.</value>
        public override bool CanRemove => false;

        /// <summary>
        /// Gets the color mode.
        /// </summary>
        public override ColorMode ColorMode => ColorMode.Default;

        /// <summary>
        /// Adds a new color level.
        /// </summary>
        /// <remarks>
        /// This method is not supported.
        /// </remarks>
        public override void Add() => throw new System.NotSupportedException();

        /// <summary>
        /// Removes a color level.
        /// </summary>
        /// <remarks>
        /// This method is not supported.
        /// </remarks>
        public override void Remove() => throw new System.NotSupportedException();

        /// <summary>
        /// Creates a brush visualizing the color distribution of the specified color ramp items.
        /// </summary>
        /// <param name="colorRampItems">The color ramp items.</param>
        /// <param name="orientationVertical">Defines the orientation (vertical or horizontal).</param>
        /// <returns>
        /// The brush containing the color distribution.
        /// </returns>
        internal override Brush CreateBrush(IReadOnlyList<ColorRampItem> colorRampItems, bool orientationVertical = true)
        {
            // Also covers a null list; only exactly three levels give a gradient, anything else
            // shows nothing.
            if (colorRampItems?.Count != 3)
            {
                return Brushes.Transparent;
            }

            GradientStopCollection gradientStopCollection = new GradientStopCollection();

            // Add tolerance to colors in the ColorRampItems.
            IEnumerable<ColorRampItem> normalizeTolerance = ColorRampItem.NormalizeTolerance(colorRampItems, ColorDistributionKind);

            foreach (ColorRampItem colorRampItem in normalizeTolerance)
            {
                Alrinor.Sprout.Media.Color color = colorRampItem.Color;
                // Converts the library colour type to the WPF one channel by channel, alpha
                // included.
                gradientStopCollection.Add(new GradientStop(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B), colorRampItem.Position));
            }

            return new LinearGradientBrush(gradientStopCollection)
                   {
                       StartPoint = orientationVertical ? new Point(0.5, 0) : new Point(0, 0.5),
                       EndPoint = orientationVertical ? new Point(0.5, 1) : new Point(1, 0.5)
                   };
        }

        /// <summary>
        /// Creates the color ramp item grid view model.
        /// </summary>
        /// <param name="colorRampItems">The color ramp items.</param>
        /// <param name="reset">if set to <c>true</c> [reset the items].</param>
        protected override void CreateColorRampItemGridViewModels(IEnumerable<ColorRampItem> colorRampItems, bool reset = false)
        {
            List<ColorRampItem> colorRampItemList = colorRampItems?.ToList();

            using (BindableCollectionAppender<ColorRampItemGridViewModel> appender = new BindableCollectionAppender<ColorRampItemGridViewModel>(ColorRampItemGridViewModels))
            {
                appender.Clear();

                // Fewer than three items leave the grid empty, and CreateBrush then returns a
                // transparent brush.
                if (colorRampItemList != null && colorRampItemList.Count > 2)
                {
                    // The first item becomes the upper tolerance row and the last the lower one,
                    // so the grid lists levels in the opposite order to the stored ramp.
                    appender.Add(CreateColorRampItemGridViewModel(colorRampItemList.FirstOrDefault(), double.NaN, Resources.Flyout_EditColorRamp_Level_UpperTolerance));
                    // For an odd count, Count / 2 is the exact middle item; with 3 items it is
                    // index 1. With an even count it is the upper of the two middle items.
                    appender.Add(CreateColorRampItemGridViewModel(colorRampItemList[colorRampItemList.Count / 2], double.NaN, ColorDistributionKind == ColorDistributionKind.Absolute ? Resources.Flyout_EditColorRamp_Level_ZeroDifference : Resources.Flyout_EditColorRamp_Level_WithinTolerance));
                    appender.Add(CreateColorRampItemGridViewModel(colorRampItemList.LastOrDefault(), double.NaN, Resources.Flyout_EditColorRamp_Level_LowerTolerance));
                }
            }

            // Built from the grid rows after the appender is disposed, so the preview follows the
            // rows just added.
            Brush = CreateBrush(ColorRampItemGridViewModels);
        }

        /// <summary>
        /// Prepares the specified color ramp.
        /// </summary>
        /// <param name="colorRamp">The color ramp.</param>
        /// <returns>The prepared color ramp.</returns>
        protected override ColorRamp Prepare(ColorRamp colorRamp)
        {
            // Ramps without exactly three items are passed through unchanged rather than rebuilt.
            if (colorRamp.Count != 3)
            {
                return colorRamp;
            }

            // Builds a new ramp instead of editing the given one; colours are kept and positions
            // are reset to 0, 0.5 and 1, spacing the three levels evenly.
            ColorRamp result = new ColorRamp();

            ColorRampItem item = colorRamp[0];
            result.Add(ColorRampItem.FromColorAndPosition(item.Color, 0));

            item = colorRamp[1];
            result.Add(ColorRampItem.FromColorAndPosition(item.Color, 0.5));

            item = colorRamp[2];
            result.Add(ColorRampItem.FromColorAndPosition(item.Color, 1));

            return result;
        }

        /// <summary>
        /// Reset the ColorRampItem's Color.
        /// </summary>
        protected override void ResetColorItemsColor()
        {
            // Samples an 11-step default ramp and takes its first, middle (index 5) and last
            // colours, so the reset keeps the same three-level layout as the grid.
            List<ColorRampItem> colorRampItems = GetColorRampItems(11).ToList();
            ColorRampItemGridViewModels[0].Color = colorRampItems.ElementAt(0).Color;
            ColorRampItemGridViewModels[1].Color = colorRampItems.ElementAt(5).Color;
            ColorRampItemGridViewModels[2].Color = colorRampItems.ElementAt(10).Color;
        }

        /// <summary>
        /// Updates the color ramp.
        /// </summary>
        /// <exception cref="System.NotSupportedException">Expected the ColorRampItemGridViewModels to be three in count.</exception>
        protected override void UpdateColorRamp()
        {
            ColorRamp.Clear();
            // Grid rows run upper, within, lower tolerance; reversing stores lower tolerance at
            // position 0 and upper at 1, the reverse of the grid order.
            List<ColorRampItemGridViewModel> reversedColorRampItemGridViewModels = ColorRampItemGridViewModels.Reverse().ToList();

            // The check runs after ColorRamp.Clear, so a wrong row count leaves the ramp empty
            // when the exception is thrown.
            if (reversedColorRampItemGridViewModels.Count != 3)
            {
                throw new System.NotSupportedException();
            }

            // Positions are fixed at 0, 0.5 and 1 whatever the ramp held before, matching what
            // Prepare produces.
            ColorRamp.Add(new ColorRampItem { Color = reversedColorRampItemGridViewModels[0].Color, Position = 0 });
            ColorRamp.Add(new ColorRampItem { Color = reversedColorRampItemGridViewModels[1].Color, Position = 0.5 });
            ColorRamp.Add(new ColorRampItem { Color = reversedColorRampItemGridViewModels[2].Color, Position = 1 });
        }
    }
}
