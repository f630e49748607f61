/*
 * Builds code tables from an ICodeLookupTable's CodeTables and FieldCodeTables by walking each
 * non-null group, cloning it without codes and queuing its non-null codes in a CodeTableBuilder,
 * which fills the target table in Build. CreateFieldCodes keeps only field codes absent from
 * CodeTables, while CreateCodeTable merges both sources into a new T.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using Alrinor.Sprout.Extensions;
    using System.Collections.Generic;
    using System.Linq;
    using Coding;
    using Extensions;

    public static class CodeLookupTableExtensions
    {
        #region CodeTable reconciliation

        /// <summary>
        /// Creates the entity field codes specific to this element type by reconciling all codes in the <see cref="ICodeLookupTable.FieldCodeTables" />.
        /// </summary>
        /// <param name="codeLookupTable">The code lookup table.</param>
        /// <returns>A code table.</returns>
        /// <exception cref="System.ArgumentNullException">codeLookupTable</exception>
        public static ICodeTable CreateFieldCodes(this ICodeLookupTable codeLookupTable)
        {
            if(codeLookupTable == null)
            {
                throw new ArgumentNullException("codeLookupTable");
            }

            // Returned empty when FieldCodeTables is null or has no entries.
            var fieldCodeTable = new VirtualCodeTable();
            if(codeLookupTable.FieldCodeTables == null)
            {
                return fieldCodeTable;
            }

            if(codeLookupTable.FieldCodeTables.Count > 0)
            {
                var b = new CodeTableBuilder();
                var codes = new Dictionary<Coding.ICode, Coding.CodeInfo>(CodeComparer.Instance);
                // Seeds a lookup keyed with CodeComparer from every table in CodeTables, so the
                // filter below drops field codes those tables already hold.
                codeLookupTable.CodeTables.ForEach(ct => CodeLookupTable.Add(codes, ct));
                foreach(Coding.ICodeTable fct in codeLookupTable.FieldCodeTables.WhereNotNull())
                {
                    foreach(Coding.ICodeGroup fcg in fct.CodeGroups.WhereNotNull())
                    {
                        // Example: if a field group holds codes A and B and CodeTables already
                        // hold A, only B is kept and added under a clone of that group; a group
                        // left with no codes is skipped.
                        var fieldCodesToAdd = fcg.Codes.Where(code => code != null && !codes.ContainsKey(code)).ToList();
                        if(fieldCodesToAdd.Count > 0)
                        {
                            var fieldCodeGroup = fcg.DeepCloneWithoutCodes();
                            b.AddCodeGroup(fieldCodeGroup, fieldCodesToAdd);
                        }
                    }
                }

                // Nothing reaches the table until Build runs, after all groups are queued.
                b.Build(fieldCodeTable);
            }

            return fieldCodeTable;
        }
        #endregion

        #region CodeTable Virtualization
        public static ICodeTable CreateCodeTable<T>(this ICodeLookupTable codeLookupTable)
            where T : Coding.ICodeTable, new()
        {
            if(codeLookupTable == null)
            {
                throw new ArgumentNullException("codeLookupTable");
            }

            var fieldCodeTable = new T();
            var b = new CodeTableBuilder();
            var codeTables = codeLookupTable.CodeTables;
            var fieldCodeTables = codeLookupTable.FieldCodeTables;
            // A null FieldCodeTables counts as empty; CodeTables comes first, and a code is not
            // filtered out for appearing in both sources.
            var tables = codeTables.Concat(fieldCodeTables ?? Enumerable.Empty<Coding.ICodeTable>()).WhereNotNull();
            foreach(Coding.ICodeTable fct in tables)
            {
                foreach(Coding.ICodeGroup fcg in fct.CodeGroups.WhereNotNull())
                {
                    var fieldCodes = fcg.Codes.Where(code => code != null).ToList();
                    if(fieldCodes.Count > 0)
                    {
                        // Cloning without codes lets the builder attach only the non-null code
                        // list.
                        var fieldCodeGroup = fcg.DeepCloneWithoutCodes();
                        b.AddCodeGroup(fieldCodeGroup, fieldCodes);
                    }
                }
            }

            b.Build(fieldCodeTable);
            return fieldCodeTable;
        }
        #endregion
    }
}
