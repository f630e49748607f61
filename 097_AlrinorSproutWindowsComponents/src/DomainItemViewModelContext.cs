using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;

namespace Alrinor.Sprout.Windows.Components
{
    public class DomainItemViewModelContext
    {
        static DomainItemViewModelContext()
        {
            // Create an empty DomainItemViewModelContext.
            Empty = new DomainItemViewModelContext();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainItemViewModelContext"/> class with a default boxing context.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public DomainItemViewModelContext(IDocumentContext documentContext)
            : this(documentContext, BoxingContextFactory.CreateDefault())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainItemViewModelContext"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="boxingContext">The boxing context.</param>
        public DomainItemViewModelContext(IDocumentContext documentContext, BoxingContext boxingContext)
        {
            DocumentContext = documentContext;
            BoxingContext = boxingContext;
            // Null when there is no document context or its QueryCache is not an IQueryCache.
            QueryCache = documentContext?.QueryCache as IQueryCache;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainItemViewModelContext"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="boxingContext">The boxing context.</param>
        /// <param name="queryCache">The query cache.</param>
        public DomainItemViewModelContext(IDocumentContext documentContext, BoxingContext boxingContext, IQueryCache queryCache)
        {
            DocumentContext = documentContext;
            BoxingContext = boxingContext;
            QueryCache = queryCache;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainItemViewModelContext" /> class.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <param name="expandoKeyForCopy">The expando key for copy.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public DomainItemViewModelContext(DomainItemViewModelContext other, params string[] expandoKeyForCopy)
        {
            // The copy needs a source context, so null is rejected here.
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            this.DocumentContext = other.DocumentContext;

            // The copy gets a fresh BoxingContext with the same equality comparer, so no boxing
            // state is shared with the source.
            this.BoxingContext = other.BoxingContext != null
                                     ? new BoxingContext(other.BoxingContext.EqualityComparer, null)
                                     : null;

            // The cache is taken from the shared document context rather than from
            // other.QueryCache, so a cache given to the three-argument constructor of the source
            // is not carried over.
            this.QueryCache = other.DocumentContext?.QueryCache as IQueryCache;

            // Only the named Expando keys are copied. The ViewModelIds map always starts empty.
            TakeExpandoValues(other, expandoKeyForCopy);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainItemViewModelContext"/> class.
        /// Used for the static empty context.
        /// </summary>
        private DomainItemViewModelContext()
        {
        }

        /// <summary>
        /// Gets an empty DomainItemViewModelContext.
        /// </summary>
        /// <value>The empty.</value>
        public static DomainItemViewModelContext Empty { get; }

        /// <summary>
        /// Gets the BoxingContext.
        /// </summary>
        /// <value>The boxing context.</value>
        public BoxingContext BoxingContext { get; }

        /// <summary>
        /// Gets the DocumentContext.
        /// </summary>
        /// <value>The document context.</value>
        public IDocumentContext DocumentContext { get; }

        /// <summary>
        /// Gets the Expando dynamic object.
        /// </summary>
        /// <value>The expando.</value>
        public ConcurrentDictionary<string, object> Expando { get; } = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Gets the QueryCache.
        /// </summary>
        /// <value>The query cache.</value>
        public IQueryCache QueryCache { get; }

        /// <summary>
        /// Gets the StationLabelKind.
        /// </summary>
        /// <value>The station label kind.</value>
        public InfrastructureStationLabelKind StationLabelKind
        {
            get
            {
                // Any context that is not a ProjectDocumentContext, including Empty, falls back to
                // Station.
                var projectContext = this.DocumentContext as ProjectDocumentContext;
                if (projectContext == null)
                {
                    return InfrastructureStationLabelKind.Station;
                }
                return projectContext.InfrastructureSettings.Current.StationLabelKind;
            }
        }

        /// <summary>
        /// Gets the ViewModelIds dictionary.
        /// </summary>
        /// <value>The view model ids.</value>
        public IDictionary<IDomainObject, string> ViewModelIds { get; } =
            new IdentityDictionary<IDomainObject, string>();

        /// <summary>
        /// Takes the expando values from another <see cref="DomainItemViewModelContext">context</see>.
        /// </summary>
        /// <param name="source">The other.</param>
        /// <param name="expandoKeyForCopy">The expando keys to be copied.</param>
        public void TakeExpandoValues(DomainItemViewModelContext source, params string[] expandoKeyForCopy)
        {
            // A null or empty key list copies nothing.
            if (expandoKeyForCopy == null)
            {
                return;
            }

            if (expandoKeyForCopy.Length == 0)
            {
                return;
            }

            var keys = expandoKeyForCopy;
            for (var i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                // Keys that are missing in the source are skipped, and any value already stored
                // here under that key is kept.
                if (!source.Expando.TryGetValue(key, out var value))
                {
                    continue;
                }

                // The value itself is stored, so a reference-type value is shared by both
                // contexts.
                this.Expando[key] = value;
            }
        }

        /// <summary>
        /// Throws if empty.
        /// </summary>
        public void ThrowIfEmpty()
        {
            // Empty and any context built with a null document context fail here. This is how a
            // context is told apart from Empty.
            if (this.DocumentContext == null)
            {
                throw new InvalidOperationException("The context must not be emtpy.");
            }
        }
    }
}
