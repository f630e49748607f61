/*
 * Reconciles a modified code lookup table with cached line styles: each line style in the new
 * value's code tables is matched by name against the query cache, entity state is partially cloned
 * between the pair, and the line style is put into the operation unit before the base execution
 * runs.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Operations.Contracts;
    
    using Alrinor.Sprout.Utility;

    [Serializable]
    internal sealed class ModifyCodeLookupTableOperation : GenericModifiedTypeOperation<ICodeLookupTable>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyCodeLookupTableOperation"/> class.
        /// </summary>
        /// <param name="modifiedType">
        /// A description of the modification performed.
        /// </param>
        /// <param name="context">
        /// The operation context.
        /// </param>
        public ModifyCodeLookupTableOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
        }
    
        /// <inheritdoc/>
        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get
            {
                // Reports that no live update is requested.
                return OperationLiveUpdateFlags.None;
            }
        }
    
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }
    
            // Names match case-insensitively, so "Dash" and "dash" are the same key; two cached
            // styles whose names differ only by case make ToDictionary throw.
            IDictionary<string, LineStyle> lineStyles = QueryCache.LineStyles.ToDictionary(ls => ls.Name, ls => ls, StringComparer.InvariantCultureIgnoreCase);
    
            foreach (var ct in NewValue.CodeTables)
            {
                // Entries that are not LineStyle instances are ignored.
                foreach (LineStyle ls in ct.LineStyles.OfType<LineStyle>())
                {
                    LineStyle cls;
                    if (!lineStyles.TryGetValue(ls.Name, out cls))
                    {
                        // Styles with no cached namesake are neither cloned nor put.
                        continue;
                    }
    
                    CloneFactory.Default.PartialCloneFrom<Entity>(new CloningContext(), ls, cls);
    
                    operationUnit.Put(ls, true);
                }              
            }
    
            // Base processing runs only after all matched styles are registered.
            base.Execute(operationUnit);
        }
    }
}
