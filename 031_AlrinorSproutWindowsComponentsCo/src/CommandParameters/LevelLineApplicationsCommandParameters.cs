namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom.Level.Applications;
    using System.Collections.Generic;

    /// <summary>
    /// The <see cref="LevelLineApplicationsCommandParameters" /> class represents the parameters contians the levelline applications.
    /// </summary>
    public class LevelLineApplicationsCommandParameters : GenericCommandParameters
    {
        /// <summary>
        /// The _level line applications.
        /// </summary>
        private IEnumerable<ILevelLineApplication> _levelLineApplications;

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelLineApplicationsCommandParameters"/> class, with  document Context and the select object.
        /// </summary>
        /// <param name="documentContext">
        /// The document context.
        /// </param>
        /// <param name="levelLineApplications">
        /// The level line applications.
        /// </param>
        public LevelLineApplicationsCommandParameters(IDocumentContext documentContext, IEnumerable<ILevelLineApplication> levelLineApplications)
            : base(documentContext)
        {
            // Null is stored as given; there is no check, unlike ImagesParameters.
            this.LevelLineApplications = levelLineApplications;
        }

        /// <summary>
        /// Gets or sets the level line applications.
        /// </summary>
        public IEnumerable<ILevelLineApplication> LevelLineApplications
        {
            get
            {
                return this._levelLineApplications;
            }

            set
            {
                // The setter lets a handler replace the selection after construction, including
                // with null.
                this._levelLineApplications = value;
            }
        }
    }
}
