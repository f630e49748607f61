/*
 * Turns numeric constraints declared in metadata into validation rules for one metadata provider
 * instance. For each metadata object, the constraints are scanned once into a list of factories,
 * which is cached under that object's identity. Each later `GetRules` call runs the cached
 * factories against the given provider. Each resulting rule reads the constrained property from
 * that provider when it is checked. It returns the constraint's message if the value fails and an
 * empty string if it passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// A helper class producing validation rules based on data model metadata
    /// </summary>
    public abstract class MetadataValidation
    {
        /// <summary>
        /// The validation cache.
        /// </summary>
        private static readonly SyncedDictionary<MetadataObject, List<Func<IMetadataProvider, ValidationRuleContainer>>> RulesProvider =
            new SyncedDictionary<MetadataObject, List<Func<IMetadataProvider, ValidationRuleContainer>>>(IdentityComparer<MetadataObject>.Instance);

        /// <summary>
        /// Gets the list of validation rules for a given meta data provider.
        /// </summary>
        /// <param name="metadataProvider">The meta data provider instance. This can also be a meta object descriptor or a static meta data object.</param>
        /// <returns>The collection of validation rules provided by the constraints defined by the meta data.</returns>
        public static ICollection<ValidationRuleContainer> GetRules(IMetadataProvider metadataProvider)
        {
            // This check comes before the cache lookup because `Metadata` is read from the
            // argument.
            if (metadataProvider == null)
            {
                throw new ArgumentNullException("metadataProvider");
            }

            // Cache lookups compare `MetadataObject` keys by identity, so distinct but equal
            // metadata objects each get their own factory list.
            var ruleProvider = RulesProvider.GetOrAdd(metadataProvider.Metadata, metadata =>
                {
                    var validationRuleProviders = new List<Func<IMetadataProvider, ValidationRuleContainer>>();

                    // Each constraint adds at most one factory. Equality constraints add none. The
                    // numeric types are tried in a fixed order, and the first type whose
                    // constraint kind matches wins. For example, `IsGreaterConstraint<int>` fails
                    // the `byte`, `sbyte`, `short` and `ushort` tries and then adds one factory at
                    // the `int` try. A checkable constraint of any other kind or type adds no
                    // rule.
                    foreach (var constraint in metadata.Constraints.OfType<ICheckableConstraint>())
                    {
                        // binary operator checks
                        if (constraint is EqualsConstraint)
                        {
                            // not implemeted, because we do not know the comparand...
                        }
                        else if (constraint is NotEqualsConstraint)
                        {
                            // not implemented, because we do not know the comparand...
                        }
                        else if (TryAddNumericValidationRules<byte>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<sbyte>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<short>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<ushort>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<int>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<uint>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<long>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<ulong>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<float>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                        else if (TryAddNumericValidationRules<double>(constraint, constraint.Property, validationRuleProviders))
                        {
                        }
                    }

                    return validationRuleProviders;
                });

            // Each call runs every cached factory against the current provider, so the returned
            // rules are new objects bound to this instance. The list's count equals the number of
            // constraints that matched.
            var validationProviders = new List<ValidationRuleContainer>(ruleProvider.Count);

            foreach (var validationRuleProvider in ruleProvider)
            {
                validationProviders.Add(validationRuleProvider(metadataProvider));
            }

            return validationProviders;
        }

        private static string CheckConstraint<T>(ICheckableConstraint<T> constraint, object owner, object property)
        {
            // This is an unboxing cast, so the property value must be exactly of type `T`. A
            // `short` value under an `int` constraint, or a null value, makes the cast throw.
            T value = (T)((IPropertyMetadata)property).Get(owner);

            if (!constraint.IsSatisfied(value))
            {
                return constraint.Message;
            }

            return string.Empty;
        }

        private static bool TryAddNumericValidationRules<T>(object constraint, object property,
            ICollection<Func<IMetadataProvider, ValidationRuleContainer>> validationRuleProviders)
            where T : struct, IComparable, IConvertible
        {
            // `as` yields null when the constraint is not this kind with this exact `T`.
            // `TryAddValidationRule` then returns false, and the next kind is tried.
            if (TryAddValidationRule<T>(constraint as IsGreaterConstraint<T>, property, validationRuleProviders))
            {
                return true;
            }

            if (TryAddValidationRule<T>(constraint as IsGreaterEqualConstraint<T>, property, validationRuleProviders))
            {
                return true;
            }

            if (TryAddValidationRule<T>(constraint as IsLessConstraint<T>, property, validationRuleProviders))
            {
                return true;
            }

            if (TryAddValidationRule<T>(constraint as IsLessEqualConstraint<T>, property, validationRuleProviders))
            {
                return true;
            }

            if (TryAddValidationRule<T>(constraint as PositiveConstraint<T>, property, validationRuleProviders))
            {
                return true;
            }

            if (TryAddValidationRule<T>(constraint as StrictlyPositiveConstraint<T>, property, validationRuleProviders))
            {
                return true;
            }

            // False here sends `GetRules` on to the next numeric type.
            return false;
        }

        private static bool TryAddValidationRule<T>(ICheckableConstraint<T> constraint, object property,
            ICollection<Func<IMetadataProvider, ValidationRuleContainer>> validationRuleProviders)
        {
            var propertyMetadata = ((IPropertyMetadata)property);
            var validationConstraint = constraint;

            // Null means the `as` cast in the caller found no match, so nothing is added.
            if (validationConstraint == null)
            {
                return false;
            }

            // The factory captures this constraint and property. The provider `r` is supplied
            // later by `GetRules`, so one cached factory serves every instance that shares the
            // metadata.
            validationRuleProviders.Add(r =>
            {
                // The rule targets the named property on the validated object itself.
                var validationTargetPath = new ValidationTargetPath(ObjectPath.Self);
                validationTargetPath.TargetProperties.Add(propertyMetadata.Name);
                // The check is deferred in a lambda, so the property is read again each time the
                // rule is evaluated rather than when the rule is created.
                return new ValidationRuleContainer(
                    r,
                    () => CheckConstraint(validationConstraint, r, propertyMetadata),
                    validationTargetPath);
            });

            return true;
        }
    }
}
