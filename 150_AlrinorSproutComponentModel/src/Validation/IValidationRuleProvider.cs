/*
 * Contract supplying validation rules as a sequence of ValidationRuleContainer objects.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.ComponentModel.Validation;

public interface IValidationRuleProvider
{
    IEnumerable<ValidationRuleContainer> GetValidationRules();
}
