/*
 * Presents one road element as a grid row whose ERef is an object reference built from the road to
 * RoadElements[index]. The reference is created by a delegate held in FastLazy and read through
 * Value.
 */
using System;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    internal sealed class RoadElementGridViewModel : DomainItemViewModel<RoadElement>
    {
        #region Fields
        private readonly FastLazy<IObjectReference> objectReference;
        #endregion

        #region Constructor
        public RoadElementGridViewModel(DomainItemViewModelContext context, IRoad road, IRoadElement roadElement, int index)
            : base(context, (RoadElement)roadElement)
        {
            // The delegate captures road and index, so the cast to Road and the
            // RoadElements[index] lookup happen only when ERef is first read.
            this.objectReference = new FastLazy<IObjectReference>(delegate
            {
                return ObjectReference.Create((Road)road, (Func<Road, IRoadElement>)((Road p) => p.RoadElements[index]));
            });
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a object reference describing the relative path to its root object.
        /// </summary>
        public override IObjectReference ERef
        {
            get
            {
                return this.objectReference.Value;
            }
        }
        #endregion
    }
}
