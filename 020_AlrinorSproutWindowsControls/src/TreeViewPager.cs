/*
 * Defines a templated paging control with first, previous, next and last buttons and a label, each
 * expected under its part name in the control template. The constructor calls Initialize. The
 * navigation handlers take the RoutedEventHandler signature, so they can be attached to the
 * buttons' Click events. PositionChanged is exposed as an EventHandler<EventArgs> that hosts can
 * subscribe to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// Each part name must match the x:Name of the element in the control template; the attributes
    /// themselves are metadata only.
    /// </summary>
    [TemplatePart(Name = "buttonBack_PART", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "buttonFirst_PART", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "buttonForward_PART", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "buttonLast_PART", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "label_PART", Type = typeof(Label))]
    public class TreeViewPager : Control
    {
        #region Methods

        public void BringIntoCurrentPage(int index)
        {
        }

        #endregion

        #region Methods

        public override void OnApplyTemplate()
        {
        }

        internal void GoToFirstPage(object sender, RoutedEventArgs e)
        {
        }

        internal void GoToLastPage(object sender, RoutedEventArgs e)
        {
        }

        internal void GoToNextPage(object sender, RoutedEventArgs e)
        {
        }

        internal void GoToPreviousPage(object sender, RoutedEventArgs e)
        {
        }

        internal void SetLabelPattern(string newLabelPattern)
        {
        }

        internal void SetSizeAndReset(int newPageSize)
        {
        }

        /// <summary>
        /// Unlike the single-argument overload, this one also takes the size of the whole list and
        /// a new label pattern.
        /// </summary>
        internal void SetSizeAndReset(int originalListSize, int newPageSize, string newLabelPattern)
        {
        }

        private void Initialize()
        {
        }

        #endregion

        #region Constructors

        public TreeViewPager()
        {
            Initialize();
        }

        #endregion

        #region Events

        public event EventHandler<EventArgs> PositionChanged;
        #endregion

        #region Properties

        public int CurrentPosition
        {
            get
            {
                return 0;
            }
        }
        #endregion

        #region Data

        private ButtonBase backButton;
        private ButtonBase firstButton;
        private ButtonBase forwardButton;
        private ButtonBase lastButton;
        private int currentPosition;
        private bool isPagerVisible;
        private Label label;
        private string labelPattern;
        private int pageSize;
        private int totalSize;
        #endregion
    }
}
