using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using NLog;
using Task = System.Threading.Tasks.Task;
using Alrinor.Sprout.Windows.ViewModels;
using System.Collections.Concurrent;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    /// <summary>
    /// Represents the navigator tree item node in the item tree view.
    /// </summary>
    /// <remarks>
    /// Use the methods provided with the class to get the correct instance.
    /// </remarks>
    public sealed partial class NavigatorItemNode : NodeViewModel<NavigatorItemViewModel>, IVisibilityMarkerNode
    {
        private readonly bool showHideChildEntities;
        private readonly bool showHideEntity;

        private bool hasPager;


        /// <summary>
        /// Null when the node holds no entity, so callers must handle a node that has nothing to
        /// show or hide.
        /// </summary>
        Alrinor.Sprout.Model.IObjectReference IVisibilityMarkerNode.ObjectReference
        {
            get
            {
                var entity = Value;
                if (entity == null)
                {
                    return null;
                }

                return entity.ERef;
            }
        }

        System.Type IVisibilityMarkerNode.ObjectType
        {
            get
            {
                var entity = Value;
                if (entity == null)
                {
                    return null;
                }

                // Gives the runtime type of the domain object, which may be a subtype of the
                // declared type.
                return entity.DomainObject.GetType();
            }
        }

        bool IVisibilityMarkerNode.ShowHideChildEntities
        {
            get { return this.showHideChildEntities; }
        }

        bool IVisibilityMarkerNode.ShowHideEntity
        {
            get
            {
                // The flag alone is not enough; hiding or showing also needs an entity with a
                // non-null object reference.
                if (this.showHideEntity)
                {

                    var entity = Value;

                    IObjectReference objectReference = (entity == null)
                       ? null : entity.ERef;

                    return objectReference != null;
                }

                return false;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can mark the node as having a pager.
        /// </summary>
        internal bool HasPager
        {
            get 
            { 
                return this.hasPager; 
            }
            set 
            {
                 this.hasPager = value; 
            }
        }
        
        #region Static Factory methods

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The object model.
        /// </param>
        /// <param name="showVisibilityMarker">
        /// value indicating if the visibility marker should be shown
        /// </param>
        /// <returns>
        /// a new instance
        /// </returns> 
        
        public static NavigatorItemNode Create(
            DomainItemViewModelContext context, 
            IDomainObject domainObject, 
            bool showVisibilityMarker)
        {
            // This overload sets one flag for three things: the marker, hiding the entity and
            // hiding its children.
            return new NavigatorItemNode(context, domainObject, showVisibilityMarker, showVisibilityMarker, showVisibilityMarker);
        }


        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The object model.
        /// </param>
        /// <param name="showVisibilityMarker">
        /// value indicating if the visibility marker should be shown
        /// </param>     
        /// <param name="showHideEntity">
        /// value indicating if the entity should be hidden or shown
        /// </param>  
        /// <param name="showHideChildEntities">
        /// value indicating if the child entities should be hidden or shown
        /// </param> 
        /// <param name="comparer">
        /// The sort comparer.
        /// </param>
        /// <returns>
        /// a new instance
        /// </returns>
        public static NavigatorItemNode Create(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            bool showVisibilityMarker,
            bool showHideEntity,
            bool showHideChildEntities,
            IComparer<IBaseViewModel> comparer)
        {
            // The comparer given here sets the sort order of this node's children.
            return new NavigatorItemNode(context, domainObject, showVisibilityMarker, showHideEntity, showHideChildEntities, comparer);
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="objectId">
        /// The object Id.
        /// </param>
        /// <param name="domainObject">
        /// The object model.
        /// </param>
        /// <param name="showVisibilityMarker">
        /// value indicating if the visibility marker should be show
        /// </param>
        /// <param name="showHideEntity">
        /// value indicating if the entity should be hidden or shown
        /// </param>  
        /// <param name="showHideChildEntities">
        /// value indicating if the child entities should be hidden or shown
        /// </param> 
        /// <param name="comparer">
        /// The sort comparer.
        /// </param>
        /// <returns>
        /// a new instance
        /// </returns> 
        public static NavigatorItemNode Create(
            DomainItemViewModelContext context,
            string objectId,
            IDomainObject domainObject,
            bool showVisibilityMarker,
            bool showHideEntity,
            bool showHideChildEntities,
            IComparer<IBaseViewModel> comparer)
        {

            // This is the only overload that takes an explicit object id as well as the domain
            // object.
            return new NavigatorItemNode(context, objectId, domainObject, showVisibilityMarker, showHideEntity, showHideChildEntities, comparer);
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The object model.
        /// </param>
        /// <param name="showVisibilityMarker">
        /// value indicating if the visibility marker should be shown
        /// </param>
        /// <param name="showHideEntity">
        /// value indicating if the entity should be hidden or shown
        /// </param>  
        /// <param name="showHideChildEntities">
        /// value indicating if the child entities should be hidden or shown
        /// </param> 
        /// <returns>
        /// a new instance
        /// </returns>
        public static NavigatorItemNode Create(
            DomainItemViewModelContext context,
            IDomainObject domainObject,       
            bool showVisibilityMarker, 
            bool showHideEntity, 
            bool showHideChildEntities)
        {
            // Same as the three-flag overload above, but with no comparer, so the node's default
            // ordering applies.
            return new NavigatorItemNode(context, domainObject, showVisibilityMarker, showHideEntity, showHideChildEntities);
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The object model.
        /// </param>
        /// <param name="dateTime">
        /// The date time associated to this object.
        /// </param>
        /// <param name="showVisibilityMarker">
        /// value indicating if the visibility marker should be shown
        /// </param>
        /// <param name="showHideEntity">
        /// value indicating if the entity should be hidden or shown
        /// </param>  
        /// <param name="showHideChildEntities">
        /// value indicating if the child entities should be hidden or shown
        /// </param> 
        /// <returns>
        /// a new instance
        /// </returns>
        public static NavigatorItemNode Create(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            DateTime dateTime,
            bool showVisibilityMarker,
            bool showHideEntity, 
            bool showHideChildEntities)
        {
            // The date time is stored with the node along with the flags.
            return new NavigatorItemNode(context, domainObject, dateTime, showVisibilityMarker, showHideEntity, showHideChildEntities);
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="domainObject">
        /// The object model.
        /// </param>
        /// <param name="sortKind">
        /// The sort kind associated to this object.
        /// </param>
        /// <param name="useDateTime">
        /// A value indicating whether to use the date time.
        /// </param>
        /// <param name="showHideEntity">
        /// value indicating if the entity should be hidden or shown
        /// </param>  
        /// <param name="showHideChildEntities">
        /// value indicating if the child entities should be hidden or shown
        /// </param> 
        /// <param name="showVisibilityMarker">
        /// value indicating if the visibility marker should be shown
        /// </param>
        /// <returns>
        /// a new instance
        /// </returns>
        public static NavigatorItemNode Create(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            SortKind sortKind,
            bool useDateTime,
            bool showVisibilityMarker,
            bool showHideEntity,
            bool showHideChildEntities)
        {
            // The sort kind and the date-time switch decide ordering here in place of a comparer.
            return new NavigatorItemNode(context, domainObject, sortKind, useDateTime, showVisibilityMarker, showHideEntity, showHideChildEntities);
        }

        #endregion
        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// the name of the value view model, or an empty string
        /// </returns>
        public override string ToString()
        {
            // The view model name can itself be null, so the result is never null; a missing view
            // model or a missing name both give an empty string.
            return ((this.ValueViewModel != null) ? this.ValueViewModel.Name : null) ?? string.Empty;
        }

    }
}
