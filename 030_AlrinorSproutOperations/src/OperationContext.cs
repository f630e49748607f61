/*
 * Holds the state that one operation keeps about its target entity: the entity itself, the
 * properties that were changed on it, and feedback that operations publish. Only the entity and
 * the modified properties are serialized. Initialize rebuilds the feedback map, the lazy object
 * reference and the feedback provider in every constructor and after deserialization, while the
 * prefetch is created on first use. Fetch loads a persistent entity once through the prefetch and
 * keeps it. ConsiderFeedback later gives a filtered set of feedback for one state to the provider
 * and cancels any operation whose feedback came back as Cancel. Contexts can share one feedback
 * map, and with SetSharedOperationContext one prefetch as well.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility.Collections;
using IObjectReference = Alrinor.Sprout.Model.IObjectReference;

namespace Alrinor.Sprout.Operations {
    [Serializable]
    public class OperationContext : IOperationContext {
        [DataMember(Name = "mp")]
        readonly List<ModifiedProperty> modifiedProperties;

        [DataMember(Name = "e")]
        IEntity entity;

        [NonSerialized]
        IEntity entityFetched;

        [NonSerialized]
        Lazy<IFeedbackProvider> feedbackProvider;

        [NonSerialized]
        IdentityDictionary<Feedback, Operation> feedbacks;

        [NonSerialized]
        Lazy<IObjectReference> objectReference;

        [NonSerialized]
        OperationPrefetch prefetch;

        #region ctor

        public OperationContext() {
            modifiedProperties = new List<ModifiedProperty>();
            Initialize();
        }

        public OperationContext(IEntity entity) {
            if (entity == null) {
                throw new ArgumentNullException("entity");
            }

            this.entity = entity;
            modifiedProperties = new List<ModifiedProperty>();

            Initialize();
        }

        /// <summary>
        /// Shares only the feedback map. The map that Initialize created through this(entity) is
        /// replaced, and the prefetch stays separate.
        /// </summary>
        protected internal OperationContext(OperationContext sharedOperationContext, IEntity entity)
            : this(entity) {
            if (sharedOperationContext == null) {
                throw new ArgumentNullException("sharedOperationContext");
            }

            feedbacks = sharedOperationContext.feedbacks;
        }

        #endregion

        public IEntity Entity {
            get {
                return entity;
            }
        }

        public IList<ModifiedProperty> ModifiedProperties {
            get {
                return modifiedProperties;
            }
        }

        internal OperationPrefetch Prefetch {
            get {
                return prefetch ?? (prefetch = new OperationPrefetch());
            }
        }

        public IEntity Fetch(OperationUnit operationUnit) {
            if (operationUnit == null) {
                throw new ArgumentNullException("operationUnit");
            }

            // The value is null for a transient entity, so Fetch then returns null without a
            // lookup.
            var objRef = objectReference.Value;

            // Only the first successful call reaches the data source. Later calls return the
            // cached entity.
            if (objRef != null && entityFetched == null) {
                entityFetched = Prefetch.GetEntity(operationUnit, objRef);

                if (entityFetched == null) {
                    throw new StaleObjectStateException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "The object {0} was not found in the datasource.", objRef));
                }
            }

            return entityFetched;
        }

        public T Fetch<T>(OperationUnit operationUnit) {
            // Casting through object lets T be any type, but the cast throws if the entity is not
            // a T.
            return (T)(object)Fetch(operationUnit);
        }

        internal bool ConsiderFeedback(OperationState state, ITrackingCatalogOperationUnit operationUnit) {
            var proceed = true;
            List<KeyValuePair<Feedback, Operation>> feedbackPairs;

            // With no published feedback, or no exported provider, nothing is asked and the
            // operation proceeds.
            if (feedbacks.Count <= 0) {
                return proceed;
            }

            if (feedbackProvider == null || feedbackProvider.Value == null) {
                return proceed;
            }

            // Tiers choose what the provider sees. First, unsuppressed feedback for this state,
            // leaving out deletes that remove more than one entity. Failing that, the same set
            // while ignoring suppression, used only if it holds exactly one item. Otherwise,
            // unsuppressed feedback including multi-entity deletes, and last of all every feedback
            // for the state. For example, two suppressed non-delete feedbacks give an empty first
            // tier and two items in the second, so the third tier is empty and the fourth passes
            // both.
            feedbackPairs = feedbacks.Where(kv => kv.Key.OperationState == state && !kv.Value.SuppressFeedback && !(kv.Key is DeleteFeedback && ((DeleteFeedback)kv.Key).RemovedEntities.Count > 1)).ToList();

            if (feedbackPairs.Count == 0) {
                feedbackPairs = feedbacks.Where(kv => kv.Key.OperationState == state && !(kv.Key is DeleteFeedback && ((DeleteFeedback)kv.Key).RemovedEntities.Count > 1)).ToList();

                if (feedbackPairs.Count != 1) {
                    feedbackPairs = feedbacks.Where(kv => kv.Key.OperationState == state && !kv.Value.SuppressFeedback).ToList();

                    if (feedbackPairs.Count == 0) {
                        feedbackPairs = feedbacks.Where(kv => kv.Key.OperationState == state).ToList();
                    }
                }
            }

            feedbackProvider.Value.GetFeedback(state, feedbackPairs.Select(kv => kv.Key));

            // Checks all published feedback, not only the pairs passed to the provider, and
            // cancels each owning operation.
            foreach (var pair in feedbacks.Where(kv => kv.Key.State == FeedbackState.Cancel)) {
                pair.Value.Cancel();
                proceed = false;
            }

            // This is thrown after the cancellations above have already been applied.
            if (feedbacks.Any(kv => kv.Key.State == FeedbackState.UpdateValue)) {
                throw new NotSupportedException();
            }

            return proceed;
        }

        internal ModifiedProperty GetFirstOrDefaultModifiedProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda)
                where T : IMetadataProvider {
            var propertyMetadata = TypeMetadataProvider.Instance.GetProperty<T, TProperty>(propertyLambda);

            // Metadata is matched by reference identity.
            return ModifiedProperties.FirstOrDefault(modifiedProperty => ReferenceEquals(modifiedProperty.Property, propertyMetadata));
        }

        internal ModifiedProperty GetSingleModifiedProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda)
                where T : IMetadataProvider {
            var propertyMetadata = TypeMetadataProvider.Instance.GetProperty<T, TProperty>(propertyLambda);

            // Throws unless exactly one modified property matches.
            return ModifiedProperties.Single(modifiedProperty => ReferenceEquals(modifiedProperty.Property, propertyMetadata));
        }

        internal void PublishFeedback(Operation operation, Feedback feedback) {
            if (feedback != null) {
                // TryAdd keeps an existing entry for the same feedback, so its first operation
                // stays recorded.
                feedbacks.TryAdd(feedback, operation);
            }
        }

        internal IEnumerable<T> GetFeedback<T>() where T : Feedback {
            var dic = feedbacks;

            // Returns an empty sequence rather than null when there is no map.
            return ((dic == null) ? null : dic.Keys.OfType<T>()) ?? Enumerable.Empty<T>();
        }

        internal void SetSharedOperationContext(OperationContext sharedOperationContext) {
            feedbacks = sharedOperationContext.feedbacks;
            // Reading Prefetch creates the shared context's prefetch if it has none, so both
            // contexts end up with the same instance.
            prefetch = sharedOperationContext.Prefetch;
        }

        [OnDeserialized]
        void Initialize(StreamingContext context = new StreamingContext()) {
            feedbacks = new IdentityDictionary<Feedback, Operation>();
            objectReference = new Lazy<IObjectReference>(() => entity.IsTransient() ? null : ObjectReference.Create((Identifyable)entity));
            feedbackProvider = new Lazy<IFeedbackProvider>(() => {
                // The last export wins. If there are no exports, the value is null and
                // ConsiderFeedback skips asking.
                var export = ServiceProvider.Current.GetExports<IFeedbackProvider>().LastOrDefault();
                return export == null ? null : export.Value;
            });
        }
    }
}
