/*
 * Contract for an object that exposes one read-only ValidationContext property.
 */
namespace Alrinor.Sprout.ComponentModel.Validation;

public interface IValidationAggregator
{
    ValidationContext ValidationContext { get; }
}
