/*
 * Shows one color as a fill brush plus a contrasting border brush for its template. The internal
 * constructor sets DataContext to the control itself, so the template binds to CurrentBrush and
 * CurrentBorderBrush directly. Setting CurrentColor to a different value raises PropertyChanged
 * for both brushes, naming each through a member-expression lambda.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
using color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
    /// <summary>
    /// Only code in this assembly can create it, because its constructor is internal.
    /// </summary>
    public class Selector : Control, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Starts as Transparent, so both brushes are built from transparent until CurrentColor is
        /// set.
        /// </summary>
        private color color = color.Transparent;

        #endregion Fields

        #region Constructors  and Destructors
        static Selector()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(Selector),
                new FrameworkPropertyMetadata(typeof(Selector)));
        }

        /// <summary>
        /// Binding to itself lets template bindings resolve CurrentBrush and CurrentBorderBrush
        /// without an outside view model.
        /// </summary>
        internal Selector()
        {
            this.DataContext = this;
        }

        #endregion Constructors  and Destructors

        #region Public  Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public  Events

        #region Public  Properties

        /// <summary>
        /// The border brush uses the color's GetForeground result, and a new brush is built on each
        /// read.
        /// </summary>
        public Brush CurrentBorderBrush => ColorUtilities.ToBrush(this.color.GetForeground());

        public Brush CurrentBrush => ColorUtilities.ToBrush(this.color);

        #endregion Public  Properties

        #region Properties

        internal color CurrentColor
        {
            get
            {
                return this.color;
            }

            set
            {
                // An equal value raises no notifications.
                if (value == this.color)
                {
                    return;
                }

                this.color = value;

                this.NotifyOfPropertyChanged(() => this.CurrentBrush);
                this.NotifyOfPropertyChanged(() => this.CurrentBorderBrush);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Takes the name from the lambda's member body; for example, () =&gt; this.CurrentBrush
        /// raises "CurrentBrush". A body that is not a member access throws ArgumentException.
        /// </summary>
        private void NotifyOfPropertyChanged<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            if (propertyLambda == null)
            {
                throw new ArgumentNullException(nameof(propertyLambda));
            }

            if (!(propertyLambda.Body is MemberExpression))
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "Not a MemberExpression"),
                    nameof(propertyLambda));
            }

            // The event has no default handler here, so the null check is needed before invoking.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(((MemberExpression)propertyLambda.Body).Member.Name));
            }
        }
        #endregion Methods
    }
}
