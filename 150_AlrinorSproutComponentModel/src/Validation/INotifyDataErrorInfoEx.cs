/*
 * Adds to INotifyDataErrorInfo a method that signals error changes by property name.
 */
using System.ComponentModel;

namespace Alrinor.Sprout.ComponentModel.Validation;

public interface INotifyDataErrorInfoEx : INotifyDataErrorInfo
{
    void NotifyOfErrorChange(string propertyName);
}
