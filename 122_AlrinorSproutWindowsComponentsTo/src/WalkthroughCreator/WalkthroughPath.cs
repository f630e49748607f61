using System;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator
{
    /// <summary>
    /// Represents a walkthrough camera path.
    /// </summary>
    public sealed class WalkthroughPath : Identifyable
    {
        #region Members

        private readonly string id;

        private readonly List<ViewPoint> viewPoints;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WalkthroughPath" /> class.
        /// </summary>
        public WalkthroughPath()
        {
            id = FastConvert.ToString(Guid.NewGuid());
            viewPoints = new List<ViewPoint>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the identifier of this instance.
        /// </summary>
        public string Id => id;

        /// <summary>
        /// Gets the list of view points.
        /// </summary>
        internal List<ViewPoint> ViewPoints => viewPoints;

        #endregion

        #region Methods

        /// <summary>
        /// Adds the specified new view point to this instance.
        /// </summary>
        /// <param name="newViewPoint">The new view point to add.</param>
        public void Add(ViewPoint newViewPoint)
        {
            // A null view point is ignored silently and nothing is thrown.
            if (newViewPoint == null)
            {
                return;
            }

            ViewPoints.Add(newViewPoint);
        }

        /// <summary>
        /// Adds the specified new viewpPoints to this instance.
        /// </summary>
        /// <param name="newViewPoints">The new viewpPoints to add.</param>
        public void AddRange(IList<ViewPoint> newViewPoints)
        {
            // A null list is ignored. Items are appended in order after the existing stops, and a
            // null element inside the list is still added.
            if (newViewPoints == null)
            {
                return;
            }

            ViewPoints.AddRange(newViewPoints);
        }

        /// <summary>
        /// Removes the specified view point from this instance.
        /// </summary>
        /// <param name="viewPoint">The view point to remove.</param>
        public void Remove(ViewPoint viewPoint)
        {
            // Every stop identical to the argument is removed, so duplicates go together. If none
            // matches, nothing changes.
#if OTHER_DOMAIN_VERSION
            ViewPoints.RemoveWhere(v => v.IsIdentical(viewPoint));
#endif
        }

        #endregion
    }
}
