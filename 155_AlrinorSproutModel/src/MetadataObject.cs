/*
 * Describes an object type through a name-keyed dictionary of property metadata that a derived
 * class supplies. On top of it, it offers cached filtered views of those properties, name and
 * lambda lookups, and per-property validation. The four views are built from Properties on first
 * read and then kept, so Properties must be complete before any view is first used.
 */
namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    public abstract class MetadataObject
    {
        /// <summary>
        /// Each Lazy holds a list copied from Properties on first access; properties added or
        /// removed later do not show up in that view.
        /// </summary>
        private readonly Lazy<IEnumerable<IPropertyMetadata>> contractProperties;
        private readonly Lazy<IEnumerable<IPropertyMetadata>> metadataProviders;
        private readonly Lazy<IEnumerable<IPropertyMetadata>> enumerableMetadataProviders;
        private readonly Lazy<IEnumerable<IPropertyMetadata>> dictionaryMetadataProviders;

        public abstract Type InterfaceType { get; }

        public abstract IDictionary<string, IPropertyMetadata> Properties { get; }

        public abstract bool AreInterfaceEqual(object a, object b);

        protected MetadataObject()
        {
            // The lambdas only capture this, so the virtual Properties is read on first access
            // after the derived constructor has run, not while this constructor executes.
            this.contractProperties = new Lazy<IEnumerable<IPropertyMetadata>>(() =>
                this.Properties.Values.Where(p => !p.IsEnumerable && p.PropertyType.IsInterface).ToList());

            this.metadataProviders = new Lazy<IEnumerable<IPropertyMetadata>>(() =>
                    this.Properties.Values.Where(p => p.IsMetadataProvider).ToList());

            this.enumerableMetadataProviders = new Lazy<IEnumerable<IPropertyMetadata>>(() =>
                    this.Properties.Values.Where(p => p.IsEnumerableMetadataProvider).ToList());

            this.dictionaryMetadataProviders = new Lazy<IEnumerable<IPropertyMetadata>>(() =>
                    this.Properties.Values.Where(p => p.IsDictionaryMetadataProvider).ToList());
        }

        public virtual Type BareType => null;

        public virtual Type DomType => null;

        /// <summary>
        /// The constraints on the object as a whole; none unless a derived class names them.
        /// </summary>
        public virtual IEnumerable<object> Constraints => Enumerable.Empty<object>();

        /// <summary>
        /// Holds properties that are not enumerable and whose declared type is an interface; a
        /// property whose IsEnumerable flag is set is left out even if its type is an interface.
        /// </summary>
        public IEnumerable<IPropertyMetadata> ContractProperties => this.contractProperties.Value;

        public IEnumerable<IPropertyMetadata> MetadataProviderProperties => this.metadataProviders.Value;

        public IEnumerable<IPropertyMetadata> EnumerableMetadataProviderProperties => this.enumerableMetadataProviders.Value;

        public IEnumerable<IPropertyMetadata> DictionaryMetadataProviderProperties => this.dictionaryMetadataProviders.Value;

        /// <summary>
        /// The metadata of the named property; throws when there is none.
        /// </summary>
        public IPropertyMetadata GetProperty<TProperty>(string name)
        {
            return this.Properties[name];
        }

        public bool TryGetProperty<T, TProperty>(
            Expression<Func<T, TProperty>> propertyLambda,
            out IPropertyMetadata propertyMetadata)
        {
            if (propertyLambda == null)
            {
                throw new ArgumentNullException(nameof(propertyLambda));
            }

            // Only the outermost member name of the lambda body is used: x => x.Name looks up
            // "Name", and x => x.Address.City looks up "City". A body that is not a member access,
            // such as a method call, fails the cast and throws.
            return this.Properties.TryGetValue(
                ((MemberExpression)propertyLambda.Body).Member.Name,
                out propertyMetadata);
        }

        public string ValidateProperty(
            object source,
            string columnName)
        {
            IPropertyMetadata propertyMetadata;

            // An unknown column returns null, the same result as a value that passes, so the
            // return value cannot tell the two apart.
            if (!this.Properties.TryGetValue(columnName, out propertyMetadata))
            {
                return null;
            }

            var value = propertyMetadata.Get(source);
            if (!propertyMetadata.CheckedConstraints.AreSatisfied(value))
            {
                return propertyMetadata.CheckedConstraints.Message;
            }

            return null;
        }
    }
}
