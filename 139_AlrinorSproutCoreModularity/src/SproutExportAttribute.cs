/*
 * MEF export attribute that adds a version number to an export. Because it is a MetadataAttribute,
 * its public properties, IsSproutExport and Version, are published as metadata on every export it
 * marks. The constructor overloads mirror ExportAttribute's contract name and type overloads, and
 * each one without a version chains to DefaultVersion.
 */
using System;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    [MetadataAttribute]
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property,
        AllowMultiple = false)]
    public partial class SproutExportAttribute : ExportAttribute
    {
        /// <summary>
        /// Version used when none is given; for example, [SproutExport(typeof(IFoo))] yields
        /// Version 1.
        /// </summary>
        public const int DefaultVersion = 1;

        public SproutExportAttribute(Type contractType, int version) : base(contractType)
        {
            Version = version;
        }

        public SproutExportAttribute(Type contractType)
            : this(contractType, DefaultVersion)
        {
        }

        public SproutExportAttribute()
            : this(DefaultVersion)
        {
        }

        public SproutExportAttribute(string contractName, int version) : base(contractName)
        {
            Version = version;
        }

        public SproutExportAttribute(string contractName)
            : this(contractName, DefaultVersion)
        {
        }

        public SproutExportAttribute(string contractName, Type contractType, int version) : base(contractName, contractType)
        {
            Version = version;
        }

        public SproutExportAttribute(string contractName, Type contractType)
            : this(contractName, contractType, DefaultVersion)
        {
        }

        /// <summary>
        /// Always true, so any export marked by this attribute carries an IsSproutExport flag in
        /// its metadata.
        /// </summary>
        public bool IsSproutExport
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Published as export metadata and set only by the constructors.
        /// </summary>
        public int Version { get; private set; }
    }
}
