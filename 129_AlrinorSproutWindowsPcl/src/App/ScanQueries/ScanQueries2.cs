/*
 * Static query helpers over scans and entities; as written, each list query returns null and both
 * boolean checks return true whatever the type argument or predicate.
 */
namespace App.ScanQueries
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;

    internal static class ScanQueries2
    {
        public static IList<Scan> GetScans()
        {
            return null;
        }

        /// <summary>
        /// T must be a reference type that implements IEntity, which the compiler enforces; the
        /// call still yields null.
        /// </summary>
        public static IList<T> GetEntities<T>() where T : class, IEntity
        {
            return null;
        }

        public static IList<Scan> GetScanList(bool useGroups = true)
        {
            return null;
        }

        public static bool AnyMatching<T>(Func<SelectedItem, bool> predicate)
        {
            return true;
        }

        public static bool SupportsType<T>()
        {
            return true;
        }
    }
}
