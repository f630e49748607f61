using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public class EditColorRampDefaultFlyoutViewModel : ValidatingFlyoutViewModel
    {
        #region Fields

        private readonly IList<ColorRamp> colorRamps;

        private Brush brush;

        private ColorDistributionKind colorDistributionKind;

        private bool isColoRampChanging;

        private ColorRamp selectedColorRamp;

        private double stepSize = 0.01;

        private readonly ColorRamp colorRamp;

        private readonly BindableCollection<ColorRampItemGridViewModel> colorRampItemGridViewModels =
            new BindableCollection<ColorRampItemGridViewModel>();

        private List<ColorRamp> colorRamps1 = new List<ColorRamp>();

        private readonly BindableCollection<ColorRampItemGridViewModel> selectedItems =
            new BindableCollection<ColorRampItemGridViewModel>();

        /// <summary>
        /// The unit settings.
        /// </summary>
        private readonly IUnitSettings unitSettings;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="EditColorRampDefaultFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="colorRamp">The color ramp.</param>
        /// <param name="colorDistributionKind">The color distribution kind.</param>
        /// <param name="colorRamps">The color ramps to choose from.</param>
        public EditColorRampDefaultFlyoutViewModel(
            IDocumentContext documentContext,
            ColorRamp colorRamp,
            ColorDistributionKind colorDistributionKind, IList<ColorRamp> colorRamps )
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }
            if (colorRamp == null)
            {
                throw new ArgumentNullException(nameof(colorRamp));
            }

            this.colorRamp = colorRamp;
            this.colorRamps = colorRamps;
            this.colorDistributionKind = colorDistributionKind;
            // If there are no current unit settings, defaults are used, so UnitSettings is never
            // null.
            this.unitSettings = documentContext.UnitSettings.Current ?? new UnitSettings();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the brush.
        /// </summary>
        public Brush Brush
        {
            get { return this.brush; }
            set
            {
                this.brush = value;
                this.NotifyOfPropertyChange("Brush");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the item can be added to collection.
        /// </summary>
        /// <value><c>true</c> if the item can be added to collection; otherwise, <c>false</c>.</value>
        public virtual bool CanAdd
        {
            get { return true; }
        }


        /// <summary>
        /// Gets a value indicating whether the item can be removed from collection.
        /// </summary>
        /// <value><c>true</c> if the item can be removed from collection; otherwise, <c>false</c>.</value>
        public virtual bool CanRemove
        {
            // Removal has to leave more than two rows. For example, with 4 rows, removing 1 is
            // allowed, but removing 2 is not.
            get { return this.SelectedItems.Any() && this.ColorRampItemGridViewModels.Count - this.SelectedItems.Count > 2; }
        }

        /// <summary>
        /// Gets the kind of color distribution to be applied.
        /// </summary>
        public ColorDistributionKind ColorDistributionKind
        {
            get { return this.colorDistributionKind; }
            set
            {
                this.colorDistributionKind = value;
                this.NotifyOfPropertyChange("ColorDistributionKind");
                // The preview depends on the distribution kind, so it is rebuilt whenever the kind
                // changes.
                this.Brush = this.CreateBrush(this.ColorRampItemGridViewModels);
            }
        }

        /// <summary>
        /// Gets the mode of the color.
        /// </summary>
        /// <value>The mode.</value>
        public virtual ColorMode ColorMode
        {
            get { return ColorMode.Default; }
        }

        /// <summary>
        /// Gets the color ramp.
        /// </summary>
        public ColorRamp ColorRamp
        {
            get { return this.colorRamp; }
        }

        /// <summary>
        /// Gets the color ramp item grid view models.
        /// </summary>
        public BindableCollection<ColorRampItemGridViewModel> ColorRampItemGridViewModels
        {
            get { return this.colorRampItemGridViewModels; }
        }

        /// <summary>
        /// Gets the colors.
        /// </summary>
        public List<ColorRamp> ColorRamps
        {
            get { return this.colorRamps1; }
            private set
            {
                this.colorRamps1 = value;
            }
        }

        /// <summary>
        /// Gets the selected color ramp.
        /// </summary>
        public ColorRamp SelectedColorRamp
        {
            get { return this.selectedColorRamp; }
            set
            {
                // Null is ignored so that a cleared selection in the view never wipes the chosen
                // palette.
                if (Equals(this.selectedColorRamp, value) || value == null)
                {
                    return;
                }

                this.selectedColorRamp = value;
                // Only the colours are taken from the new palette. The row count and the positions
                // stay as the user set them.
                this.ResetColorItemsColor();
                this.NotifyOfPropertyChange("SelectedColorRamp");
            }
        }

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        public BindableCollection<ColorRampItemGridViewModel> SelectedItems
        {
            get { return this.selectedItems; }
        }

        /// <summary>
        /// Gets the steps.
        /// </summary>
        public int Steps
        {
            get { return this.ColorRampItemGridViewModels.Count; }
            set
            {
                // Steps cannot be applied until a palette is selected, because GetColorRampItems
                // reads it.
                if (this.selectedColorRamp == null)
                {
                    return;
                }

                // Changing the step count rebuilds every row from the palette and discards manual
                // colours and positions. The positions are then respaced by StepSize.
                this.CreateColorRampItemGridViewModels(this.GetColorRampItems(value), true);
                this.NotifyOfPropertyChange("Steps");
            }
        }


        /// <summary>
        /// Gets or sets the step size between steps. This value is only used when positions will be reset.
        /// </summary>
        public double StepSize
        {
            get { return this.stepSize; }
            set
            {
                if (MathPrecision.AlmostEqual(this.stepSize, value))
                {
                    return;
                }

                this.stepSize = value;
                this.ResetColorItemsPosition();
                this.NotifyOfPropertyChange("StepSize");
            }
        }

        /// <summary>
		/// Gets the current unit settings.
		/// </summary>
		/// <value>The current unit settings.</value>
		public IUnitSettings UnitSettings
        {
            get { return this.unitSettings; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds a new element to the collection.
        /// </summary>
        public virtual void Add()
        {
            var viewModel = this.ColorRampItemGridViewModels.LastOrDefault();
            if (this.SelectedItems.Any())
            {
                viewModel = this.SelectedItems.LastOrDefault();
            }

            // Set default color
            ColorRampItem colorRampItem = new ColorRampItem();
            // When the grid is empty, the new stop is white at position 0. Otherwise it copies the
            // last selected row, or the last row if nothing is selected.
            colorRampItem.Color = Color.White;

            // Set position
            colorRampItem.Position = 0;
            
            // Create new grid view model item
            if (viewModel != null)
            {
                colorRampItem.Color = viewModel.Color;
                colorRampItem.Position = viewModel.Position;
            }

            this.ColorRampItemGridViewModels.Add(this.CreateColorRampItemGridViewModel(colorRampItem));

            // The copy has the same position as its source, so ordering leaves the two next to
            // each other.
            this.OrderByPosition();
            this.Brush = this.CreateBrush(this.ColorRampItemGridViewModels);
            this.NotifyOfPropertyChange("Steps");
        }

        /// <summary>
        /// Called when the Accept button is clicked.
        /// </summary>
        /// <param name="o">An object that can be used to pass parameters.</param>
        /// <returns>True to close current window.</returns>
        public override bool OnAccept(object o)
        {
            // The ramp is written only after the base validation passes. A failed accept leaves it
            // untouched.
            if (!base.OnAccept(o))
            {
                return false;
            }

            this.UpdateColorRamp();
            return true;
        }

        /// <summary>
        /// Called when the Cancel button is clicked.
        /// </summary>
        /// <param name="o">An object that can be used to pass parameters.</param>
        public override void OnCancel(object o)
        {
            base.OnCancel(o);
            // Cancelling rebuilds the rows from the unchanged ramp. This discards the edits,
            // because the ramp is written only on accept.
            this.Reset();
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        public virtual void Remove()
        {
            if (!this.CanRemove)
            {
                return;
            }

            this.Remove(this.SelectedItems);
        }

        internal virtual Brush CreateBrush(IReadOnlyList<ColorRampItem> colorRampItems, bool orientationVertical = true)
        {
            if (colorRampItems == null)
            {
                return Brushes.Transparent;
            }

            GradientStopCollection gradientStopCollection = new GradientStopCollection();
            // Normalize is given the current distribution kind, so the preview follows the chosen
            // spreading rather than the raw positions.
            foreach (ColorRampItem colorRampItem in ColorRampItem.Normalize(colorRampItems, this.colorDistributionKind))
            {
                Color colorRGBA = colorRampItem.Color;
                gradientStopCollection.Add(new GradientStop(
                    System.Windows.Media.Color.FromArgb(colorRGBA.A, colorRGBA.R, colorRGBA.G, colorRGBA.B),
                    colorRampItem.Position));
            }

            return new LinearGradientBrush(gradientStopCollection)
            {
                StartPoint = orientationVertical ? new System.Windows.Point(0.5, 0) : new System.Windows.Point(0, 0.5),
                EndPoint = orientationVertical ? new System.Windows.Point(0.5, 1) : new System.Windows.Point(1, 0.5)
            };
        }

        protected Brush CreateBrush(IList<ColorRampItemGridViewModel> colorRampItemGridViewModels)
        {
            if (colorRampItemGridViewModels == null)
            {
                throw new ArgumentNullException(nameof(colorRampItemGridViewModels));
            }

            return this.CreateBrush(colorRampItemGridViewModels.Select(colorRampItem => colorRampItem.ColorRampItem).ToList());
        }

        /// <summary>
        /// Creates a new color ramp item grid view model element to be added to collection.
        /// </summary>
        /// <param name="colorRampItem">The color ramp item.</param>
        /// <param name="position">The position.</param>
        /// <param name="description">The description.</param>
        /// <returns>The color ramp item grid view model.</returns>
        protected virtual ColorRampItemGridViewModel CreateColorRampItemGridViewModel(
            ColorRampItem colorRampItem, double position = double.NaN, string description = null)
        {
            ColorRampItemGridViewModel viewModel = new ColorRampItemGridViewModel(colorRampItem, description);

            // Set position
            if (!double.IsNaN(position))
            {
                viewModel.Position = position;
            }
            
            // Edits to a row's Position or ColorHex reach OnPropertyChanged, which reorders the
            // rows and refreshes the preview.
            viewModel.PropertyChanged += this.OnPropertyChanged;
            return viewModel;
        }

        /// <summary>
        /// Initializes the <see cref="ColorRampItemGridViewModels"/>.
        /// </summary>
        protected virtual void CreateColorRampItemGridViewModels(IEnumerable<ColorRampItem> colorRampItems, bool reset = false)
        {
            using (var appender = new BindableCollectionAppender<ColorRampItemGridViewModel>(this.ColorRampItemGridViewModels))
            {
                appender.Clear();

                // Create color ramp item grid view models
                if (colorRampItems != null)
                {
                    foreach (ColorRampItem colorRampItem in colorRampItems)
                    {
                        appender.Add(this.CreateColorRampItemGridViewModel(colorRampItem));
                    }
                }
            }

            // A reset recomputes the positions, and ResetColorItemsPosition already rebuilds the
            // brush, so the brush is only built here in the other case.
            if (reset)
            {
                this.ResetColorItemsPosition();
            }
            else
            {
                this.Brush = this.CreateBrush(this.ColorRampItemGridViewModels);
            }
        }

        protected IEnumerable<ColorRampItem> GetColorRampItems(int steps)
        {
            IReadOnlyCollection<Color> colors;
            // Named palettes come from ColorBrewer at the exact step count. Any other ramp falls
            // back to its own stop colours.
            if (!ColorBrewer.TryGetColors(this.selectedColorRamp.Name, steps, out colors))
            {
                colors = this.selectedColorRamp.Select(i => i.Color).ToList();
                // When the ramp has more colours than requested, a centred window is taken. For
                // example, 9 colours and 5 steps start at index (9 - 5) / 2 = 2 and take indices 2
                // to 6. The cast to List holds only because the line above builds a List.
                colors = colors.Count >= steps ? ((List<Color>)colors).GetRange((colors.Count - steps) / 2, steps) : ColorBrewer.Extend(colors, steps);
            }

            // With one colour the divisor is zero and the factor is infinite, so the single stop's
            // position becomes 0 * infinity, which is NaN. Two colours give factor 1, and five
            // colours give 0.25, so the positions are 0, 0.25, 0.5, 0.75 and 1.
            double factor = 1 / (double)(colors.Count - 1);
            // The colours are reversed so that the grid keeps its descending order, in which the
            // first row is the last palette colour at position 0.
            return colors.Reverse().Select((color, i) => new ColorRampItem { Color = color, Position = (double)i * factor });
        }

        /// <summary>
        /// Called when the flyout is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            this.Reset();
            // The handler is attached after Reset so that Reset's notifications are raised once
            // through Refresh. OnDeactivate detaches it so activations do not pile up handlers.
            this.SelectedItems.CollectionChanged += this.OnSelectedItemsCollectionChanged;
        }

        /// <summary>
        /// Called when the flyout is deactivated.
        /// </summary>
        /// <param name="close">Indicates whether or not this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            this.SelectedItems.CollectionChanged -= this.OnSelectedItemsCollectionChanged;
            base.OnDeactivate(close);
        }

        protected virtual ColorRamp Prepare(ColorRamp colorRamp)
        {
            return colorRamp;
        }

        /// <summary>
        /// Resets the component color to the dedicated color ramp.
        /// </summary>
        protected virtual void ResetColorItemsColor()
        {
            var colorRampItems = this.GetColorRampItems(this.ColorRampItemGridViewModels.Count);
            this.ColorRampItemGridViewModels.ForEach(
                (item, i) =>
                    {
                        // ElementAt re-runs the lazy query for every row, which costs O(n²). The
                        // index stays in range only while the row count equals the count requested
                        // above.
                        ColorRampItem colorRampItem = colorRampItems.ElementAt(i);
                        item.Color = colorRampItem.Color;
                    });
        }

        /// <summary>
        /// Resets the positions of the <see cref="ColorRampItemGridViewModels"/> around the middle item using <see cref="StepSize"/>.
        /// </summary>
        protected virtual void ResetColorItemsPosition()
        {
            // While this flag is set, the Position changes made here are not handled by
            // OnPropertyChanged. Otherwise every assignment would reorder the collection in the
            // middle of the loop and rebuild the brush.
            this.isColoRampChanging = true;
            int count = this.ColorRampItemGridViewModels.Count / 2;
            for (int i = 0; i < this.ColorRampItemGridViewModels.Count; i++)
            {
                ColorRampItemGridViewModel viewModel = this.ColorRampItemGridViewModels[i];
                if (i != count)
                {
                    // Rows before the middle index get positive offsets and rows after it get
                    // negative ones, so the positions descend just as OrderByPosition expects. For
                    // example, 5 rows with a step size of 0.01 give 0.02, 0.01, 0, -0.01 and
                    // -0.02. With an even count the middle is Count / 2, so 4 rows give 0.02,
                    // 0.01, 0 and -0.01.
                    viewModel.Position = (count - i) * this.stepSize;
                    continue;
                }

                viewModel.Position = 0;
            }

            this.Brush = this.CreateBrush(this.ColorRampItemGridViewModels);
            this.isColoRampChanging = false;
        }

        /// <summary>
        /// Updates the color ramp.
        /// </summary>
        protected virtual void UpdateColorRamp()
        {
            // Clear
            this.ColorRamp.Clear();

            // Add new items
            foreach (ColorRampItemGridViewModel item in this.ColorRampItemGridViewModels.Reverse())
            {
                this.ColorRamp.Add(new ColorRampItem { Color = item.Color, Position = item.Position });
            }
        }
        #endregion

        #region Event handling
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.isColoRampChanging)
            {
                return;
            }

            if (!(sender is ColorRampItemGridViewModel))
            {
                return;
            }

            if (string.Equals(e.PropertyName, "Position"))
            {
                this.OrderByPosition();
                this.Brush = this.CreateBrush(this.ColorRampItemGridViewModels);
                return;
            }

            if (string.Equals(e.PropertyName, "ColorHex"))
            {
                this.Brush = this.CreateBrush(this.ColorRampItemGridViewModels);
            }
        }

        private void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("CanRemove");
            // Steps is notified along with CanRemove so that bound controls re-read the row count.
            this.NotifyOfPropertyChange("Steps");
        }
        #endregion

        #region Helpers
        private void OrderByPosition()
        {
            // Rows are kept in descending order of position. UpdateColorRamp and GetColorRampItems
            // rely on this direction by reversing.
            var colorRampItems =
                this.ColorRampItemGridViewModels.OrderByDescending(
                    (x) => x.Position);

            // Nothing is rebuilt when the order is already descending, so a position edit that
            // keeps the order raises no collection reset.
            if (colorRampItems.SequenceEqual(this.ColorRampItemGridViewModels))
            {
                return;
            }

            // The appender batches the clear and re-add, so bound views get a single update
            // instead of one per row.
            using (var appender = new BindableCollectionAppender<ColorRampItemGridViewModel>(this.ColorRampItemGridViewModels))
            {
                appender.Clear();
                foreach (ColorRampItemGridViewModel colorRampItem in colorRampItems)
                {
                    appender.Add(colorRampItem);
                }
            }
        }

        private void Remove(IList<ColorRampItemGridViewModel> colorRampItemGridViewModels)
        {
            if (colorRampItemGridViewModels == null || !colorRampItemGridViewModels.Any())
            {
                return;
            }

            foreach (ColorRampItemGridViewModel viewModel in colorRampItemGridViewModels)
            {
                // The rows are unsubscribed before removal so that they no longer call back into
                // this flyout. The passed list is SelectedItems, and it is read before
                // RemoveRange.
                viewModel.PropertyChanged -= this.OnPropertyChanged;
            }

            this.ColorRampItemGridViewModels.RemoveRange(colorRampItemGridViewModels);
            this.Brush = this.CreateBrush(this.ColorRampItemGridViewModels);
            this.NotifyOfPropertyChange("Steps");
        }

        private void Reset()
        {
            // Create color ramps list starting with current color ramp as first entry
            this.ColorRamps = new List<ColorRamp> { this.Prepare(this.ColorRamp) };

            if (this.colorRamps != null)
            {
                // Add color ramps
                this.ColorRamps.AddRange(this.colorRamps);
            }

            // The field is set directly so that the SelectedColorRamp setter does not recolour the
            // rows before they are rebuilt.
            this.selectedColorRamp = this.ColorRamps.First();

            // Create color ramp item grid view models
            this.CreateColorRampItemGridViewModels(this.ColorRamp.Reverse());

            // Notify of changes
            this.Refresh();
        }
        #endregion
    }
}
