#region Using Directives

using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;

#endregion

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    ///     View model for a line style in the line style grid.
    /// </summary>
    public sealed class LineStyleGridViewModel : DomainItemViewModel
    {

        /// <summary>
        ///     Definition property backing field.
        /// </summary>
        private String _definition;

        /// <summary>
        ///     Description property backing field.
        /// </summary>
        private String _description;

        /// <summary>
        ///     LineStyle property backing field.
        /// </summary>
        private ILineStyle _lineStyle;

        /// <summary>
        ///     Source property backing field.
        /// </summary>
        private String _source;

        /// <summary>
        ///     Initializes a new instance of <see cref="LineStyleGridViewModel" />.
        /// </summary>
        /// <param name="context">The <see cref="DomainItemViewModelContext" /> to use.</param>
        /// <param name="lineStyle">The line style.</param>
        public LineStyleGridViewModel(DomainItemViewModelContext context, ILineStyle lineStyle)
            : base(context, (IDomainObject)lineStyle)
        {
            // The base constructor already received the line style; this call copies its values
            // into the row properties.
            SetLineStyle(lineStyle);
        }

        /// <summary>
        ///     Gets the definition.
        /// </summary>
        public String Definition
        {
            get
            {
                return _definition;
            }

            // These setters only store the value and raise no change notification, so a bound grid
            // cell is not told of a new value by this class.
            private set
            {
                _definition = value;
            }
        }

        /// <summary>
        ///     Gets the description.
        /// </summary>
        public String Description
        {
            get
            {
                return _description;
            }

            private set
            {
                _description = value;
            }
        }

        /// <summary>
        ///     Gets the line style.
        /// </summary>
        public ILineStyle LineStyle
        {
            get
            {
                return _lineStyle;
            }

            private set
            {
                _lineStyle = value;
            }
        }

        /// <summary>
        ///     Gets the source.
        /// </summary>
        public String Source
        {
            get
            {
                return _source;
            }

            private set
            {
                _source = value;
            }
        }

        /// <summary>
        ///     Updates the line style view model and provides the new line style.
        /// </summary>
        /// <param name="modifiedLineStyle">The modified line style.</param>
        /// <param name="entityRepresentation">The line style entity representation.</param>
        public void UpdateLineStyle(LineStyle modifiedLineStyle, EntityRepresentation entityRepresentation)
        {
            // The base replacement calls back into OnReplaceDomainObject, which refreshes the
            // displayed values.
            ReplaceDomainObject(modifiedLineStyle, entityRepresentation);
        }

        /// <summary>
        ///     Replaces the current domain object with a modified version.
        /// </summary>
        /// <param name="oldObject">The current version of the domain object.</param>
        /// <param name="newObject">The modified version of the domain object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The base replacement runs before the displayed values are refreshed from the new
            // object.
            base.OnReplaceDomainObject(oldObject, newObject);

            // Only an ILineStyle can arrive here; the cast throws InvalidCastException if any
            // other domain object is swapped in.
            SetLineStyle((ILineStyle)newObject);
        }

        /// <summary>
        ///     Resets the data.
        /// </summary>
        private void Reset()
        {
            // Name is declared on the base class; it is reset with the other values.
            Name = string.Empty;
            Definition = string.Empty;
            Description = string.Empty;
            Source = string.Empty;
        }

        /// <summary>
        ///     Sets the line style.
        /// </summary>
        /// <param name="newLineStyle">The new line style.</param>
        private void SetLineStyle(ILineStyle newLineStyle)
        {
            // Clear all displayed values first so that a null line style leaves empty strings
            // rather than values from the previous style.
            Reset();

            LineStyle = newLineStyle;

            // A null line style is allowed; the row then shows empty text for name, definition,
            // description and source.
            if (LineStyle != null)
            {
                Name = LineStyle.Name;
                Definition = LineStyle.Definition;
                Description = LineStyle.Description;
                // Source stays null, not empty, when the style has no data source, because the
                // reset value is overwritten by the null-conditional result.
                Source = LineStyle.DataSource()?.Name;
            }
        }
    }
}
