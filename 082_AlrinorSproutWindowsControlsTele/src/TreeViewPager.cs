/*
 * Tracks a paging position over a list of a given length and drives first, back, forward and last
 * buttons plus a page label for it. CurrentPosition is the index of the first item on the current
 * page. Each move goes through RaisePositionChanged, which refreshes the label and button states
 * and then raises PositionChanged so the owner can load that page. The owner must call
 * SetSizeAndReset with the item count, a positive page size and a non-null pattern before the UI
 * updates, because the page arithmetic divides by the page size and formats with the pattern.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// All five parts are required; OnApplyTemplate throws InvalidOperationException when any is
    /// missing or of another type.
    /// </summary>
    [TemplatePart(Name = "buttonFirst_PART", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "buttonBack_PART", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "buttonForward_PART", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "buttonLast_PART", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "label_PART", Type = typeof(Label))]
    public class TreeViewPager : Control
    {
        private ButtonBase buttonBack;
        private ButtonBase buttonFirst;

        private ButtonBase buttonForward;
        private ButtonBase buttonLast;
        /// <summary>
        /// Stays false until the parts are fetched; UpdateUi and the reset's event wait for it.
        /// </summary>
        private bool isTemplateApplied;
        private Label label;
        private string labelPattern;
        /// <summary>
        /// Number of items being paged, not the number of pages.
        /// </summary>
        private int originalListCount;
        private int pageSize;

        static TreeViewPager()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeViewPager), new FrameworkPropertyMetadata(typeof(TreeViewPager)));
        }

        /// <summary>
        ///     Occurs when the PageSize or CurrentPosition property has been changed.
        /// </summary>
        public event EventHandler<EventArgs> PositionChanged;

        /// <summary>
        /// Zero-based index of the first item on the current page.
        /// </summary>
        public int CurrentPosition { get; private set; }

        /// <summary>
        /// Moves to the page containing the item index, and indexes outside 0 to count - 1 throw.
        /// For example, index 47 with page size 20 gives position 40.
        /// </summary>
        public void BringIntoCurrentPage(int index)
        {
            if (index < 0 || index >= originalListCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            CurrentPosition = (index / pageSize) * pageSize;
            RaisePositionChanged();
        }

        public override void OnApplyTemplate()
        {
            buttonFirst = GetTemplateChild("buttonFirst_PART") as ButtonBase;
            buttonBack = GetTemplateChild("buttonBack_PART") as ButtonBase;
            buttonForward = GetTemplateChild("buttonForward_PART") as ButtonBase;
            buttonLast = GetTemplateChild("buttonLast_PART") as ButtonBase;
            label = GetTemplateChild("label_PART") as Label;

            if (buttonFirst == null)
            {
                throw new InvalidOperationException("'buttonFirst_PART' not found in template");
            }

            if (buttonBack == null)
            {
                throw new InvalidOperationException("'buttonBack_PART' not found in template");
            }

            if (buttonForward == null)
            {
                throw new InvalidOperationException("'buttonForward_PART' not found in template");
            }

            if (buttonLast == null)
            {
                throw new InvalidOperationException("'buttonLast_PART' not found in template");
            }

            if (label == null)
            {
                throw new InvalidOperationException("'label_PART' not found in template");
            }

            buttonFirst.Click += GoToFirstPage;
            buttonBack.Click += GoToPreviousPage;
            buttonForward.Click += GoToNextPage;
            buttonLast.Click += GoToLastPage;

            isTemplateApplied = true;

            // The first update after templating draws the label and buttons and lets the owner
            // load the current page.
            RaisePositionChanged();
        }

        internal void GoToFirstPage(object sender, RoutedEventArgs e)
        {
            CurrentPosition = 0;
            RaisePositionChanged();
        }

        internal void GoToLastPage(object sender, RoutedEventArgs e)
        {
            // For example, 45 items with page size 20 give 40, while 40 items also give 40, which
            // equals the count and so steps back to 20.
            var newPosition = (originalListCount / pageSize) * pageSize;

            if (newPosition == originalListCount)
            {
                newPosition -= pageSize;
            }

            CurrentPosition = newPosition;

            RaisePositionChanged();
        }

        internal void GoToNextPage(object sender, RoutedEventArgs e)
        {
            // Advances only if the next page would start before the end: at position 40 of 45
            // items with page size 20, 60 is not below 45, so nothing happens.
            if (CurrentPosition + pageSize < originalListCount)
            {
                CurrentPosition += pageSize;

                RaisePositionChanged();
            }
        }

        internal void GoToPage(int pageIndex)
        {
            // The page index becomes a start position clamped to 0 to count - 1, so page 1 with
            // page size 20 gives 20. No event is raised if the position is unchanged.
            var newPosition = System.Math.Max(0, System.Math.Min(pageIndex * pageSize, originalListCount - 1));

            if (CurrentPosition != newPosition)
            {
                CurrentPosition = newPosition;

                RaisePositionChanged();
            }
        }

        internal void GoToPreviousPage(object sender, RoutedEventArgs e)
        {
            if (CurrentPosition > 0)
            {
                CurrentPosition -= pageSize;
                RaisePositionChanged();
            }
        }

        internal void SetLabelPattern(string newLabelPattern)
        {
            if (newLabelPattern == null)
            {
                throw new ArgumentNullException(nameof(newLabelPattern));
            }

            labelPattern = newLabelPattern;

            UpdateUi();
        }

        /// <summary>
        /// Clamps the position into the list, so position 40 with a new count of 0 becomes 0, and
        /// raises PositionChanged only once the template is applied.
        /// </summary>
        internal void SetSizeAndReset(int newPageSize)
        {
            pageSize = newPageSize;

            if (isTemplateApplied)
            {
                CurrentPosition = System.Math.Max(0, System.Math.Min(CurrentPosition, originalListCount - 1));
                RaisePositionChanged();
            }
        }

        internal void SetSizeAndReset(int originalListSize, int newPageSize, string newLabelPattern)
        {
            // A null pattern throws before any state changes.
            if (newLabelPattern == null)
            {
                throw new ArgumentNullException(nameof(newLabelPattern));
            }

            originalListCount = originalListSize;
            labelPattern = newLabelPattern;
            SetSizeAndReset(newPageSize);
        }

        private void RaisePositionChanged()
        {
            // Label and buttons are updated before the owner's handlers run.
            UpdateUi();
            PositionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateUi()
        {
            if (!isTemplateApplied)
            {
                return;
            }

            // The pattern receives the one-based current page and the page count: 45 items, page
            // size 20 and position 40 give 3 and 3.
            var textBlock = new TextBlock
            {
                Text = string.Format(CultureInfo.CurrentCulture, labelPattern, (CurrentPosition / pageSize) + 1, ((originalListCount - 1) / pageSize) + 1)
            };

            label.Content = textBlock;

            buttonFirst.IsEnabled = CurrentPosition > 0;
            buttonBack.IsEnabled = CurrentPosition > 0;

            // Start of the last page, computed as in GoToLastPage; forward and last stay enabled
            // while the position is before it.
            var lastFirstPage = (originalListCount / pageSize) * pageSize;

            if (lastFirstPage == originalListCount)
            {
                lastFirstPage -= pageSize;
            }

            buttonForward.IsEnabled = CurrentPosition < lastFirstPage;
            buttonLast.IsEnabled = CurrentPosition < lastFirstPage;
        }
    }
}
