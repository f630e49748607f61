using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// This class contains all cross boxing informations for external references to IDomainObjects.
    /// This bag is initialized by the boxing algorithm for external references.
    /// You may use a BoxigContext as a context bag for generic sproutDomainViewModel and property exentension behaviour.
    /// </summary>
    public sealed class BoxingContext : IValidationAggregator
    {
        /// <summary>
        /// Not read by this class; the comparer actually used is the one given to the constructor.
        /// </summary>
        private static readonly IEqualityComparer<IDomainObject> DefaultComparer = IdentityComparer<IDomainObject>.Instance;

        private readonly IDictionary<IDomainObject, ISproutDomainViewModel> boxingMap;
        private readonly Stack<IDomainObject> boxingStack;
        private readonly IDictionary<IDomainObject, ISproutDomainViewModel> cloneMap;
        private readonly IDictionary<IDomainObject, IDomainObject> committedMap;
        private readonly IEqualityComparer<IDomainObject> equalityComparer;
        private readonly ISet<IPropertyMetadata> ignoredProperties;
        private readonly ValidationContext validationContext;
        private ISproutDomainViewModel root;
        private Func<IMetadataProvider, object> extendedDomainObjectFactory;

        /// <summary>
        /// Creates a new instance that tells domain objects apart by identity, as <see cref="BoxingContextFactory.CreateDefault"/> does.
        /// </summary>
        public BoxingContext()
            : this(IdentityComparer<IDomainObject>.Instance, null)
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="equalityComparer">The equality comparer.</param>
        /// <param name="validationContext">An additional validation context for clone validation.</param>
        public BoxingContext(IEqualityComparer<IDomainObject> equalityComparer, ValidationContext validationContext)
        {
            // Ignored properties are matched by the property metadata comparer, not by the domain
            // object comparer passed in.
            this.ignoredProperties = new HashSet<IPropertyMetadata>(PropertyMetadataComparer.Instance);
            
            // All three maps share this comparer, so the factory's choice between identity and
            // entity-aware matching decides when two domain objects count as the same entry.
            this.equalityComparer = equalityComparer;
            this.boxingMap = new Dictionary<IDomainObject, ISproutDomainViewModel>(equalityComparer);
            this.boxingStack = new Stack<IDomainObject>();
            this.cloneMap = new Dictionary<IDomainObject, ISproutDomainViewModel>(equalityComparer);
            this.committedMap = new Dictionary<IDomainObject, IDomainObject>(equalityComparer);
            // The factory methods pass null; the context then collects the rules in one of its own.
            this.validationContext = validationContext ?? new ValidationContext();
        }
        
        /// <summary>
        /// Gets the boxing map.
        /// </summary>
        /// <value>The boxing map.</value>
        public IDictionary<IDomainObject, ISproutDomainViewModel> BoxingMap
        {
            get
            {
                // Returns the live map, not a copy, so callers mutate the context's state
                // directly.
                return this.boxingMap;
            }
        }

        /// <summary>
        /// Gets the boxing stack.
        /// </summary>
        /// <value>The boxing stack.</value>
        public Stack<IDomainObject> BoxingStack
        {
            get
            {
                // The live stack is exposed; callers that push must pop in the same order or later
                // lookups see a stale top.
                return this.boxingStack;
            }
        }

        /// <summary>
        /// Gets the clone map.
        /// </summary>
        /// <value>The clone map.</value>
        public IDictionary<IDomainObject, ISproutDomainViewModel> CloneMap
        {
            get
            {
                return this.cloneMap;
            }
        }

        /// <summary>
        /// Gets the commited map.
        /// </summary>
        /// <value>The commited map.</value>
        public IDictionary<IDomainObject, IDomainObject> CommittedMap
        {
            get
            {
                return this.committedMap;
            }
        }
        
        /// <summary>
        /// Gets the equality comparer.
        /// </summary>
        /// <value>The equality comparer.</value>
        public IEqualityComparer<IDomainObject> EqualityComparer
        {
            get
            {
                return this.equalityComparer;
            }
        }
        
        /// <summary>
        /// Objects on the model hosting side may need extended domain object to boxing properties to unboxing properties.
        /// This instructions provides a slot to inject a extended factory method. Will be called after creation of an new unboxed domain object instance.
        /// </summary>
        public Func<IMetadataProvider, object> ExtendedDomainObjectFactory
        {
            get
            {
                return this.extendedDomainObjectFactory;
            }
            // Null leaves the slot empty; this class never calls the factory itself.
            set
            {
                this.extendedDomainObjectFactory = value;
            }
        }

        /// <summary>
        /// Gets the properties ignored on boxing and unboxing.
        /// </summary>
        public ISet<IPropertyMetadata> IgnoredProperties
        {
            get
            {
                return this.ignoredProperties;
            }
        }

        /// <summary>
        /// Gets the additional validation context.
        /// </summary>
        /// <value>The validation context.</value>
        public ValidationContext ValidationContext
        {
            get
            {
                return this.validationContext;
            }
        }
        
		/// <summary>
		/// Gets the boxing root.
		/// </summary>
		/// <value>The boxing root.</value>
        public ISproutDomainViewModel Root
        {
            get
            {
                return this.root;
            }
            // Only code in this assembly can set the root; outside callers see it as read-only.
            internal set
            {
                this.root = value;
            }
        }
    }
}
