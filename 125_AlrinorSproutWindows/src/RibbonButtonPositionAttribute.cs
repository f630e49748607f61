/*
 * MEF metadata attribute whose three properties become metadata entries on the export, with at
 * most one per target.
 */
using System;
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Windows
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RibbonButtonPositionAttribute : Attribute
    {
        public int ButtonPosition { get; set; }
        public string GroupName { get; set; }
        public string TabName { get; set; }
    }
}
