using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence.Properties;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    /// <summary>
    /// Class that validates the code against regions.
    /// </summary>
    public sealed class AttributeRegionFilter : ICodeClassificationRule
    {
        #region Members
        /// <summary>
        /// Contains the collection of allowed <see cref="CodeAttributeRegion"/>s.
        /// </summary>
        private IList<CodeAttributeRegion> allowedAttributeRegions;

        /// <summary>
        /// Contains the collection of not allowed <see cref="CodeAttributeRegion"/>s.
        /// </summary>
        private IEnumerable<CodeAttributeRegion> notAllowedAttributeRegions;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="AttributeRegionFilter"/> class.
        /// </summary>
        /// <param name="codeAttributeRegions"> Region of attribute. </param>
        public AttributeRegionFilter(params CodeAttributeRegion[] codeAttributeRegions)
        {
            // The params array is copied, so later changes to the caller's array do not alter the
            // allowed set. Duplicate regions are kept as given.
            this.AllowedAttributeRegions = new List<CodeAttributeRegion>(
                                    (IEnumerable<CodeAttributeRegion>)codeAttributeRegions);

            // Every enum value that was not passed in becomes not allowed. With regions A and B
            // passed out of A, B and C, this list holds only C.
            this.NotAllowedAttributeRegions = new List<CodeAttributeRegion>(
                                            ((IEnumerable<CodeAttributeRegion>)typeof(CodeAttributeRegion).
                                            GetEnumValues()).AsQueryable().OfType<CodeAttributeRegion>().Except(codeAttributeRegions));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the collection of allowed <see cref="CodeAttributeRegion"/>s.
        /// </summary>
        public IList<CodeAttributeRegion> AllowedAttributeRegions
        {
            get { return this.allowedAttributeRegions; }
            private set
            {
                this.allowedAttributeRegions = value;
            }
        }

        /// <summary>
        /// Gets a description for the classification rule.
        /// </summary>
        public string Description
        {
            get
            {
                var regionsString = string.Empty;

                // The null check matters only if the collection could be missing; the constructor
                // always sets it.
                if (this.AllowedAttributeRegions != null)
                {
                    // Each region is shown by its translated name, joined with commas, so the
                    // message follows the translation provider.
                    regionsString = string.Join(", ", this.AllowedAttributeRegions.Select(r => r.GetTranslation()));
                }

                return string.Format(Resources.AttributeRegionFilter_Description, regionsString);
            }
        }

        /// <summary>
        /// Gets a unique name for the classification rule.
        /// </summary>
        public string Name { get { return "AttributeRegionFilterRule"; } }

        /// <summary>
        /// Gets or sets the collection of not allowed <see cref="CodeAttributeRegion"/>s.
        /// </summary>
        public IEnumerable<CodeAttributeRegion> NotAllowedAttributeRegions
        {
            get { return this.notAllowedAttributeRegions; }
            set { this.notAllowedAttributeRegions = value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Checks if the specified <paramref name="code"/> is compliant to this specific rule.
        /// </summary>
        /// <param name="code"> <see cref="ICode"/> that will be checked for compliance. </param>
        /// <returns> True, if code attribute regions sub set of allowed regions. </returns>
        public bool IsCompliant(ICode code)
        {
            // A null code is never compliant and returns false before the attributes are read.
            if (code == null)
            {
                return false;
            }

            // A null attribute list is compliant; otherwise every attribute's value region must
            // appear in the allowed list, and an empty list passes. Only the allowed list is
            // consulted here, so changing NotAllowedAttributeRegions does not change the result.
            return code.Attributes == null
                                ? true : code.Attributes.All(a => this.AllowedAttributeRegions.Contains(a.ValueRegion));
        }
        #endregion
    }
}
