using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Coding
{
    /// <summary>
    /// Represents a code container type.
    /// </summary>
    public interface ICodeContainer : INotifyPropertyChangedEx, ISproutDomainViewModel
    {
        /// <summary>
        /// Gets / Sets the string representation of a CodeInfo instance.
        /// </summary>
        /// <value>
        /// The code summary.
        /// </value>
        string CodeAttributeSummary { get; set; }

        /// <summary>
        /// Defines the selected value for a codes collection. 
        /// </summary>
        /// <value>
        /// The selected code.
        /// </value>
        object SelectedCode { get; set; }

        /// <summary>
        /// Defines the list of available codes.
        /// </summary>
        /// <value>
        /// The codes available.
        /// </value>
        IList<object> AvailableCodes { get; set; }

        /// <summary>
        /// Returns the code.
        /// </summary>
        List<ICodeInstance> CodeInstanceContainer { get; set; }

        /// <summary>
        /// Represents the point's code.
        /// </summary>
        ICodeInstance CodeInstance { get; }
    }
}
