using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Cogo.ViewModels
{
    /// <summary>
    /// view model interface for the results
    /// </summary>
    public interface ICogoResultViewModel : IDataValidator
    {
        /// <summary>
        /// gets the output/graphical elements of the visual result
        /// </summary>
        IList<Identifyable> GraphicalResults { get; }

        /// <summary>
        /// Gets the cogo application that creates this visual results
        /// </summary>
        CogoApplication GetCogoApplication(bool includeAllResults);
    }
}
