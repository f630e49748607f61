using System;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Operations.Pcl
{
    public sealed partial class CreateComparisonMapOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateComparisonMapOperation"/> class with no point cloud filter.
        /// </summary>
        /// <param name="comparisonMap">The comparison map to create.</param>
        public CreateComparisonMapOperation(ComparisonMap comparisonMap)
            : base(null)
        {
            this.comparisonMap = comparisonMap ?? throw new ArgumentNullException(nameof(comparisonMap));
        }
    }
}
