/*
 * A grid row view model that lets the user pick what a block attribute holds: either the value of
 * one of the code's attributes or one of a fixed set of content kinds. The constructor builds the
 * list of choices, with one rule per code attribute sorted by name followed by the shared
 * predefined rules. It then selects the rule that matches the attribute's stored mapping. Every
 * selection writes the definition's name, the content kind and the mapped attribute name back into
 * the wrapped attribute, so choosing a rule in the grid is how the attribute gets edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    public sealed partial class BlockAttributeGridViewModel : DomainItemViewModel, IAutoEditElement
    {
        private readonly BlockAttributeDefinitionGridViewModel _blockAttributeDefinition;
        private IBlockAttribute _blockAttribute;
        private readonly List<BlockAttributeRule> _blockAttributeRules;
        private BlockAttributeRule _selectedBlockAttributeRule;
        /// <summary>
        /// Built once by the static constructor and shared: every instance appends these same rule
        /// objects to its own list, and index 0 ("none") is the fallback selection.
        /// </summary>
        private static readonly List<BlockAttributeRule> PredefinedContentTypes;
        private bool _startEditOnFirstColumnOnLoad;

        public BlockAttributeGridViewModel(DomainItemViewModelContext context, IBlockAttribute attribute, BlockAttributeDefinitionGridViewModel attributeDefinition, CodeGridViewModel code)
                : base(context, (Alrinor.Sprout.Model.IDomainObject)attribute)
        {
            // Takes the domain view model prepared by the base class as the attribute this row
            // edits; the rule selection below reads and writes it.
            AttributeViewModel = (IBlockAttribute)DomainViewModel;
            _blockAttributeDefinition = attributeDefinition;
            _blockAttributeRules = new List<BlockAttributeRule>();
            // Code attribute rules come first, ordered by name: code attributes "B" and "A" give
            // A, B, then none, code, blockid, blockeasting, blocknorthing, blockheight.
            foreach(var currentCodeAttribute in code.Attributes.OrderBy(c => c.Name))
                _blockAttributeRules.Add(BlockAttributeRule.NewCodeAttributeMapping(currentCodeAttribute));

            _blockAttributeRules.AddRange(PredefinedContentTypes);

            if (AttributeViewModel != null)
                SelectedBlockAttributeRule = _blockAttributeRules.FirstOrDefault(c => string.Equals(c.AttributeName, AttributeViewModel.MappedCodeAttribute) && string.Equals(c.ContentKind, AttributeViewModel.ContentKind));
            
            // Without a match the row falls back to "none". Since this goes through the setter,
            // the fallback is also written into the attribute.
            if(SelectedBlockAttributeRule == null)
                SelectedBlockAttributeRule = PredefinedContentTypes[0];
        }

        public BlockAttributeDefinitionGridViewModel AttributeDefinition
        {
            get { return _blockAttributeDefinition; }
        }

        public IBlockAttribute AttributeViewModel
        {
            get { return _blockAttribute; }
            private set
            {
                if (Equals(_blockAttribute, value))
                    return;

                _blockAttribute = value;
            }
        }

        /// <summary>
        /// Returns the live list that the grid binds as its choices.
        /// </summary>
        public List<BlockAttributeRule> BlockAttributes
        {
            get { return _blockAttributeRules; }
        }

        public BlockAttributeRule SelectedBlockAttributeRule
        {
            get
            {
                return _selectedBlockAttributeRule;
            }
            set
            {
                // Compared by reference, so choosing the current rule again writes nothing and
                // raises no change.
                if (_selectedBlockAttributeRule == value)
                    return;

                _selectedBlockAttributeRule = value;
                // The tag is refreshed from the definition's current name on every change of
                // selection, not only when the row is created.
                AttributeViewModel.Tag = AttributeDefinition.Name;
                AttributeViewModel.ContentKind = _selectedBlockAttributeRule.ContentKind;
                // Null for predefined rules, which clears any earlier mapping to a code attribute.
                AttributeViewModel.MappedCodeAttribute = _selectedBlockAttributeRule.AttributeName;

                NotifyOfPropertyChange("SelectedBlockAttributeRule");
            }
        }

        public bool StartEditOnFirstColumnOnLoad
        {
            get { return _startEditOnFirstColumnOnLoad; }
            // Unlike the selected rule, changes here raise no property change notification.
            set
            {
                if (_startEditOnFirstColumnOnLoad == value)
                    return;
                _startEditOnFirstColumnOnLoad = value;
            }
        }

        #region Nested Types

        public abstract partial class BlockAttributeRule : PropertyChangedBase, System.IConvertible
        {
            private readonly string _contentKind;

            protected BlockAttributeRule(string contentKind)
            {
                _contentKind = contentKind;
            }

            public static BlockAttributeRule NewCodeAttributeMapping(CodeAttributeGridViewModel attribute)
            {
                return new CodeBlockAttributeRule(attribute);
            }

            public static BlockAttributeRule NewPredefined(string contentType, string displayName)
            {
                return new SimpleBlockAttributeRule(contentType, displayName);
            }

            public string ContentKind
            {
                get
                {
                    return _contentKind;
                }
            }

            public abstract string AttributeName { get; }

            public abstract string DisplayName { get; }

            #region IConvertible Member

            /// <summary>
            /// Declares itself an object type code, so conversions go through ToType rather than a
            /// primitive conversion.
            /// </summary>
            TypeCode System.IConvertible.GetTypeCode()
            {
                return TypeCode.Object;
            }

            bool System.IConvertible.ToBoolean(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            byte System.IConvertible.ToByte(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            char System.IConvertible.ToChar(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            System.DateTime System.IConvertible.ToDateTime(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            decimal System.IConvertible.ToDecimal(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            double System.IConvertible.ToDouble(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            short System.IConvertible.ToInt16(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            int System.IConvertible.ToInt32(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            long System.IConvertible.ToInt64(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            sbyte System.IConvertible.ToSByte(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            float System.IConvertible.ToSingle(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            /// <summary>
            /// Returns null rather than the display name.
            /// </summary>
            string System.IConvertible.ToString(IFormatProvider provider)
            {
                return null;
            }

            /// <summary>
            /// The one supported conversion: converting to BlockAttributeRule returns the rule
            /// itself, so a converted value stays the same instance. Any other target type throws.
            /// </summary>
            object System.IConvertible.ToType(System.Type conversionType, IFormatProvider provider)
            {
                if (conversionType == typeof(BlockAttributeRule))
                    return this;

                throw new System.NotSupportedException();
            }

            ushort System.IConvertible.ToUInt16(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            uint System.IConvertible.ToUInt32(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            ulong System.IConvertible.ToUInt64(IFormatProvider provider)
            {
                throw new System.NotSupportedException();
            }

            #endregion

            #region Nested Types

            private sealed partial class CodeBlockAttributeRule : BlockAttributeRule
            {
                /// <summary>
                /// Both name getters cast this stored object to BaseViewModel to read Name.
                /// </summary>
                private readonly object attribute;

                /// <summary>
                /// Maps the block attribute to a code attribute (content kind "attribute", the
                /// attribute's name as mapped name).
                /// </summary>
                public CodeBlockAttributeRule(CodeAttributeGridViewModel attribute)
                        : base("attribute")
                {
                    this.attribute = attribute;
                    attribute.PropertyChanged += OnAttributePropertyChanged;
                }

                /// <summary>
                /// Read at call time, so a renamed code attribute is matched and written under its
                /// new name.
                /// </summary>
                public override string AttributeName
                {
                    get
                    {
                        return ((BaseViewModel)this.attribute).Name;
                    }
                }

                public override string DisplayName
                {
                    get
                    {
                        return ((BaseViewModel)this.attribute).Name;
                    }
                }
                /// <summary>
                /// Whatever property of the code attribute changed, only DisplayName is announced,
                /// so the grid shows a renamed attribute without rebuilding the list.
                /// </summary>
                private void OnAttributePropertyChanged(object s, PropertyChangedEventArgs a)
                {
                    NotifyOfPropertyChange("DisplayName");
                }
            }

            /// <summary>
            /// A fixed content kind with no code attribute behind it.
            /// </summary>
            private sealed class SimpleBlockAttributeRule : BlockAttributeRule
            {
                private readonly string _displayName;

                public SimpleBlockAttributeRule(string contentKind, string displayName)
                        : base(contentKind)
                {
                    _displayName = displayName;
                }

                public override string AttributeName
                {
                    get
                    {
                        // Always null, so in the constructor's lookup this rule matches only an
                        // attribute whose mapped code attribute is null.
                        return null;
                    }
                }

                public override string DisplayName
                {
                    get
                    {
                        return _displayName;
                    }
                }
            }

            #endregion
        }
        #endregion
        /// <summary>
        /// Runs before the first instance is built, so the list is filled when constructors read
        /// it. The order of the entries is the order shown after the code attributes, and "none"
        /// must stay first because it is the fallback.
        /// </summary>
        static BlockAttributeGridViewModel()
        {
            var predefinedList = new List<BlockAttributeRule>();
            // The display texts come from resources; the content kind strings are what gets stored
            // on the attribute.
            predefinedList.Add(BlockAttributeRule.NewPredefined("none", Properties.Resources.BlockAttribute_Content_Type_None));
            predefinedList.Add(BlockAttributeRule.NewPredefined("code", Properties.Resources.BlockAttribute_Content_Type_Code));
            predefinedList.Add(BlockAttributeRule.NewPredefined("blockid", Properties.Resources.BlockAttribute_Content_Type_PointId));
            predefinedList.Add(BlockAttributeRule.NewPredefined("blockeasting", Properties.Resources.BlockAttribute_Content_Type_Easting));
            predefinedList.Add(BlockAttributeRule.NewPredefined("blocknorthing", Properties.Resources.BlockAttribute_Content_Type_Northing));
            predefinedList.Add(BlockAttributeRule.NewPredefined("blockheight", Properties.Resources.BlockAttribute_Content_Type_Height));
            PredefinedContentTypes = predefinedList;
        }
    }
}
