using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Represents a <see cref="CodeClassification"/> at view model level.
    /// </summary>
    public sealed class CodeClassificationViewModel
    {
        /// <summary>
        /// The backing field for the <see cref="AllClassifications"/> property.
        /// </summary>
        private static readonly Lazy<IList<CodeClassificationViewModel>> AllClassificationsField =
            new Lazy<IList<CodeClassificationViewModel>>(CreateList);

        /// <summary>
        /// The <see cref="CodeClassification"/>.
        /// </summary>
        private readonly CodeClassification codeClassification;

        /// <summary>
        /// The display name.
        /// </summary>
        private readonly string displayName;

        /// <summary>
        /// The image key.
        /// </summary>
        private readonly string imageKey;

        /// <summary>
        /// The <see cref="CodeClassification.Name"/>.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeClassificationViewModel"/> class.
        /// </summary>
        /// <param name="codeClassification">The <see cref="CodeClassification"/>.</param>
        /// <param name="imageKey">The image key.</param>
        private CodeClassificationViewModel(CodeClassification codeClassification, string imageKey)
        {
            // The name and display name are copied once here, so later changes to the
            // classification are not seen by this view model.
            this.codeClassification = codeClassification;
            this.displayName = codeClassification.DisplayName;
            this.imageKey = imageKey;
            this.name = codeClassification.Name;
        }

        /// <summary>
        /// Gets a collection of all classifications.
        /// </summary>
        public static IList<CodeClassificationViewModel> AllClassifications
        {
            // The list is built once, on first access, and every caller then shares the same
            // instances.
            get { return AllClassificationsField.Value; }
        }

        /// <summary>
        /// Gets the advanced classification.
        /// </summary>
        internal static CodeClassificationViewModel AdvancedClassification
        {
            // Index 0 is the advanced entry only because CreateList adds it first; reordering that
            // list swaps this property with BasicClassification.
            get { return AllClassificationsField.Value[0]; }
        }

        /// <summary>
        /// Gets the basic classification.
        /// </summary>
        internal static CodeClassificationViewModel BasicClassification
        {
            // Index 1 relies on the basic entry being the second item built by CreateList.
            get { return AllClassificationsField.Value[1]; }
        }

        /// <summary>
        /// Gets the <see cref="CodeClassification"/>.
        /// </summary>
        public CodeClassification CodeClassification
        {
            get { return this.codeClassification; }
        }

        /// <summary>
        /// Gets the <see cref="DisplayName"/>.
        /// </summary>
        public string DisplayName
        {
            get { return this.displayName; }
        }

        /// <summary>
        /// Gets the image key.
        /// </summary>
        public string ImageKey
        {
            get { return this.imageKey; }
        }

        /// <summary>
        /// Gets the <see cref="CodeClassification.Name"/>.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Creates the list.
        /// </summary>
        /// <returns>The list.</returns>
        private static IList<CodeClassificationViewModel> CreateList()
        {
            // The order of this list is part of the contract: AdvancedClassification reads index 0
            // and BasicClassification reads index 1, and grids bound to AllClassifications show
            // the entries in this order.
            return new List<CodeClassificationViewModel>
                {
                    new CodeClassificationViewModel(CodeClassification.Advanced, ImageKeys.AdvancedClassification),
                    new CodeClassificationViewModel(CodeClassification.Basic, ImageKeys.BasicClassification)
                };
        }
    }
}
