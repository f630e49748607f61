namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using System;

    /// <summary>
    /// The <see cref="CreateGNSSVRSCommandParameters"/> class represents the parameters passed to 
    /// the create GNSS station command. 
    /// </summary>
    public sealed class CreateGNSSVRSCommandParameters : BaseCommandParameters
    {
        /// <summary>
        /// Field to store the GNSS data provider.
        /// </summary>
        private readonly string gnssDataProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateGNSSVRSCommandParameters"/> class.
        /// </summary>
        /// <param name="documentContext"> The current document context. </param>
        public CreateGNSSVRSCommandParameters(IDocumentContext documentContext)
            : base(documentContext)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateGNSSVRSCommandParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="gnssDataProvider">The GNSS data provider.</param>
        public CreateGNSSVRSCommandParameters(IDocumentContext documentContext, string gnssDataProvider)
            : base(documentContext)
        {
            // Only a null provider is rejected; an empty string is accepted. The exception type is
            // ArgumentException, not ArgumentNullException.
            this.gnssDataProvider = gnssDataProvider ?? throw new ArgumentException("Please enter a name.");
        }

        /// <summary>
        /// Gets the GNSS data provider.
        /// </summary>
        /// <value> The GNSS data provider. </value>
        public string GNSSDataProvider
        {
            // Null when the single-argument constructor was used, since that path never assigns
            // the field.
            get { return this.gnssDataProvider; }
        }
    }
}
