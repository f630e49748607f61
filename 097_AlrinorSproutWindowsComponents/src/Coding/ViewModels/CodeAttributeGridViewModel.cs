/*
 * View model for one row of a code-attribute grid. It wraps the ICodeAttribute reached through the
 * base class's DomainViewModel, and its setters write straight through to that attribute and raise
 * change notifications. Changing AttributeType converts the choice list or range bounds to the new
 * type. Changing ValueRegion clears whichever of range or choice list no longer applies and asks
 * validation to run again. The constructor registers the instance as its own validation rule
 * provider. The two exclusion-list properties build " | "-joined enum names from the
 * classification rules of the CodeManagerContext.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.ClassificationRules;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    public sealed class CodeAttributeGridViewModel
        : ValidatingGridViewModel, IValidationRuleProvider, IAutoEditElement
    {
        /// <summary>
        /// Parent code row; its IsFieldCode makes every attribute of that code read-only, and
        /// OnNameChanged asks it to rebuild block attributes.
        /// </summary>
        private readonly CodeGridViewModel _code;
        private bool _startEditOnFirstColumnOnLoad;

        public CodeAttributeGridViewModel(DomainItemViewModelContext context, CodeGridViewModel codeGridViewModel, ICodeAttribute codeAttribute)
            : base(context, (IDomainObject)codeAttribute)
        {
            this._code = codeGridViewModel;
            // Registers this instance so that the rules yielded by GetValidationRules take part in
            // the context's validation.
            ValidationContext.TryAddValidationRule(this);
        }

        public CodeGridViewModel Code
        {
            get { return this._code; }
        }

        public CodeManagerContext CodeManagerContext
        {
            get
            {
                // Null when the context is not a CodeManagerContext, so every caller guards with
                // ?. or a null check.
                return this.Context as CodeManagerContext;
            }
        }

        public CodeAttributeKind AttributeKind
        {
            get { return this.CodeAttribute.AttributeKind; }
            set
            {
                // Returning early on an equal value keeps redundant change notifications from
                // reaching the grid.
                if (this.CodeAttribute.AttributeKind == value)
                    return;

                this.CodeAttribute.AttributeKind = value;
                this.NotifyOfPropertyChange("AttributeKind");
            }
        }

        public string AttributeKindExclusionList
        {
            get
            {
                // Returns null when there is no classification or it has no rules, and also when
                // no AttributeKindFilter is present.
                var classification = this.CodeManagerContext?.CodeClassification;
                if (classification == null || !classification.HasRules)
                    return null;

                // Only the first AttributeKindFilter is used; any further filters of that type are
                // ignored.
                var attributeKindFilter = Enumerable.FirstOrDefault(Enumerable.OfType<AttributeKindFilter>(classification.Rules));
                if (attributeKindFilter == null)
                    return null;

                // Two disallowed kinds give their two enum names separated by " | ".
                return string.Join(" | ", attributeKindFilter.NotAllowedAttributeKinds.Select(ak => Enum.GetName(typeof(CodeAttributeKind), ak)));
            }
        }

        public CodeAttributeType AttributeType
        {
            get { return this.CodeAttribute.AttributeType; }
            set
            {
                if (this.CodeAttribute.AttributeType == value)
                    return;
                
                // The old type has to be captured before it is overwritten, because the conversion
                // below depends on the pair of old and new types.
                CodeAttributeType currentAttributeType = this.CodeAttribute.AttributeType;
                this.CodeAttribute.AttributeType = value;

                // Choice lists are only meaningful in the Between1And99 region, so they are
                // converted only there.
                if (this.ValueRegion == CodeAttributeRegion.Between1And99)
                {
                    // Entries are reparsed from their ToString text with the invariant culture,
                    // and entries that fail to parse are silently dropped. A non-Int target takes
                    // the double branch.
                    if (currentAttributeType == CodeAttributeType.String)
                    {
                        var list = new List<object>();
                        if (value == CodeAttributeType.Int)
                        {
                            foreach (var choice in this.Choicelist)
                            {
                                int i;
                                // With NumberStyles.Float an integer parse accepts "12.0" as 12
                                // but rejects "12.5", so entries with fractional values are lost.
                                if (Int32.TryParse(choice.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out i))
                                    list.Add(i);
                            }
                        }
                        else
                        {
                            foreach (var choice in this.Choicelist)
                            {
                                double d;
                                if (double.TryParse(choice.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                                    list.Add(d);
                            }
                        }

                        // A new list is assigned through the setter, so the attribute gets a fresh
                        // list and the grid is notified.
                        this.Choicelist = list;
                    }
                    else if (currentAttributeType == CodeAttributeType.Float && value == CodeAttributeType.Int)
                    {
                        var list = new List<object>();
                        foreach (var choice in this.Choicelist)
                        {
                            int i;
                            if (Int32.TryParse(choice.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out i))
                                list.Add(i);
                        }

                        this.Choicelist = list;
                    }
                    else if (currentAttributeType == CodeAttributeType.Int && value == CodeAttributeType.Float)
                    {
                        // Int to Float keeps every entry, since any integer text parses as a
                        // double.
                        List<object> list = new List<Object>();
                        foreach (var choice in this.Choicelist)
                        {
                            double d;
                            if (double.TryParse(choice.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                                list.Add(d);
                        }

                        this.Choicelist = list;
                    }
                }
                else if (this.ValueRegion == CodeAttributeRegion.UseRange)
                {
                    if (value == CodeAttributeType.Int)
                    {
                        // The cast truncates toward zero: 2.7 becomes 2 and -2.7 becomes -2.
                        if (this.RangeFrom is double)
                        {
                            this.RangeFrom = (int)(double)this.RangeFrom;
                        }
                        if (this.RangeTo is double)
                        {
                            this.RangeTo = (int)(double)this.RangeTo;
                        }
                    }
                    else if (value == CodeAttributeType.Float)
                    {
                        // Integers widen to double exactly.
                        if (this.RangeFrom is int)
                        {
                            this.RangeFrom = Convert.ToDouble((int)this.RangeFrom);
                        }
                        if (this.RangeTo is int)
                        {
                            this.RangeTo = Convert.ToDouble((int)this.RangeTo);
                        }
                    }
                    else
                    {
                        // A range only fits numeric types, so any other target falls back to
                        // FreeForType, whose setter also nulls both range bounds.
                        this.ValueRegion = CodeAttributeRegion.FreeForType;
                    }
                }

                // The old default may no longer match the new type, so it is cleared. Refresh then
                // re-announces every property, including the read-only flags and
                // RegionExcludeList, which depend on the type.
                this.DefaultValue = null;
                this.Refresh();
            }
        }
        public List<object> Choicelist
        {
            get { return this.CodeAttribute.Choicelist; }
            set
            {
                // This is a reference comparison, so assigning a different list with the same
                // contents still replaces it and notifies.
                if ((List<Object>)this.CodeAttribute.Choicelist == value)
                    return;

                CodeAttribute.Choicelist = value;
                this.NotifyOfPropertyChange("Choicelist");
            }
        }

        public ICodeAttribute CodeAttribute
        {
            // The constructor passes the code attribute as the domain object, so this cast is
            // expected to succeed.
            get { return this.DomainViewModel as ICodeAttribute; }
        }

        public object DefaultValue
        {
            get { return CodeAttribute.DefaultValue; }
            set
            {
                if (object.Equals(this.CodeAttribute.DefaultValue, value))
                    return;

                // DefaultValue.Null is a sentinel the grid can pass; it is matched by reference
                // and stored as a real null.
                if ((object)Alrinor.Sprout.Windows.Components.Coding.DefaultValue.Null == value)
                    this.CodeAttribute.DefaultValue = null;
                else
                    this.CodeAttribute.DefaultValue = value;

                this.NotifyOfPropertyChange("DefaultValue");
            }
        }

        public bool IsChoicelistReadOnly
        {
            get
            {
                if (this.IsReadOnly)
                    return true;

                // The choice list is editable only in the Between1And99 region and only for
                // non-field codes.
                return this.ValueRegion != CodeAttributeRegion.Between1And99;
            }
        }

        public bool IsRangeReadOnly
        {
            get
            {
                if (this.IsReadOnly)
                    return true;

                // The range bounds are editable only in the UseRange region and only for non-field
                // codes.
                return this.ValueRegion != CodeAttributeRegion.UseRange;
            }
        }

        public bool IsReadOnly
        {
            get { return this.Code.IsFieldCode; }
        }
        public object RangeFrom
        {
            get { return this.CodeAttribute.RangeFrom; }
            set
            {
                if (Equals(this.CodeAttribute.RangeFrom, value))
                    return;

                this.CodeAttribute.RangeFrom = value;
                this.NotifyOfPropertyChange("RangeFrom");
            }
        }

        public object RangeTo
        {
            get { return this.CodeAttribute.RangeTo; }
            set
            {
                if (Equals(this.CodeAttribute.RangeTo, value))
                    return;

                this.CodeAttribute.RangeTo = value;
                this.NotifyOfPropertyChange("RangeTo");
            }
        }

        public string RegionExcludeList
        {
            get
            {
                // Unlike AttributeKindExclusionList, this never returns null. Without a region
                // filter it gives an empty string for non-string types and just "UseRange" for
                // strings.
                var classification = this.CodeManagerContext?.CodeClassification;
                var regionFilter = classification != null && classification.HasRules
                    ? Enumerable.FirstOrDefault(Enumerable.OfType<AttributeRegionFilter>(classification.Rules))
                    : null;
                if (regionFilter == null)
                {
                    if (this.AttributeType != CodeAttributeType.String)
                        return string.Empty;

                    return Enum.GetName(typeof(CodeAttributeRegion), CodeAttributeRegion.UseRange);
                }

                // ToList makes a new list, so adding UseRange below does not alter the rule's own
                // collection.
                var notAllowedCodeAttributeRegions = regionFilter.NotAllowedAttributeRegions.ToList();

                // String attributes can never use a range, so UseRange is added unless the filter
                // already lists it, which avoids a duplicate name.
                if (this.AttributeType == CodeAttributeType.String && !notAllowedCodeAttributeRegions.Contains(CodeAttributeRegion.UseRange))
                    notAllowedCodeAttributeRegions.Add(CodeAttributeRegion.UseRange);

                return string.Join(" | ", notAllowedCodeAttributeRegions.Select(ca => Enum.GetName(typeof(CodeAttributeRegion), ca)));
            }
        }

        /// <summary>
        /// This is only stored here, as part of IAutoEditElement; nothing in this class reads it.
        /// </summary>
        public bool StartEditOnFirstColumnOnLoad
        {
            get { return this._startEditOnFirstColumnOnLoad; }
            set { this._startEditOnFirstColumnOnLoad = value; }
        }

        public CodeAttributeRegion ValueRegion
        {
            get { return this.CodeAttribute.ValueRegion; }
            set
            {
                if (this.CodeAttribute.ValueRegion == value)
                    return;
                
                this.CodeAttribute.ValueRegion = value;

                // The attribute is updated first, so this check and the one below see the new
                // region.
                if (this.ValueRegion != CodeAttributeRegion.UseRange)
                {
                    this.RangeFrom = null;
                    this.RangeTo = null;
                }

                // The list is cleared in place on the attribute, which bypasses the Choicelist
                // setter; that is why the notifications below are raised explicitly.
                if (this.ValueRegion != CodeAttributeRegion.Between1And99 && this.Choicelist != null)
                    this.Choicelist.Clear();

                this.NotifyOfPropertyChange("Choicelist");
                this.NotifyOfPropertyChange("ValueRegion");
                this.NotifyOfPropertyChange("Choicelist");
                // The range and choice-list rules depend on the region, so the grid must re-query
                // errors for these properties after a region change.
                this.RaiseErrorsChanged("RangeFrom");
                this.RaiseErrorsChanged("RangeTo");
                this.RaiseErrorsChanged("DefaultValue");
            }
        }

        /// <summary>
        /// Each rule returns null when valid or a message string when not. ValidateRanges covers
        /// the two bounds and the default together because they constrain each other.
        /// </summary>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return new ValidationRuleContainer(
                    this,
                    ValidateRanges,
                    new[]
                    {
                        new ValidationTargetPath(ObjectPath.Self)
                        {
                            TargetProperties =
                            {
                                "RangeFrom", "RangeTo", "DefaultValue"
                            }
                        }
                    });
            yield return ValidationRuleContainer.Simple(
                    this,
                    "Choicelist",
                    ValidateChoiceList);
        }

        /// <summary>
        /// The order matters: the attribute is renamed first, then the context announces the name
        /// change, and finally the parent code rebuilds its block attributes with the new name.
        /// </summary>
        protected override void OnNameChanged(string oldName, string newName)
        {
            base.OnNameChanged(oldName, newName);
            this.CodeAttribute.Name = newName;

            var cm = this.CodeManagerContext;
            if (cm != null)
                cm.RaiseCodeAttributeNamesChanged();

            this.Code.RebuildBlockAttributes();
        }

        private string ValidateChoiceList()
        {
            // Outside Between1And99 the choice list is expected to be empty, so emptiness is not
            // an error there.
            if (this.ValueRegion != CodeAttributeRegion.Between1And99)
                return null;

            bool isListEmpty = Choicelist == null || !this.Choicelist.Any();
            if (isListEmpty)
                return Properties.Resources.CodeAttributeViewModel_CheckErrors_Choice_list_is_empty;

            return null;
        }

        private bool IsRangeInvalid()
        {
            // Only the UseRange region with an Int or Float type is checked; every other
            // combination is valid.
            if (this.ValueRegion == CodeAttributeRegion.UseRange)
            {
                if (this.AttributeType == CodeAttributeType.Float)
                {
                    // Both bounds must be boxed doubles; a null or int bound left after a type
                    // change counts as invalid.
                    if (!(this.RangeFrom is double) || !(this.RangeTo is double))
                        return true;
                    
                    var rangeFrom = (double)this.RangeFrom;
                    var rangeTo = (double)this.RangeTo;
                    // A NaN bound is rejected, because comparisons with NaN are always false and
                    // would let it pass the order check.
                    if (double.IsNaN(rangeFrom) || double.IsNaN(rangeTo))
                        return true;

                    // Bounds are inclusive and may be equal; from 5.0 to 1.0 is invalid.
                    if (rangeFrom > rangeTo)
                        return true;

                    // A missing or non-double default is not checked against the range. With
                    // bounds 1.0 and 5.0, a default of 6.0 is invalid while null is valid.
                    if (!(this.DefaultValue is double))
                        return false;

                    var def = (double)this.DefaultValue;
                    if (def < rangeFrom)
                        return true;
                    if (def > rangeTo)
                        return true;
                }
                else if (this.AttributeType == CodeAttributeType.Int)
                {
                    // The int branch mirrors the float checks without a NaN test. For example,
                    // bounds 1 and 5 with a default of 0 fail the lower-bound check.
                    if (!(this.RangeFrom is int) || !(this.RangeTo is int))
                        return true;

                    var rangeFrom = (int)this.RangeFrom;
                    var rangeTo = (int)this.RangeTo;

                    if (rangeFrom > rangeTo)
                        return true;

                    if (!(this.DefaultValue is int))
                        return false;

                    var def = (int)this.DefaultValue;
                    if (def < rangeFrom)
                        return true;
                    if (def > rangeTo)
                        return true;
                }
                else
                    return false;
            }

            return false;
        }

        private string ValidateRanges()
        {
            // Maps the boolean result to the localized error message, or null when the range is
            // consistent.
            if (this.IsRangeInvalid())
                return Properties.Resources.CodeAttributeViewModel_Error_Invalid_Range;

            return null;
        }
    }
}
