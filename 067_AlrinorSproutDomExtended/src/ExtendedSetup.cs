using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended
{
    /// <summary>
    /// Extension class of <see cref="ISetup"/>
    /// </summary>
    public class ExtendedSetup : ExtendedDomainObject
    {
        /// <summary>
        /// Held for the object's whole life; never null, since the constructor rejects a null
        /// setup.
        /// </summary>
        readonly ISetup setup;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedSetup"/> class.
        /// </summary>
        /// <param name="setup">The setup.</param>
        /// <param name="perspective">The perspective.</param>
        public ExtendedSetup(ISetup setup, IPerspective perspective)
            : base(perspective)
        {
            if (setup == null)
            {
                throw new ArgumentNullException("setup");
            }

            this.setup = setup;
            // Runs only after the null check and field assignment, so the aggregator is always
            // given a non-null setup.
            TrySetValidationAggregator(setup);
        }

        /// <summary>
        /// Gets a value indicating whether the setup has a technical point("2TP") station setup.
        /// </summary>
        public bool HasTechnicalPoint
        {
            // True when any technical point object is present; its contents are not inspected.
            get { return setup.TechnicalPoint != null; }
        }
    }
}
