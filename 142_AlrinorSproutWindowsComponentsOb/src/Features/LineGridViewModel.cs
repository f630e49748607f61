using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// Grid row for a line feature; it shows line codes and the code instances of the line it
    /// currently holds.
    /// </summary>
    internal sealed partial class LineGridViewModel : FeatureGridViewModel
    {
        #region Construction and Destruction

        /// <summary>
        ///     Initializes a new instance of the <see cref="LineGridViewModel" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="line">The line.</param>
        /// <param name="representation">The representation.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="dateTime">The date and time.</param>
        public LineGridViewModel(DomainItemViewModelContext context, ILine line, EntityRepresentation representation, string toolTip, DateTime dateTime)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)line, representation, toolTip, dateTime)
        {
            // SetData runs again here, after the base constructor, so the line code kind and code
            // instances are filled for the initial line.
            SetData((Alrinor.Sprout.Model.IDomainObject)line);
        }

        #endregion Construction and Destruction

        #region Properties

        /// <summary>
        /// Gets the extended.
        /// </summary>
        /// <value>The extended.</value>
        public ExtendedLine ExtendedLine => (ExtendedLine) Extended;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Updates the line.
        /// </summary>
        /// <param name="modifiedLine">The modified line.</param>
        /// <exception cref="System.ArgumentNullException">modifiedLine</exception>
        public void UpdateLine(Line modifiedLine)
        {
            // The null check comes first, so a null line is reported as an ArgumentNullException
            // naming the parameter and the current line stays in place.
            if (modifiedLine != null)
                ReplaceDomainObject(modifiedLine, modifiedLine.Representation());
            else
                throw new ArgumentNullException("modifiedLine");
        }

        #endregion Methods

        #region Overrides

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        protected override void SetData(IDomainObject domainObject)
        {
            base.SetData(domainObject);

            var line = domainObject as ILine;

            // Any object that is not a line leaves the feature code kind and code instances as
            // they were, without an error.
            if (line == null)
                return;

            FeatureCodeKind = CodeKind.Line;

            CodeInstances = line.CodeInstances;
        }

        #endregion Overrides
    }
}
