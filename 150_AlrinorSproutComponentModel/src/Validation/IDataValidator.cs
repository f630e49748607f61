/*
 * Validator combining error notification, validation aggregation and a settable IsValidating flag.
 */
using System.ComponentModel;

namespace Alrinor.Sprout.ComponentModel.Validation;

public interface IDataValidator : INotifyDataErrorInfoEx, INotifyDataErrorInfo, IValidationAggregator
{
    bool IsValidating { get; set; }
}
