using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// A dictionary of <see cref="IMetadataProvider" /> instances.
    /// </summary>
    [Serializable]
    public sealed class MetadataProviderDictionary< TKey, TValue > : Dictionary< TKey, TValue > where TKey : class, IMetadataProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataProviderDictionary{TKey,TValue}" /> class.
        /// </summary>
        public MetadataProviderDictionary() : base( MetadataProviderIdComparer< TKey >.Instance )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataProviderDictionary{TKey,TValue}" /> class.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        public MetadataProviderDictionary( int capacity ) : base( capacity > 0 ? capacity : 67, MetadataProviderIdComparer< TKey >.Instance )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataProviderDictionary{TKey,TValue}" /> class.
        /// </summary>
        /// <param name="other">A dictionary of other key-value pairs.</param>
        /// <exception cref="ArgumentNullException"><paramref name="other" /> is <c>null</c>.</exception>
        public MetadataProviderDictionary( IEnumerable< KeyValuePair< TKey, TValue > > other ) : base( MetadataProviderIdComparer< TKey >.Instance )
        {
            if ( other == null )
            {
                throw new ArgumentNullException( "other" );
            }

            // Add rather than the indexer, so two keys the comparer treats as the same make this
            // throw ArgumentException instead of keeping the later value.
            foreach ( var kvp in other )
            {
                // A null key throws ArgumentNullException, and the partly filled dictionary is
                // never returned.
                Add( kvp.Key, kvp.Value );
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataProviderDictionary{TKey,TValue}" /> class.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        /// <param name="other">A dictionary of other key-value pairs.</param>
        /// <exception cref="ArgumentNullException"><paramref name="other" /> is <c>null</c>.</exception>
        public MetadataProviderDictionary( int capacity, IEnumerable< KeyValuePair< TKey, TValue > > other ) : base( capacity > 0 ? capacity : 67, MetadataProviderIdComparer< TKey >.Instance )
        {
            // A capacity at or below zero was already replaced with 67 in the base call, so 0 or
            // -5 gives capacity 67 rather than an exception.
            if ( other == null )
            {
                throw new ArgumentNullException( "other" );
            }

            // The duplicate and null key rules match the other copying constructor; a capacity
            // below the source count only costs extra resizing.
            foreach ( var kvp in other )
            {
                Add( kvp.Key, kvp.Value );
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataProviderDictionary{TKey,TValue}" /> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" />.</param>
        /// <param name="context">The <see cref="StreamingContext" />.</param>
        [ExcludeFromCodeCoverage]
        private MetadataProviderDictionary( SerializationInfo info , StreamingContext context ) : base( info , context )
        {
        }
    }
}
