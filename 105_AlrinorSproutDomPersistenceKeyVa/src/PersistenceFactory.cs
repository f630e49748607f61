/*
 * Builds DOM readers and writers on top of a key-value store IO factory. A reader gets a fixed
 * configuration with default-constructed repository filters and no query caching. A writer first
 * resolves the calling user, then initializes the supplied DOM with identifiers scoped to that
 * user. It then assembles a writer configuration out of factory lambdas that turn object
 * identifiers into aggregators and metadata objects. The most recently resolved user is kept in a
 * field that every CreateDomWriter call overwrites.
 */
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Dom.Persistence.KeyValue.Queries;
using Alrinor.Sprout.Dom.Persistence.KeyValue.Reader;
using Alrinor.Sprout.Dom.Persistence.KeyValue.Reader.Target;
using Alrinor.Sprout.Dom.Persistence.KeyValue.Repositories;
using Alrinor.Sprout.Dom.Persistence.KeyValue.Writer;
using Alrinor.Sprout.Dom.Persistence.KeyValue.Writer.Target;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.MediaFormats;
using Alrinor.Sprout.Modeling;
using Alrinor.Sprout.Persistence.Target;
using Alrinor.Sprout.Pcl;
using Reader = Alrinor.Sprout.Dom.Persistence.KeyValue.Reader;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// PersistenceFactory
    /// </summary>
    public class PersistenceFactory : IPersistenceFactory
    {
        #region Private Members

        /// <summary>
        /// Set on each CreateDomWriter call; the identifier factory lambda keeps the user of the
        /// call that built it.
        /// </summary>
        private User _userFromStore;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PersistenceFactory"/> class.
        /// </summary>
        /// <param name="factory">Key-Value-Store IO-Factory</param>
        public PersistenceFactory(IDataIO factory)
        {
            this.Key_Value_Store_IO_Factory = factory;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// The Key-Value provider
        /// </summary>
        public IDataIO Key_Value_Store_IO_Factory { get; private set; }

        /// <summary>
        /// Returns a DomReader instance 
        /// </summary>
        /// <returns>DomReader instance</returns>
        public IDomReader CreateDomReader()
        {
            return new DomReader(new PersistenceReaderConfig(new ToVersionRecoveryTarget(null), new KeyValueRepositoryFilter(), new KeyValueRepositoryFilter(), new KeyValueRepositoryFilter(), QueryCachingMode.None, true, null));
        }

        /// <summary>
        /// Creates a new DOM Writer
        /// </summary>
        /// <param name="userId">Caller</param>
        /// <param name="dom">DOM</param>
        public IDomWriter CreateDomWriter(IUserIdentifier userId, IDom dom)
        {
            // A null caller falls back to the store's existing user. A non-null identifier that is
            // not a User makes the cast throw.
            this._userFromStore = ((User)userId) ?? this.Key_Value_Store_IO_Factory.ExistingUsers.User;
            // The identifier lambda below captures this local rather than the field, so a later
            // CreateDomWriter call that overwrites the field does not change the ids produced by
            // this writer.
            var userFromStore = this._userFromStore;

            // The DOM's identifier pairs the user's unique identifier with dom.Name. The three
            // lambdas rebuild the DOM, its metadata and its repository metadata from such an
            // identifier.
            var configuration = new DomCreationConfig(
                    this.Key_Value_Store_IO_Factory,
                    new ObjectIdentifier(this._userFromStore.UniqueIdentifier, dom.Name),
                    objectIdentifier => new Dom((ObjectIdentifier)objectIdentifier),
                    objectIdentifier => new DomMetadata((ObjectIdentifier)objectIdentifier),
                    objectIdentifier => new DomRepositoryMetadata((ObjectIdentifier)objectIdentifier));

            // The repository-metadata lookup lambda below reads configuration.Repositories when it
            // is invoked, so the writer depends on this initialized configuration.
            dom.InitializeWith(configuration);

            // Every lambda casts its identifiers to ObjectIdentifier. The undo aggregator is keyed
            // by targetAction, or by relatedActions when targetAction is null. The segment-action
            // and feature-action lambdas return null for a null action instead of building an
            // aggregator.
            var config = new PersistenceWriterConfig(
                    this.Key_Value_Store_IO_Factory,
                    Id => new ObjectIdentifier(userFromStore.UniqueIdentifier, Id),
                    objectIdentifier => new RepositoryAggregator((ObjectIdentifier)objectIdentifier),
                    (targetRepository, domObjectIdentifier) => new RepositoryMetadata((ObjectIdentifier)targetRepository, (ObjectIdentifier)domObjectIdentifier),
                    (targetRepository, domVersion) => (RepositoryMetadata)configuration.Repositories[new RepositoryKey(((ObjectIdentifier)targetRepository).UniqueId, domVersion)],
                    (targetAction, relatedActions, startObject) => new UndoAggregator((ObjectIdentifier)(targetAction ?? relatedActions)),
                    (targetRepository, domVersion) => new RepositoryStateAggregator((ObjectIdentifier)targetRepository, domVersion),
              targetActionIdentifer => new ActionAggregator((ObjectIdentifier)targetActionIdentifer),
              targetActionIdentifier =>
              {
                  // Builds the state aggregator for a single action identifier.
                  return new ActionStateAggregator((ObjectIdentifier)targetActionIdentifier);
              
              },
                    (targetSegmentIdentifier, targetFeatureIdentifier) => new SegmentAggregator((ObjectIdentifier)targetSegmentIdentifier, (ObjectIdentifier)targetFeatureIdentifier),
                    (targetSegementIdentifier, parentStackUniqueIdentifier) => new SegmentStackItemAggregator((ObjectIdentifier)targetSegementIdentifier, parentStackUniqueIdentifier),
                    (targetSegmentIdentifier, domVersion, startObject) => new SegmentStateAggregator((ObjectIdentifier)targetSegmentIdentifier, domVersion, startObject),
                    (domVersion, targetSegmentAction, startObject) => (targetSegmentAction == null ? null : new SegmentActionAggregator(targetSegmentAction, domVersion, startObject)), (targetFeatureIdentifier, domVersion, startObject) => new FeatureAggregator((ObjectIdentifier)targetFeatureIdentifier, domVersion, startObject), 
                    (domVersion, targetFeatureAction, startObject) => targetFeatureAction==null? null: new FeatureActionAggregator((ObjectIdentifier)targetFeatureAction, startObject));

           // Version promotion runs a separate temporary writer over this same configuration and
           // returns the DOM version it produces.
           config.PromoteVersion = (versionSource, versionDestination) =>
           {
              var oldVersion = dom.Version;
              dom.Version = default;
              IDomWriter writer = new DomWriter(config);
              writer.UpgradeDom(versionSource);
              dom.Version = oldVersion; 
              // The result is the new version recorded by the temporary writer's versioning after
              // the upgrade.
              return writer.DomVersioning.NewDomVersion; 
           };

            // The returned writer shares config, including PromoteVersion, with every writer that
            // promotion creates.
            return new DomWriter(config);
        }

        #endregion

    }
}
