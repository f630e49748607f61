using System;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Model.Cache;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Dom.Extended.Coding
{
    /// <summary>
    /// A extended merger for ICode.
    /// </summary>
    public sealed class ExtendedCode : ExtendedDomainObject
    {
        /// <summary>
        /// The default feature style to apply no feature style is available.
        /// </summary>
        private static readonly IFeatureStyle DefaultFeatureStyle = new FeatureStyle().AsReadOnly();

        #region Fields
        private readonly ICode code;
        /// <summary>
        /// Both values are computed once on first read and cached, so later changes to the code's
        /// style or the tables are not reflected.
        /// </summary>
        private readonly Lazy<string> lineStyleDefinition;
        private readonly Lazy<string> lineStyleName;

        #endregion

        #region Properties
        /// <summary>
        /// Gets the line style definition from the code.
        /// </summary>
        public String LineStyleDefinition
        {
            get { return this.lineStyleDefinition.Value; }
        }

        /// <summary>
        /// Content the string representation of <see cref="IFeatureStyle.LineStyleName"/>.
        /// </summary>
        public String LineStyleName
        {
            get { return this.lineStyleName.Value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedCode"/> class.
        /// </summary>
        /// <param name="code">The underlying <paramref name="code"/>.</param>
        /// <param name="perspective">The containing perspective for accessing the storage and environment.</param>
        public ExtendedCode(ICode code, IPerspective perspective)
            : this(code, null, perspective)
        {
            // intentionally left empty
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedCode"/> class.
        /// </summary>
        /// <param name="code">The underlying <paramref name="code"/>.</param>
        /// <param name="codeTable">The containing <see cref="CodeTable"/> for the <paramref name="code"/>.</param>
        /// <param name="perspective">The containing perspective for accessing the storage and environment.</param>
        public ExtendedCode(ICode code, ICodeTable codeTable, IPerspective perspective)
            : base(perspective)
        {
            this.code = code ?? throw new ArgumentNullException(nameof(code));
            // The code's own line style name wins; only when it is null does the name come from
            // the stroke pattern. With no style at all, the read-only default style supplies the
            // pattern.
            this.lineStyleName = new Lazy<string>(() =>
            {
                return this.code.Style?.LineStyleName
                       ?? StrokePattern.GetPatternName((this.code.Style ?? DefaultFeatureStyle).StrokePattern);
            });

            this.lineStyleDefinition = new Lazy<string>(() =>
            {
                // The code table is searched first and the library line styles only when it has no
                // match, so a table entry shadows a library entry of the same name. Both
                // comparisons are ordinal and case-sensitive, unlike the road element name check.
                var lineStyle = codeTable?.LineStyles?.FirstOrDefault(ls => string.Equals(ls.Name, this.lineStyleName.Value))
                                ?? ((QueryCache)this.Perspective.QueryCache).LibraryLineStyles.FirstOrDefault(ls => String.Equals(ls.Name, this.lineStyleName.Value));
                // No match in either source yields an empty definition rather than null, so
                // callers can use the value without a null check.
                if (lineStyle == null)
                {
                    return String.Empty;
                }

                return lineStyle.Definition;
            });
        }
        #endregion

    }
}
