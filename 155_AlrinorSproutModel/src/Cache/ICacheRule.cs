using System;

namespace Alrinor.Sprout.Model.Cache
{
    /// =================================== CLASS DOCUMENT ===================================
    /// <summary>
    /// Base interface to cache rules
    /// </summary>
    public interface ICacheRule : IPreloadable
    {
        /// <summary>
        /// Gets a value indicating whether this instance has been created.
        /// </summary>
        /// <value>
        /// 	If true, this instance has been created.
        /// </value>
        bool IsCreated { get; }


        /// <summary>
        /// Clears this instance.
        /// </summary>
        void Clear();

        /// <summary>
        /// Clears this instance if any of the changed types are matching.
        /// </summary>
        /// <param name="changedTypes">The changed types.</param>
        /// <returns>
        /// True if affected, otherwise false.
        /// </returns>
        bool Clear(params Type[] changedTypes);
    }
}
