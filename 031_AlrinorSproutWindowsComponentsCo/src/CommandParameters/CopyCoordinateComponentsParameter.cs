using System;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Copies coordinate components of the given entities from one perspective to another; every
    /// argument is required.
    /// </summary>
    public sealed class CopyCoordinateComponentsParameter<T> where T : IEntity
    {
        private readonly IEnumerable<T> data;
        private readonly IPerspective sourcePerspective;
        private readonly IPerspective targetPerspective;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyCoordinateComponentsParameter{T}" /> class.
        /// </summary>
        /// <param name="sourcePerspective">The source perspective.</param>
        /// <param name="targetPerspective">The target perspective.</param>
        /// <param name="data">The data.</param>
        public CopyCoordinateComponentsParameter(IPerspective sourcePerspective, IPerspective targetPerspective, IEnumerable<T> data)
        {
            if (sourcePerspective == null)
            {
                throw new ArgumentNullException("sourcePerspective");
            }

            if (targetPerspective == null)
            {
                throw new ArgumentNullException("targetPerspective");
            }

            // An empty sequence passes; only null throws.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            this.sourcePerspective = sourcePerspective;
            this.targetPerspective = targetPerspective;
            // Stored without copying, so a lazy sequence is enumerated whenever Data is read, and
            // changes to the source show through.
            this.data = data;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public IEnumerable<T> Data
        {
            get
            {
                return data;
            }
        }
        /// <summary>
        /// Gets the source perspective.
        /// </summary>
        /// <value>The source perspective.</value>
        public IPerspective SourcePerspective
        {
            get
            {
                return sourcePerspective;
            }
        }

        /// <summary>
        /// Gets the target perspective.
        /// </summary>
        /// <value>The target perspective.</value>
        public IPerspective TargetPerspective
        {
            get
            {
                return targetPerspective;
            }
        }
    }
}
