/*
 * Wraps one domain object as a display item, passing name, tool tip, image key and timestamp to
 * BaseViewModel. The constructors differ in where the label comes from: passed in directly, or
 * taken from the object's representation, which UpdateLabel can re-read later. An id is fixed once
 * at construction: a persisted entity's Id, else one registered in the context's ViewModelIds,
 * else an Identifyable's Id, else a hash mix. The Entity, DomainViewModel and Extended values are
 * derived lazily from the current domain object and reset by SetDomainObject. ReplaceDomainObject
 * swaps the object while keeping that id, and the generic subclass keeps a typed copy in step.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Dom.Features;

    public class DomainItemViewModel : BaseViewModel, IDomainItemViewModel
    {
        #region Fields

        /// <summary>
        /// Set only in the protected constructor; ReplaceDomainObject rejects a persisted entity
        /// whose Id differs, so the id stays tied to one entity.
        /// </summary>
        private readonly string id;

        private readonly DomainItemViewModelContext context;

        /// <summary>
        /// True only when the label came from RepresentationOf, i.e. the (context, object,
        /// datetime) constructor or a null representation; otherwise UpdateLabel leaves a
        /// caller-chosen name alone.
        /// </summary>
        private readonly bool updateLabel;

        /// <summary>
        /// Cache for the Entity cast, cleared by SetDomainObject.
        /// </summary>
        private IEntity entity;

        private IDomainObject domainObject;

        /// <summary>
        /// Either passed to the protected constructor or built on first ERef access;
        /// SetDomainObject does not clear it.
        /// </summary>
        private IObjectReference entityReference;

        /// <summary>
        /// Replaced by SetDomainObject on every object change, so Extended is rebuilt for the new
        /// object.
        /// </summary>
        private Lazy<ExtendedDomainObject> extendedDomainObject;

        private ISproutDomainViewModel sproutDomainViewModel;

        #endregion

        #region Constructors and Destructors

        public DomainItemViewModel(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            string name,
            string toolTip,
            string imageKey,
            DateTime datetime)
            : this(context, domainObject, null, name, toolTip, imageKey, datetime)
        {
        }

        /// <summary>
        /// Takes name, tool tip and image from the domain object's representation; UpdateLabel then
        /// follows later label changes.
        /// </summary>
        public DomainItemViewModel(DomainItemViewModelContext context, IDomainObject domainObject)
            : this(context, domainObject, DateTime.MinValue)
        {
        }

        /// <summary>
        /// Passing a null tool tip to the representation constructor makes the tool tip come from
        /// the representation as well.
        /// </summary>
        public DomainItemViewModel(DomainItemViewModelContext context, IDomainObject domainObject, DateTime datetime)
            : this(context, domainObject, RepresentationOf(context, domainObject), null, datetime)
        {
            this.updateLabel = true;
        }

        /// <summary>
        /// A non-null representation fixes name and image for good; a null one is computed from the
        /// context and marks the label as refreshable.
        /// </summary>
        public DomainItemViewModel(DomainItemViewModelContext context, IDomainObject domainObject, EntityRepresentation representation)
            : this(context, domainObject, representation ?? RepresentationOf(context, domainObject), null, DateTime.MinValue)
        {
            this.updateLabel = representation == null;
        }

        /// <summary>
        /// A null tool tip takes the representation's.
        /// </summary>
        public DomainItemViewModel(DomainItemViewModelContext context, IDomainObject domainObject, EntityRepresentation representation, string toolTip, DateTime datetime)
            : this(context, domainObject, null, (representation ?? EntityRepresentation.Undefined).Label, toolTip ?? representation?.ToolTip ?? string.Empty, (representation ?? EntityRepresentation.Undefined).ImageKey, datetime)
        {
        }

        public DomainItemViewModel(DomainItemViewModelContext context, IDomainObject domainObject, string name)
            : this(context, domainObject, null, name, string.Empty, EntityRepresentation.DefaultImageKey, DateTime.MinValue)
        {
        }

        public DomainItemViewModel(DomainItemViewModelContext context, IDomainObject domainObject, string name, string toolTip, string imageKey)
            : this(context, domainObject, null, name, toolTip, imageKey, DateTime.MinValue)
        {
        }

        /// <summary>
        /// Every other constructor ends here, so the null check, id choice and initial
        /// SetDomainObject apply to all of them.
        /// </summary>
        protected DomainItemViewModel(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            IObjectReference objectReference,
            string name,
            string toolTip,
            string imageKey,
            DateTime datetime)
            : base(name, toolTip, imageKey, datetime)
        {
            if (domainObject == null)
            {
                throw new ArgumentNullException("domainObject");
            }

            this.entityReference = objectReference;

            var domainEntity = domainObject as IEntity;
            // A transient entity has no stable Id yet, so it falls through to the context lookup
            // like any non-entity object.
            if (domainEntity != null && !domainEntity.IsTransient())
            {
                this.id = domainEntity.Id();
            }
            else if (!context.ViewModelIds.TryGetValue(domainObject, out this.id))
            {
                // Used only when nothing is registered for this object in ViewModelIds;
                // registering first via RegisterInContext overrides the Identifyable and hash
                // fallbacks.
                var identifyable = domainObject as Identifyable;

                this.id = identifyable != null
                    ? identifyable.Id
                    : FastConvert.ToString(domainObject.GetHashCode() ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(domainObject));
            }

            this.context = context;
            // DomainObject is still null at this point, so SetDomainObject's same-object check
            // never skips this first call.
            this.SetDomainObject(domainObject);
        }

        #endregion

        #region Public Properties

        public DomainItemViewModelContext Context
        {
            get
            {
                return context;
            }
        }

        public IDomainObject DomainObject
        {
            get
            {
                return domainObject;
            }
            private set
            {
                domainObject = value;
            }
        }

        public virtual IEntity Root
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Boxed on first access using the context's BoxingContext and cached until SetDomainObject
        /// clears it.
        /// </summary>
        public ISproutDomainViewModel DomainViewModel
        {
            get
            {
                if (this.sproutDomainViewModel == null && this.DomainObject != null)
                {
                    this.sproutDomainViewModel = SproutDomainViewModel.Box(this.DomainObject, this.Context.BoxingContext);
                }

                return this.sproutDomainViewModel;
            }
        }

        /// <summary>
        /// Stays null while the object is not an entity or is still transient; once created, it is
        /// kept.
        /// </summary>
        public virtual IObjectReference ERef
        {
            get
            {
                if (this.entityReference == null && this.Entity != null && !this.Entity.IsTransient())
                {
                    this.entityReference = ObjectReference.Create(this.entity);
                }

                return this.entityReference;
            }
        }

        /// <summary>
        /// When the domain object is not an IEntity the cast yields null and is attempted again on
        /// each access.
        /// </summary>
        public IEntity Entity
        {
            get
            {
                if (this.entity == null && this.DomainObject != null)
                {
                    this.entity = this.DomainObject as IEntity;
                }

                return this.entity;
            }
        }

        /// <summary>
        /// Created on first access using the context's perspective at that moment, without thread
        /// synchronisation.
        /// </summary>
        public virtual ExtendedDomainObject Extended
        {
            get
            {
                return this.extendedDomainObject.Value;
            }
        }

        public virtual string Id
        {
            get
            {
                return this.id;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Re-reads the label through Representation() without a perspective argument, even when
        /// the initial label used the context's perspective.
        /// </summary>
        public void UpdateLabel()
        {
            if (this.updateLabel)
            {
                this.Name = this.DomainObject.Representation().Label;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// TryAdd keeps the first id stored for an object. Returning the same context lets this be
        /// called inline as a context argument, so the id is already registered when the
        /// constructor's ViewModelIds lookup runs.
        /// </summary>
        protected static DomainItemViewModelContext RegisterInContext(
            DomainItemViewModelContext vmContext,
            IDomainObject domainObject,
            string viewModeld)
        {
            vmContext.ViewModelIds.TryAdd(domainObject, viewModeld);
            return vmContext;
        }

        /// <summary>
        /// The representation in the context's perspective, else in the active project's;
        /// Undefined for a null domain object, whose constructor then throws.
        /// </summary>
        private static EntityRepresentation RepresentationOf(DomainItemViewModelContext context, IDomainObject domainObject)
        {
            if (domainObject == null)
            {
                return EntityRepresentation.Undefined;
            }

            var perspective = context?.DocumentContext?.Perspective;
            return perspective != null ? domainObject.Representation(perspective) : domainObject.Representation();
        }

        /// <summary>
        /// Called by ReplaceDomainObject before the swap, so DomainObject still returns oldObject
        /// here.
        /// </summary>
        protected virtual void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
        }

        /// <summary>
        /// Example: replacing a persisted entity with id "A" by a persisted entity with id "B"
        /// throws InvalidOperationException. A transient entity or a non-entity object is accepted
        /// under the existing id.
        /// </summary>
        protected void ReplaceDomainObject(IDomainObject newDomainObject, EntityRepresentation representation)
        {
            if (newDomainObject == null)
            {
                throw new ArgumentNullException(nameof(newDomainObject));
            }

            IEntity newEntity;
            if ((newEntity = newDomainObject as IEntity) != null)
            {
                if (!newEntity.IsTransient() && id != newEntity.Id)
                {
                    throw new InvalidOperationException();
                }
            }

            // The hook runs before SetDomainObject so overrides see both the old and the new
            // object.
            this.OnReplaceDomainObject(this.DomainObject, newDomainObject);
            this.SetDomainObject(newDomainObject);

            // A null representation keeps the current name and image; only the object and the
            // derived caches change.
            if (representation != null)
            {
                this.UpdateRepresentation(representation.Label, representation.ImageKey, false);
            }

            this.Refresh();
        }

        protected void SetDomainObject(IDomainObject domainObject)
        {
            // Reference comparison; passing the same object again keeps the cached entity, boxed
            // view model and Extended value.
            if (this.DomainObject == domainObject)
            {
                return;
            }

            this.sproutDomainViewModel = null;
            this.entity = null;
            this.DomainObject = domainObject;

            // The lambda reads DomainObject and Context when Extended is first read, not when it
            // is created here.
            this.extendedDomainObject = new Lazy<ExtendedDomainObject>(() => ExtendedDomainObject.Create(this.DomainObject, this.Context?.DocumentContext?.Perspective), false);
        }

        #endregion
    }

    /// <summary>
    /// Adds a typed Value kept equal to DomainObject through construction and ReplaceDomainObject.
    /// </summary>
    public class DomainItemViewModel<T> : DomainItemViewModel, IDomainItemViewModel<T>
        where T : IDomainObject
    {
        #region Public

        public T Value
        {
            get
            {
                return this.value;
            }

            private set
            {
                this.value = value;
            }
        }

        public DomainItemViewModel(DomainItemViewModelContext context, T domainObject)
            : base(context, domainObject)
        {
            this.Value = domainObject;
        }

        public DomainItemViewModel(DomainItemViewModelContext context, T domainObject, string name, string toolTip, string imageKey, DateTime datetime)
            : base(context, domainObject, name, toolTip, imageKey, datetime)
        {
            this.Value = domainObject;
        }

        public DomainItemViewModel(DomainItemViewModelContext context, T domainObject, IObjectReference objectReference, string name, string toolTip, string imageKey, DateTime datetime)
            : base(context, domainObject, objectReference, name, toolTip, imageKey, datetime)
        {
            this.Value = domainObject;
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);
            // The cast throws InvalidCastException if a subclass replaces the object with one that
            // is not a T.
            this.Value = (T)newObject;
        }

        #endregion

        #region Fields

        private T value;

        #endregion
    }
}
