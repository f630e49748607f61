/*
 * Collects code groups, their codes and each code's attributes from one or more code tables,
 * merges entries that share a key, and writes the merged result into a new or existing code table.
 * Groups are keyed by name, codes by CodeComparer.Instance and attributes by name. Each level is
 * held in a private item class that pairs the stored object with its child dictionary. Every group
 * recognised as default is folded into one clone, from which RemoveDuplicatesFromDefaultCodeCroup
 * can strip codes found in other groups. Build reads this state and clears and refills the
 * target's lists, so it is called after all adding is done.
 */
namespace Alrinor.Sprout.Dom.Coding
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Extensions;

    public sealed class CodeTableBuilder
    {
        public CodeTableBuilder()
        {
            codeGroups = new Dictionary<string, CodeGroupItem>();
        }

        /// <summary>
        /// Metadata is copied before the groups are added, so a null table gives the same empty
        /// builder as the parameterless constructor, while a table with groups leaves IsModified
        /// true.
        /// </summary>
        public CodeTableBuilder(ICodeTable codeTable)
        {
            codeGroups = new Dictionary<string, CodeGroupItem>();
            if (codeTable != null)
            {
                Name = codeTable.Name;
                Description = codeTable.Description;
                DefaultClassification = codeTable.DefaultClassification;
                Creator = codeTable.Creator;
                Created = codeTable.Created;
                AddCodeTable(codeTable);
            }
        }

        /// <summary>
        /// Holds one attribute under its code; it carries no data beyond the attribute itself.
        /// </summary>
        private sealed class CodeAttributeItem
        {
            private readonly ICodeAttribute codeAttribute;
            
            public CodeAttributeItem(ICodeAttribute codeAttribute)
            {
                this.codeAttribute = codeAttribute;
            }
            
            public ICodeAttribute CodeAttribute
            {
                get { return codeAttribute; }
            }
        }

        private sealed class CodeGroupItem
        {
            private readonly ICodeGroup codeGroup;
            private readonly Dictionary<ICode, CodeItem> codes;
            
            public CodeGroupItem(ICodeGroup codeGroup)
            {
                this.codeGroup = codeGroup;
                // Codes are keyed through CodeComparer.Instance, so two distinct ICode objects
                // that the comparer treats as equal share one entry, and the attributes of both
                // collect under it.
                codes = new Dictionary<ICode, CodeItem>(CodeComparer.Instance);
            }
            
            public ICodeGroup CodeGroup
            {
                get { return codeGroup; }
            }
            
            public Dictionary<ICode, CodeItem> Codes
            {
                get { return codes; }
            }
        }

        private sealed class CodeItem
        {
            private readonly Dictionary<string, CodeAttributeItem> attributes;
            private readonly ICode code;
            
            public CodeItem(ICode code)
            {
                attributes = new Dictionary<string, CodeAttributeItem>();
                this.code = code;
            }
            
            public Dictionary<string, CodeAttributeItem> Attributes
            {
                get { return attributes; }
            }
            
            public ICode Code
            {
                get { return code; }
            }
        }

        /// <summary>
        /// DateTime.MinValue, the field's default, is what Build reads as "never set".
        /// </summary>
        public DateTime Created
        {
            get { return created; }
            set 
            { 
                created = value; 
            }
        }

        public IContact Creator
        {
            get { return creator; }
            set 
            { 
                creator = value; 
            }
        }

        public string DefaultClassification
        {
            get { return defaultClassification; }
            set 
            { 
                defaultClassification = value; 
            }
        }

        public string Description
        {
            get { return description; }
            set 
            { 
                description = value; 
            }
        }

        /// <summary>
        /// Set true by each named group that AddCodeGroup accepts, and not cleared anywhere in this
        /// class, including by Build.
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
            private set 
            { 
                isModified = value; 
            }
        }

        public string Name
        {
            get { return name; }
            set 
            { 
                name = value; 
            }
        }

        /// <summary>
        /// Passes the group's own code list; the two-argument overload lets a caller register the
        /// group with a different set of codes.
        /// </summary>
        public void AddCodeGroup(ICodeGroup codeGroup)
        {
            if (codeGroup != null)
            {
                AddCodeGroup(codeGroup, codeGroup.Codes);
            }
        }

        /// <summary>
        /// A null group is ignored, but a group with a null name throws, because groups are keyed
        /// by name.
        /// </summary>
        public void AddCodeGroup(ICodeGroup codeGroup, IEnumerable<ICode> codes)
        {
            if (codeGroup != null)
            {
                if (codeGroup.Name == null)
                {
                    throw new ArgumentException("codeGroup", "Unnamed code groups are not supported");
                }
                else
                {
                    // The first default group is replaced by a clone without codes, and each later
                    // default group is redirected to that same clone. For example, two default
                    // groups holding A and B produce one stored group holding A and B, and neither
                    // caller object is the one Build fills.
                    if (codeGroup.IsDefault())
                    {
                        if (defaultCodeGroup == null)
                        {
                            defaultCodeGroup = codeGroup.DeepCloneWithoutCodes();
                            codeGroup = defaultCodeGroup;
                        }
                        else
                        {
                            codeGroup = defaultCodeGroup;
                        }
                    }

                    IsModified = true;
        
                    // When a group of this name is already stored, its existing item receives the
                    // codes. The codeGroup object passed in is then not the one Build outputs.
                    CodeGroupItem codeGroupItem = codeGroups.GetOrAdd(
                        codeGroup.Name, _ => new CodeGroupItem(codeGroup));
                    // With null codes the group is still registered, so it appears in Build with
                    // an empty code list.
                    if (codes != null)
                    {
                        codes.ForEach(c => AddCode(codeGroupItem, c));
                    } 
                }
            }
        }

        /// <summary>
        /// Groups are added in the table's order; a table whose CodeGroups is null adds nothing and
        /// leaves IsModified unchanged.
        /// </summary>
        public void AddCodeTable(ICodeTable codeTable)
        {
            if (codeTable != null)
            {
                if (codeTable.CodeGroups != null)
                {
                    codeTable.CodeGroups.ForEach(AddCodeGroup);
                } 
            }
        }

        public CodeTable Build()
        {
            CodeTable codeTable = new CodeTable
            {
                Name = Name,
                Description = Description,
                Creator = Creator,
                DefaultClassification = DefaultClassification,
                CodeGroups = { Capacity = codeGroups.Count }
            };
            // Created is copied only when it was set; otherwise the new CodeTable keeps the value
            // its own initialisation gives it.
            if (Created != DateTime.MinValue)
            {
                codeTable.Created = Created;
            }
            Build(codeTable);
            return codeTable;
        }

        public void Build(ICodeTable codeTable)
        {
            if (codeTable == null)
            {
                throw new ArgumentNullException("codeTable");
            }
            else
            {
                // The target's groups are cleared first, so whatever the table held before is
                // replaced, not merged.
                codeTable.CodeGroups.Clear();
                foreach (CodeGroupItem codeGroupItem in codeGroups.Values)
                {
                    // The stored group objects themselves are added and their Codes lists
                    // rewritten, so non-default groups passed to AddCodeGroup are changed in place
                    // by Build.
                    ICodeGroup codeGroup = codeGroupItem.CodeGroup;
                    codeTable.CodeGroups.Add(codeGroup);
                    // A group whose Codes list is null is emitted as it is, with no codes written
                    // into it.
                    if (codeGroup.Codes == null)
                    {
                        continue;
                    }
                    codeGroup.Codes.Clear();
                    codeGroup.Codes.Capacity = codeGroupItem.Codes.Count;
                    foreach (CodeItem codeItem in codeGroupItem.Codes.Values)
                    {
                        ICode code = codeItem.Code;
                        codeGroup.Codes.Add(code);
                        // A code with a null Attributes list keeps it null; otherwise the list is
                        // cleared and refilled from the merged attribute items.
                        if (code.Attributes == null)
                        {
                            continue;
                        }
                        code.Attributes.Clear();
                        code.Attributes.Capacity = codeGroupItem.Codes.Count;
                        foreach (CodeAttributeItem codeAttributeItem in codeItem.Attributes.Values)
                        {
                            code.Attributes.Add(codeAttributeItem.CodeAttribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes from the default group each code that any other group also holds, as judged by
        /// CodeComparer.Instance. For example, if default holds A and B and group X holds A, the
        /// default group keeps only B. If X holds both, the default group is dropped and
        /// defaultCodeGroup reset, so a later default group starts a fresh clone.
        /// </summary>
        public void RemoveDuplicatesFromDefaultCodeCroup()
        {
            if (defaultCodeGroup != null)
            {
                CodeGroupItem defaultCodeGroupItem;
                if (codeGroups.TryGetValue(defaultCodeGroup.Name, out defaultCodeGroupItem))
                {
                    // The default item is excluded here, so removing from its dictionary never
                    // changes a dictionary being enumerated by the SelectMany below.
                    IEnumerable<CodeGroupItem> codeGroupItems = codeGroups.Values.Where(cg => cg != defaultCodeGroupItem);
                    using (IEnumerator<KeyValuePair<ICode, CodeItem>> e = codeGroupItems.SelectMany(cg => cg.Codes).GetEnumerator())
                    {
                        while (e.MoveNext())
                        {
                            KeyValuePair<ICode, CodeItem> codeItem = e.Current;
                            defaultCodeGroupItem.Codes.Remove(codeItem.Key);
                        }
                    }
                    if (defaultCodeGroupItem.Codes.Count == 0)
                    {
                        codeGroups.Remove(defaultCodeGroup.Name);
                        defaultCodeGroup = null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Skips a null code and throws on an unnamed one. A code matching an existing entry adds
        /// its attributes to that entry, so attributes from every equal code are merged.
        /// </summary>
        static void AddCode(object codeGroupItem, object code)
        {
            if (code == null)
            {
                return;
            }
            if (((ICode)code).Name == null)
            {
                throw new ArgumentException("code", "Unnamed codes are not supported");
            }
            CodeItem codeItem = ((CodeGroupItem)codeGroupItem).Codes.GetOrAdd((ICode)code, c => new CodeItem(c));
            if (((ICode)code).Attributes != null)
            {
                ((ICode)code).Attributes.ForEach(ca => AddCodeAttribute(codeItem, ca));
            }
        }

        /// <summary>
        /// Skips a null attribute and throws on an unnamed one. Attributes are keyed by name within
        /// one code, so same-named attributes from merged codes share one entry.
        /// </summary>
        static void AddCodeAttribute(object codeItem, object codeAttribute)
        {
            if (codeAttribute == null)
            {
                return;
            }
            if (((ICodeAttribute)codeAttribute).Name == null)
            {
                throw new ArgumentException("codeAttribute", "Unnamed code attributes are not supported");
            }
            ((CodeItem)codeItem).Attributes.GetOrAdd(((ICodeAttribute)codeAttribute).Name, _ => new CodeAttributeItem((ICodeAttribute)codeAttribute));
        }

        /// <summary>
        /// Keyed by group name with the default string comparer, which is ordinal and
        /// case-sensitive, so names differing only in case stay separate groups.
        /// </summary>
        private readonly Dictionary<string, CodeGroupItem> codeGroups;

        /// <summary>
        /// The clone shared by all default groups; it is null until the first default group is
        /// added, or after RemoveDuplicatesFromDefaultCodeCroup drops it.
        /// </summary>
        private ICodeGroup defaultCodeGroup;

        private DateTime created;
        
        private IContact creator;
        
        private string defaultClassification;
        
        private string description;
        
        private bool isModified;
        
        private string name;
    }
}
