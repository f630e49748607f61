/*
 * Handles a modification to a scan-group type, reporting no live-update flags and allowing a
 * property operation for every modified property except the Setup property of IScan.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;


namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class ModifyScanGroupOperation : GenericModifiedTypeOperation<Dom.Scanning.IScanGroup>
    {
        public ModifyScanGroupOperation(ModifiedType modifiedType, OperationContext context) : base(modifiedType, context)
        {
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.None; }
        }

        internal override bool PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            var typeMetadataProvider = TypeMetadataProvider.Instance;
            var parameterExpression = Expression.Parameter(typeof(IScan), "scan");
            // Builds the expression scan => scan.Setup from the get_Setup accessor, so the
            // metadata provider can resolve that property for comparison.
            var setupProperty = typeMetadataProvider.GetProperty<IScan, Dom.ISetup>(
                Expression.Lambda<Func<IScan, Dom.ISetup>>(Expression.Property(parameterExpression, typeof(IScan).GetMethod("get_Setup")), parameterExpression));
            // False only when the modified property is that Setup property.
            return (setupProperty != modifiedProperty.Property);
        }
    }
}
