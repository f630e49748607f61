/*
 * Attribute placed at most once on a class or interface, recording one Type given to its
 * constructor.
 */
using System;

namespace Alrinor.Sprout.Model
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
    public sealed class MetadataTypeAttribute : Attribute
    {
        public MetadataTypeAttribute(Type type)
        {
            Type = type;
        }

        /// <summary>
        /// Stored as passed, null included, and set only by the constructor.
        /// </summary>
        public Type Type { get; private set; }
    }
}
