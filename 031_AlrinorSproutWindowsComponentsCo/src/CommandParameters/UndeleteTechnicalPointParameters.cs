using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// This class represents the parameters for the undelete solution points command.
    /// </summary>
    public class UndeleteTechnicalPointParameters : BaseCommandParameters
    {
        /// <summary>
        /// Neither argument is checked here; the point collection is kept as given and can be
        /// replaced later through the setter.
        /// </summary>
        public UndeleteTechnicalPointParameters(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
            : base(documentContext)
        {
            TechnicalPoints = technicalPoints;
        }

        public IEnumerable<ITechnicalPoint> TechnicalPoints { get; set; }
    }
}
