using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.ClassificationRules;
using Alrinor.Sprout.Dom.Persistence.Properties;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Class represeting a code classification.
    /// 
    /// This is used for determing capability of an Sprout instance/Sprout driver
    /// in terms of a data model supported by the instance/driver.
    /// </summary>
    public sealed class CodeClassification
    {
        /// <summary>
        /// Maximum length of the default value formatted according to the advanced classification
        /// </summary>
        public const int AdvancedDefaultValueMaxLength = 48;

        /// <summary>
        /// Maximum length of the description formatted according to the advanced classification
        /// </summary>
        public const int AdvancedDescriptionMaxLength = 48;

        /// <summary>
        /// Maximum length of attribute name formatted according to the basic classification
        /// </summary>
        public const int BaseAttributeNameMaxLength = 8;

        /// <summary>
        /// Maximum length of code name formatted according to the basic classification
        /// </summary>
        public const int BaseCodeNameMaxeLength = 8;

        /// <summary>
        /// Maximum length of the default value formatted according to the basic classification
        /// </summary>
        public const int BaseDefaultValueMaxLength = 16;

        /// <summary>
        /// Maximum length of the description formatted according to the basic classification
        /// </summary>
        public const int BaseDescriptionMaxLength = 16;

        /// <summary>
        /// Classification for the Advanced
        /// </summary>
        private static readonly Lazy<CodeClassification> AdvancedCodeClassification = new Lazy<CodeClassification>(CreateAdvancedCodeClassification);

        /// <summary>
        /// Classification for the Basic
        /// </summary>
        private static readonly Lazy<CodeClassification> BasicCodeClassification = new Lazy<CodeClassification>(CreateBasicCodeClassification);

        /// <summary>
        /// For code attribute generator for this classification
        /// </summary>
        private Func<CodeAttribute> codeAttributeFactory;

        /// <summary>
        /// For code generator for this classification
        /// </summary>
        private Func<Code> codeFactory;

        /// <summary>
        /// Name for display
        /// </summary>
        private string displayName;

        /// <summary>
        /// Name of this classification
        /// </summary>
        private string name;

        /// <summary>
        /// Rules for this classification
        /// </summary>
        private readonly List<ICodeClassificationRule> rules;

        /// <summary>
        /// Create a code classification
        /// </summary>
        /// <param name="name">Name of the classificaion</param>
        /// <param name="displayName">Name for display</param>
        public CodeClassification(string name, string displayName)
        {
            if (string.IsNullOrEmpty(name))
            {
                // The resource text is passed as the parameter name, not the message, because this
                // ArgumentNullException overload takes only paramName; an empty name also throws
                // this type.
                throw new ArgumentNullException(Resources.CodeClassification_NameCannotBeNullOrEmpty);
            }

            if (string.IsNullOrEmpty(displayName))
            {
                throw new ArgumentNullException(Resources.CodeClassification_DisplayNameCannotBeNullOrEmpty);
            }

            Name = name;
            DisplayName = displayName;

            // A new classification starts with no rules, so it contains every code until rules are
            // added to Rules.
            rules = new List<ICodeClassificationRule>();
        }

        /// <summary>
        /// Get the Advanced classification
        /// </summary>
        public static CodeClassification Advanced
        {
            // The Advanced and Basic instances are shared process-wide, so anything added to their
            // Rules collection changes every later test and filter.
            get { return AdvancedCodeClassification.Value; }
        }

        /// <summary>
        /// Get the Basic classification
        /// </summary>
        public static CodeClassification Basic
        {
            get { return BasicCodeClassification.Value; }
        }

        /// <summary>
        /// Get the generator for code attributes according to this classification
        /// </summary>
        public Func<CodeAttribute> CodeAttributeFactory
        {
            get { return codeAttributeFactory; }
            private set { codeAttributeFactory = value; }
        }

        /// <summary>
        /// Get the generator for codes according to this classification
        /// </summary>
        public Func<Code> CodeFactory
        {
            get { return codeFactory; }
            private set { codeFactory = value; }
        }

        /// <summary>
        /// Description about this classification
        /// </summary>
        public string Description
        {
            get
            {
                var delimiter = Environment.NewLine;
                // With no rules, as for Advanced, this joins nothing and returns an empty string.
                return string.Join(delimiter, Rules.Select(r => r.Description));
            }
        }

        /// <summary>
        /// Name for UI
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            private set { displayName = value; }
        }

        /// <summary>
        /// Determine whether this has rules.
        /// </summary>
        public bool HasRules
        {
            get { return rules.Count > 0; }
        }

        /// <summary>
        /// Name of this classification
        /// </summary>
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        /// <summary>
        /// Get classfication rules
        /// </summary>
        public ICollection<ICodeClassificationRule> Rules
        {
            // The mutable list is exposed directly, so rules can be added after construction;
            // Basic is assembled that way, and HasRules and IsContained read the list each time.
            get { return rules; }
        }

        /// <summary>
        /// Create a default Code for this classification.
        /// </summary>
        /// <returns>Code</returns>
        public static Code CreateDefaultCode()
        {
            // The default code is the Standard kind with StringableCode enabled, which matches the
            // Basic kind filter; whether it meets every Basic rule depends on those rules.
            return new Code
            {
                CodeKind = CodeKind.Standard,
                StringableCode = StringableCode.Enable,
                StyleSource = FeatureStyleSource.Parent,
                Style = new FeatureStyle
                {
                    StrokeColor = Color.Gray,
                    ShadingColor = Color.Gray
                }
            };
        }

        /// <summary>
        /// Create a default CodeAttribute for this classification
        /// </summary>
        /// <returns>CodeAttribute</returns>
        public static CodeAttribute CreateDefaultCodeAttribute()
        {
            return new CodeAttribute
            {
                AttributeKind = CodeAttributeKind.ReadWrite,
                AttributeType = CodeAttributeType.Real
            };
        }

        /// <summary>
        /// Create a filtered code table from ICodeTable and this classification
        /// </summary>
        /// <param name="codeTable">original ICodeTable</param>
        /// <returns>Filtered ICodeTable</returns>
        public ICodeTable Filter(ICodeTable codeTable)
        {
            if (codeTable == null)
            {
                throw new ArgumentNullException(Resources.CodeClassification_CodeTableCannotBeNull);
            }

            // The code groups are cleared on the clone and then rebuilt below, so the original
            // table's groups are left as they were.
            ICodeTable result = codeTable.Clone();

            result.CodeGroups.Clear();
            var builder = new CodeTableBuilder();
            foreach (var codeGroup in codeTable.CodeGroups)
            {
                // Every group is handed to the builder even when none of its codes pass, so
                // whether empty groups stay is decided by CodeTableBuilder.
                builder.AddCodeGroup(codeGroup, codeGroup.Codes.Where(IsContained));
            }

            builder.Build(result);

            return result;
        }

        /// <summary>
        /// Determine whether the specified code is contained in this classification.
        /// </summary>
        /// <param name="code">the code to be examined</param>
        /// <returns>if true, the specified code is contained</returns>
        public bool IsContained(ICode code)
        {
            if (code == null)
            {
                throw new ArgumentNullException(Resources.CodeClassification_CodeCannotBeNull);
            }

            // All() is true for an empty rule set, so a classification with no rules contains
            // every non-null code. Rules are tested in list order and stop at the first failure.
            return Rules.All(r => r.IsCompliant(code));
        }

        /// <summary>
        /// Create the classificaion for the Advanced
        /// </summary>
        /// <returns>code classification</returns>
        private static CodeClassification CreateAdvancedCodeClassification()
        {
            // Setting the factories in the object initializer works because those setters are
            // private and this code is inside the class.
            return new CodeClassification(Resources.CodeClassification_Advanced, Resources.CodeClassification_Advanced)
            {
                CodeFactory = CreateDefaultCode,
                CodeAttributeFactory = CreateDefaultCodeAttribute
            };
        }

        /// <summary>
        /// Create the classificaion for the Basic
        /// </summary>
        /// <returns>code classification</returns>
        private static CodeClassification CreateBasicCodeClassification()
        {
            var cls = new CodeClassification(Resources.CodeClassification_Basic, Resources.CodeClassification_Basic);

            cls.Rules.Add(new CodeNameLengthLimit(BaseCodeNameMaxeLength));

            cls.Rules.Add(new DescriptionLengthLimit(BaseDescriptionMaxLength));

            cls.Rules.Add(new AttributeNameLengthLimit(BaseAttributeNameMaxLength));

            cls.Rules.Add(new CodeKindFilter(new[] {CodeKind.Standard}));

            // The arguments are passed on to QuickCodeRestriction as they stand; their meaning is
            // defined by that rule.
            cls.Rules.Add(new QuickCodeRestriction(2, true));

            cls.Rules.Add(new StringableCodeRestriction());

            cls.Rules.Add(new AttributeRegionFilter(new[] {CodeAttributeRegion.General}));

            // Basic limits default values to 16 characters. The 48-character Advanced limits are
            // declared but no Advanced rule uses them.
            cls.Rules.Add(new DefaultValueMaxLengthLimit(BaseDefaultValueMaxLength));

            cls.CodeFactory = CreateDefaultCode;

            cls.CodeAttributeFactory = CreateDefaultCodeAttribute;

            return cls;
        }
    }
}
