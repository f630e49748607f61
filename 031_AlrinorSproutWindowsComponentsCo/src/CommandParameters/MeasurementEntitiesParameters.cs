namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom;
    using System.Collections.Generic;

    /// <summary>
    /// The <see cref="MeasurementEntitiesParameters" /> class to  contains the measurement entities.
    /// </summary>
    public class MeasurementEntitiesParameters : GenericCommandParameters
    {
        /// <summary>
        /// The _measurement entities.
        /// </summary>
        private IEnumerable<MeasurementEntity> _measurementEntities;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementEntitiesParameters"/> class, with the document context and the measurement entities.
        /// </summary>
        /// <param name="documentContext">
        /// The document context.
        /// </param>
        /// <param name="measurementEntities">
        /// The measurement entities.
        /// </param>
        public MeasurementEntitiesParameters(IDocumentContext documentContext, IEnumerable<MeasurementEntity> measurementEntities)
            : base(documentContext)
        {
            // Null is stored as given; there is no check here.
            this.MeasurementEntities = measurementEntities;
        }

        /// <summary>
        /// Gets or sets the measurement entities.
        /// </summary>
        public IEnumerable<MeasurementEntity> MeasurementEntities
        {
            get
            {
                return this._measurementEntities;
            }

            set
            {
                // The setter lets a handler replace or clear the selection after construction.
                this._measurementEntities = value;
            }
        }
    }
}
