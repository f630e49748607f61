using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.ClassificationRules;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    public sealed partial class CodeGridViewModel : ValidatingGridViewModel, IAutoEditElement, IValidationRuleProvider, IDisposable
    {
        /// <summary>
        /// A read-only default style supplies the fallback colour, patterns and shading when the
        /// code has no Style, so the getters never have to create one.
        /// </summary>
        private static readonly IFeatureStyle DefaultFeatureStyle = (IFeatureStyle)((FeatureStyle)new FeatureStyle()).AsReadOnly();

        /// <summary>
        /// Caches the displayed line style name. The LineStyleName getter fills it from the stored
        /// custom name or the stroke pattern's name, and the LineStyleName and StrokePattern
        /// setters overwrite it.
        /// </summary>
        private string lineStyleName;
        /// <summary>
        /// Filled in the constructor with one row per code attribute. AddAttribute and
        /// AddNewCodeAttribute add to both this collection and the code's Attributes, so the two
        /// lists stay parallel.
        /// </summary>
        private readonly BindableCollection<CodeAttributeGridViewModel> attributes;
        /// <summary>
        /// Holds one row per attribute definition of the selected block; RebuildBlockAttributes
        /// clears and refills it.
        /// </summary>
        private BindableCollection<BlockAttributeGridViewModel> blockAttributes;
        /// <summary>
        /// These block scaling fields are copied from the block reference's attribute
        /// transformations in RebuildBlockAttributes; their setters only store the value.
        /// </summary>
        private string blockScalingAttribute;
        private double defaultBlockScaling;
        private BlockScalingMode blockScalingMode;
        private double blockScalingReferenceLength;
        private LinearUnit blockScalingUnit;
        private readonly CodeGroupGridViewModel codeGroup;
        /// <summary>
        /// Returned by ERef; it is null when the row is built with the four-argument constructor.
        /// </summary>
        private readonly IObjectReference eref;
        private bool startEdit;

        /// <summary>
        /// Delegates to the full constructor with no object reference.
        /// </summary>
        public CodeGridViewModel(DomainItemViewModelContext context, ICode code, CodeGroupGridViewModel codeGroupGridViewModel, string id)
            : this(context, code, null, codeGroupGridViewModel, id)
        {
        }

        /// <summary>
        /// One attribute row per attribute of the code; the rows follow renames of their siblings
        /// through the code manager context.
        /// </summary>
        public CodeGridViewModel(DomainItemViewModelContext context, ICode code, IObjectReference eref, CodeGroupGridViewModel codeGroupGridViewModel, string id)
            : base(context, (IDomainObject)code, code.Name)
        {
            this.eref = eref;
            this.codeGroup = codeGroupGridViewModel;
            // Each existing code attribute is wrapped in a row whose parent is this code row.
            this.attributes = new BindableCollection<CodeAttributeGridViewModel>(code.Attributes.Select(a => new CodeAttributeGridViewModel(context, this, a)));
            this.blockAttributes = new BindableCollection<BlockAttributeGridViewModel>();
            // The context may not be a CodeManagerContext; then no handler is attached, and
            // Dispose has nothing to remove.
            if (this.CodeManagerContext != null)
            {
                this.CodeManagerContext.CodeAttributeNamesChanged += this.RaiseAttributeNameErrorsChanged;
            }
        }
        #region Properties


        /// <summary>
        /// Reports no errors at all while validation is off. Otherwise the row has errors when its
        /// own rules fail or when any attribute row reports errors.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                if (!IsValidating)
                {
                    return false;
                }

                if (ValidationContext.HasValidationErrors(this))
                {
                    return true;
                }

                return Attributes.Any(i => i.HasErrors);
            }
        }

        public int AttributeCount => Attributes.Count;

        public BindableCollection<CodeAttributeGridViewModel> Attributes => this.attributes;

        /// <summary>
        /// Looks only at the first block reference and matches the block row in the code table's
        /// Blocks by name. It falls back to BlockGridViewModel.None when there is no reference or
        /// no row with that name.
        /// </summary>
        public object Block
        {
            get
            {
                var blockReference = CodeViewModel.BlockReferences.FirstOrDefault();

                if (blockReference == null)
                {
                    return BlockGridViewModel.None;
                }

                var blockViewModel = ((CodeTableViewModel)this.CodeGroup.CodeTable).Blocks.FirstOrDefault(b => string.Equals(b.Name, blockReference.Block?.Name));

                if (blockViewModel == null)
                {
                    return BlockGridViewModel.None;
                }

                return blockViewModel;
            }

            // Returns early when the chosen block is the one already referenced; for example,
            // assigning null to a code with no reference compares null with null. Otherwise every
            // reference is removed, a new reference is added only for a BlockGridViewModel value,
            // and the block attribute rows are rebuilt.
            set
            {
                var blockReference = CodeViewModel.BlockReferences.FirstOrDefault();

                if ((value as BlockGridViewModel)?.Block == blockReference?.Block)
                {
                    return;
                }

                CodeViewModel.BlockReferences.Clear();

                var blockViewModel = value as BlockGridViewModel;
                if (blockViewModel != null)
                {
                    // The new reference points at the chosen block and becomes the code's only
                    // reference.
                    blockReference = SproutDomainViewModel.TryBox<IBlockReference>(new BlockReference());
                    blockReference.Block = blockViewModel.Block;
                    CodeViewModel.BlockReferences.Add(blockReference);
                }

                RebuildBlockAttributes();
            }
        }

        public BindableCollection<BlockAttributeGridViewModel> BlockAttributes
        {
            get => this.blockAttributes;
            set => this.blockAttributes = value;
        }

        /// <summary>
        /// These setters raise no change notification. RebuildBlockAttributes, which assigns them,
        /// calls Refresh afterwards.
        /// </summary>
        public string BlockScalingAttribute
        {
            get => this.blockScalingAttribute;
            set
            {
                this.blockScalingAttribute = value;
                
            }
        }

        public double DefaultBlockScaling
        {
            get => this.defaultBlockScaling;
            set
            {
                this.defaultBlockScaling = value;
                
            }
        }

        public BlockScalingMode BlockScalingMode
        {
            get => this.blockScalingMode;
            set
            {
                this.blockScalingMode = value;
                
            }
        }

        public double BlockScalingReferenceLength
        {
            get => this.blockScalingReferenceLength;
            set
            {
                this.blockScalingReferenceLength = value;
                
            }
        }

        public LinearUnit BlockScalingUnit
        {
            get => this.blockScalingUnit;
            set
            {
                this.blockScalingUnit = value;
                
            }
        }

        /// <summary>
        /// Joins the display names of the restricting classifications with the list separator. When
        /// there are none, it shows the display name of the Advanced classification.
        /// </summary>
        public string Classifications
        {
            get
            {
                var codeClassifications = CodeClassificationManager.Instance.GetRestrictingClassifications(CodeViewModel).ToList();

                return codeClassifications.Any()
                    ? string.Join(SystemConstants.ListSeparator, codeClassifications.Select(c => c.DisplayName))
                    : CodeClassification.Advanced.DisplayName;
            }
        }

        public CodeGroupGridViewModel CodeGroup => this.codeGroup;

        public CodeKind CodeKind
        {
            get => CodeViewModel.CodeKind;
            set
            {
                // Returns early when nothing changes, so the refresh, image update and
                // style-source checks below run only on a real change.
                if (CodeViewModel.CodeKind == value)
                {
                    return;
                }

                CodeViewModel.CodeKind = value;

                // Raises the context's code-names-changed event so anything listening to the
                // context sees the kind change.
                if (this.CodeManagerContext != null)
                {
                    this.CodeManagerContext.RaiseCodeNamesChanged();
                }

                // Refresh re-reads every bound property, including the Is...Invisible and
                // Is...ReadOnly flags that depend on CodeKind.
                Refresh();

                // The row's image is taken from the perspective's representation of the code under
                // its new kind.
                EntityRepresentation representation = Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(CodeViewModel);
                this.ImageKey = representation.ImageKey;

                // A code that is not a feature code gets the default stringable code.
                if (value != CodeKind.Feature)
                {
                    StringableCode = StringableCode.Point;
                }

                // The block is only applicable to feature codes.
                if (IsBlockNotApplicable())
                {
                    // Assigning null removes the code's block references and rebuilds the block
                    // attribute rows.
                    Block = null;
                }

                //Track Styling Source.
                CheckStyleSource(true);
            }
        }

        /// <summary>
        /// This is null when the context is not a CodeManagerContext, and every use in this class
        /// checks for that.
        /// </summary>
        public CodeManagerContext CodeManagerContext => this.Context as CodeManagerContext;

        public ICode CodeViewModel => (ICode)this.DomainViewModel;

        public string Description
        {
            // The setter uses an invariant-culture comparison, so only a real text change is
            // written.
            get => (string)CodeViewModel.Description;
            set
            {
                if (string.Equals(CodeViewModel.Description, value, StringComparison.InvariantCulture))
                {
                    return;
                }

                CodeViewModel.Description = value;
                NotifyOfPropertyChange("Description");
                // Name is raised along with Description, so views bound to Name refresh whenever
                // the description changes.
                NotifyOfPropertyChange("Name");
            }
        }

        public override IObjectReference ERef => this.eref;

        public bool IsBlockInvisible => this.IsBlockNotApplicable();

        /// <summary>
        /// Each ...ReadOnly flag is true for field-code rows and also whenever the matching
        /// ...Invisible flag says the column does not apply.
        /// </summary>
        public bool IsBlockReadOnly => this.IsReadOnly || this.IsBlockInvisible;

        public bool IsLayerAssigned => this.Layer != LayerGridViewModel.None;

        public bool IsLayerInvisible => this.IsLayerNotApplicable();

        public bool IsLayerReadOnly => this.IsReadOnly || this.IsLayerInvisible;

        public bool IsLineworkInvisible => this.IsLineworkNotApplicable();

        public bool IsLineworkReadOnly => this.IsReadOnly || this.IsLineworkInvisible;

        public bool IsNotReadOnly => !this.IsReadOnly;

        /// <summary>
        /// IsFieldCode and IsReadOnly both come from the group's field-code flag, so every code in
        /// a field code group is read-only.
        /// </summary>
        public bool IsFieldCode => this.CodeGroup.IsFieldCodeGroup;

        public bool IsReadOnly => this.CodeGroup.IsFieldCodeGroup;

        public bool IsShadingInvisible => this.IsShadingNotApplicable();

        public bool IsShadingReadOnly => this.IsReadOnly || this.IsShadingInvisible;

        public bool IsStrokeInvisible => this.IsStrokeNotApplicable();

        public bool IsStrokeReadOnly => this.IsReadOnly || IsStrokeInvisible;

        public bool IsStyleOptionInvisible => this.IsStyleOptionNotApplicable();

        public bool IsStyleOptionReadOnly => this.IsReadOnly || this.IsStyleOptionInvisible;

        /// <summary>
        /// This always yields an empty sequence.
        /// </summary>
        public IEnumerable Items => Enumerable.Empty<object>();

        public LayerGridViewModel Layer
        {
            // Looks up the layer row by name in the current code table. The result is None when
            // there is no code manager context, the code has no layer, or no row matches.
            get => this.CodeManagerContext?.CurrentCodeTable.Layers.FirstOrDefault(l => string.Equals(l.Name, (string)CodeViewModel.Layer?.Name)) ?? LayerGridViewModel.None;
            set
            {
                // The comparison uses the underlying layer objects rather than the grid rows.
                var currentLayer = CodeViewModel.Layer;

                if (currentLayer == value?.LayerViewModel)
                {
                    return;
                }

                // This checks the layer being assigned. A code left with no layer can't take its
                // style from a layer, so it falls back to Code.
                if ((value == null || value == LayerGridViewModel.None) &&
                    this.StyleSource == FeatureStyleSource.Layer)
                {
                    this.StyleSource = FeatureStyleSource.Code;
                }

                // Both null and LayerGridViewModel.None clear the code's layer. The style-source
                // fallback above runs first, while the old layer is still set.
                CodeViewModel.Layer = LayerGridViewModel.None != value ? value?.LayerViewModel : null;
                NotifyOfPropertyChange("Layer");
            }
        }

        public string LineStyleName
        {
            get
            {
                // An empty cache counts as unset, so the lookup below runs again on each read
                // while it yields an empty name.
                if (!string.IsNullOrEmpty(lineStyleName))
                {
                    return this.lineStyleName;
                }

                var storedLineStyleName = CodeViewModel.Style?.LineStyleName;
                // A stored custom name wins. Otherwise the name comes from the style's stroke
                // pattern, or from the default style's pattern when the code has no style.
                this.lineStyleName = !string.IsNullOrEmpty(storedLineStyleName) ? storedLineStyleName : Alrinor.Sprout.Media.StrokePattern.GetPatternName(CodeViewModel.Style?.StrokePattern ?? DefaultFeatureStyle.StrokePattern);

                return this.lineStyleName;
            }

            set
            {
                if (string.Equals(this.lineStyleName, value))
                {
                    return;
                }

                // The style must exist before its LineStyleName can be written.
                this.EnsureStyleCreated();

                this.lineStyleName = value;

                // Only custom names are persisted. A predefined pattern name is stored as an empty
                // LineStyleName, and the pattern itself is carried by StrokePattern.
                var lineStyleName = Alrinor.Sprout.Media.StrokePattern.IsPredefinedPattern(this.lineStyleName) ? string.Empty : this.lineStyleName;
                CodeViewModel.Style.LineStyleName = lineStyleName;

                // The StrokePattern setter notifies LineStyleDefinition. Because the cache is
                // already set, it does not replace the chosen name.
                this.StrokePattern = Alrinor.Sprout.Media.StrokePattern.GetPattern(this.lineStyleName);

                this.NotifyOfPropertyChange("LineStyleName");
                this.NotifyOfPropertyChange("StrokePattern");
            }
        }

        public string LineStyleDefinition
        {
            // Searches the current code table's line styles first, then the library line styles,
            // by exact name. It returns an empty string when the name is empty or no style
            // matches.
            get
            {
                if (string.IsNullOrEmpty(this.LineStyleName))
                {
                    return string.Empty;
                }

                ILineStyle lineStyle = null;

                var codeManagerContext = this.CodeManagerContext;

                var codeTable = codeManagerContext?.CurrentCodeTable;

                var domainObject = (ICodeTable)codeTable?.CodeTableDomainViewModel;

                var lineStyles = domainObject?.LineStyles;

                if (lineStyles != null)
                {
                    lineStyle = lineStyles.FirstOrDefault(ls => string.Equals(ls.Name, lineStyleName));
                }

                if (lineStyle == null)
                {
                    lineStyle = Context.QueryCache.LibraryLineStyles.FirstOrDefault(ls => string.Equals(ls.Name, lineStyleName));
                }

                return lineStyle == null ? string.Empty : lineStyle.Definition;
            }
        }

        public string QuickCode
        {
            get => CodeViewModel.QuickCode;
            set
            {
                // The quick code is compared with the current culture. A change raises the
                // context's QuickCodesChanged event and also refreshes Name.
                if (string.Equals(CodeViewModel.QuickCode, value, StringComparison.CurrentCulture))
                {
                    return;
                }

                CodeViewModel.QuickCode = value;

                if (this.CodeManagerContext != null)
                {
                    this.CodeManagerContext.RaiseQuickCodesChanged();
                }

                NotifyOfPropertyChange("QuickCode");
                NotifyOfPropertyChange("Name");
            }
        }

        /// <summary>
        /// This is null when the group, its code table or the inner code table is missing, or when
        /// the code table is not an IEntity.
        /// </summary>
        public override IEntity Root => this.CodeGroup?.CodeTable?.CodeTable as IEntity;

        public Color ShadingColor
        {
            get => ((CodeViewModel.Style != null) ? CodeViewModel.Style.ShadingColor : DefaultFeatureStyle.ShadingColor);

            set
            {
                // The setter compares against the effective value, which may be a default, so
                // setting the default on a code without a style creates no style.
                if (ShadingColor == value)
                {
                    return;
                }

                EnsureStyleCreated();
                CodeViewModel.Style.ShadingColor = value;
                NotifyOfPropertyChange("ShadingColor");
            }
        }

        public Alrinor.Sprout.Media.ShadingPattern ShadingStyle
        {
            get => ((CodeViewModel.Style != null) ? CodeViewModel.Style.ShadingPattern : DefaultFeatureStyle.ShadingPattern);

            set
            {
                // This follows the same pattern as ShadingColor: compare with the effective value,
                // then create the style only on a real change.
                if (ShadingStyle == value)
                {
                    return;
                }

                EnsureStyleCreated();
                CodeViewModel.Style.ShadingPattern = (Alrinor.Sprout.Media.ShadingPattern)value;
                NotifyOfPropertyChange("ShadingStyle");
            }
        }

        public bool StartEditOnFirstColumnOnLoad
        {
            get => this.startEdit;
            set
            {
                this.startEdit = value;
                
            }
        }

        /// <summary>
        /// A change refreshes the row and re-runs the style-source rules, because stroke, shading
        /// and style source depend on the stringable code.
        /// </summary>
        public StringableCode StringableCode
        {
            get => CodeViewModel.StringableCode;
            set
            {
                if (CodeViewModel.StringableCode == value)
                {
                    return;
                }

                CodeViewModel.StringableCode = value;

                Refresh();

                CheckStyleSource(true);
            }
        }

        public string StringableCodeExcludeList
        {
            get
            {
                // Returns null when there is no classification, it has no rules, or it has no
                // StringableCodeRestriction. Otherwise it lists the enum names of the codes that
                // the first restriction disallows.
                var codeClassification = this.CodeManagerContext?.CodeClassification;

                if (codeClassification == null || !codeClassification.HasRules)
                {
                    return null;
                }

                var stringableCodeRestriction = codeClassification.Rules.OfType<StringableCodeRestriction>().FirstOrDefault();
                return stringableCodeRestriction != null ? string.Join(SystemConstants.ListSeparator, stringableCodeRestriction.NotAllowedCodes.Select(c => Enum.GetName(typeof(StringableCode), c))) : null;
            }
        }

        public Color StrokeColor
        {
            get => (CodeViewModel.Style?.StrokeColor ?? DefaultFeatureStyle.StrokeColor);
            set
            {
                // The value is compared with the effective colour, so a style is created only when
                // the colour really changes.
                if (StrokeColor == value)
                {
                    return;
                }

                EnsureStyleCreated();
                CodeViewModel.Style.StrokeColor = value;
                this.NotifyOfPropertyChange("StrokeColor");
            }
        }

        public int? StrokePattern
        {
            get => CodeViewModel.Style?.StrokePattern ?? DefaultFeatureStyle.StrokePattern;
            set
            {
                // Unlike the other style setters, this compares with the stored pattern. On a code
                // without a style, a null value returns here; any other value creates a style, and
                // a null value on an existing style is stored as the default pattern.
                if (CodeViewModel.Style?.StrokePattern == value)
                {
                    return;
                }

                EnsureStyleCreated();
                CodeViewModel.Style.StrokePattern = value ?? DefaultFeatureStyle.StrokePattern;
                // The pattern name is written only when no name is cached, so a custom line style
                // name chosen earlier is kept.
                if (string.IsNullOrEmpty(this.lineStyleName))
                {
                    this.lineStyleName = Alrinor.Sprout.Media.StrokePattern.GetPatternName(CodeViewModel.Style.StrokePattern);
                    this.NotifyOfPropertyChange("LineStyleName");
                }

                this.NotifyOfPropertyChange("LineStyleDefinition");
            }
        }

        public int StrokeThickness
        {
            // The value is shown in 7200-dpi units through the FeatureStyle helpers; a missing
            // style counts as thickness 1 before conversion.
            get => FeatureStyle.GetStrokeThickness7200Dpi((CodeViewModel.Style != null) ? CodeViewModel.Style.StrokeThickness : 1);
            set
            {
                if (StrokeThickness == value)
                {
                    return;
                }

                EnsureStyleCreated();
                CodeViewModel.Style.SetStrokeThickness7200Dpi(value);
                this.NotifyOfPropertyChange("StrokeThickness");
            }
        }

        public FeatureStyleSource StyleSource
        {
            // When the code is null, this falls back to the enum's default value.
            get => CodeViewModel?.StyleSource ?? default(FeatureStyleSource);
            set
            {
                if (StyleSource == value)
                {
                    return;
                }

                CodeViewModel.StyleSource = value;
                this.NotifyOfPropertyChange("StyleSource");
            }
        }

        public string StyleSourceExcludeList
        {
            get
            {
                // None, Library and StyleSheet are always excluded. Layer is offered only while a
                // layer is assigned, which matches the Layer setter moving the style source to
                // Code when the layer is cleared.
                if (IsLayerAssigned)
                {
                    return string.Join(SystemConstants.ListSeparator, new string[]
                    {
                        Enum.GetName(typeof (FeatureStyleSource), FeatureStyleSource.None),
                        Enum.GetName(typeof (FeatureStyleSource), FeatureStyleSource.Library),
                        Enum.GetName(typeof (FeatureStyleSource), FeatureStyleSource.StyleSheet)
                    });
                }

                return string.Join(SystemConstants.ListSeparator, new string[]
                {
                    Enum.GetName(typeof (FeatureStyleSource), FeatureStyleSource.None),
                    Enum.GetName(typeof (FeatureStyleSource), FeatureStyleSource.Library),
                    Enum.GetName(typeof (FeatureStyleSource), FeatureStyleSource.StyleSheet),
                    Enum.GetName(typeof (FeatureStyleSource), FeatureStyleSource.Layer)
                });
            }
        }

        public string TypeExcludeList
        {
            get
            {
                // Returns the no-exclusion resource when there is no classification, no rules or
                // no CodeKindFilter.
                var codeClassification = this.CodeManagerContext?.CodeClassification;

                if (codeClassification == null)
                {
                    return Properties.Resources.NoTypeExclusion;
                }

                if (!codeClassification.HasRules)
                {
                    return Properties.Resources.NoTypeExclusion;
                }

                var codeKindFilter = codeClassification.Rules.OfType<CodeKindFilter>().FirstOrDefault();

                if (codeKindFilter == null)
                {
                    return Properties.Resources.NoTypeExclusion;
                }

                // None, Group and Free are always added to the filter's kinds, and the hash set
                // drops duplicates. For example, a filter that disallows FieldLabel gives four
                // names: FieldLabel, None, Group and Free.
                HashSet<CodeKind> notAllowedCodeKinds = codeKindFilter.NotAllowedCodeKinds.ToHashSet();

                notAllowedCodeKinds.Add(CodeKind.None);
                notAllowedCodeKinds.Add(CodeKind.Group);
                notAllowedCodeKinds.Add(CodeKind.Free);

                return string.Join(SystemConstants.ListSeparator, notAllowedCodeKinds.Select(ck => Enum.GetName(typeof(CodeKind), ck)));
            }
        }
        #endregion


        /// <summary>
        /// Returns nothing while validation is off. Otherwise it returns this row's errors for the
        /// property plus every error of every attribute row, whatever property was asked for.
        /// </summary>
        public override IEnumerable GetErrors(string propertyName) =>
            !this.IsValidating
                ? Enumerable.Empty<string>()
                : this.ValidationContext.GetValidationErrors(this, propertyName)
                    .Concat(Attributes.SelectMany(v => v.GetErrors(string.Empty).OfType<string>()));

        /// <summary>
        /// Adds the row, its code attribute and a name rule for it. Unlike AddNewCodeAttribute, it
        /// does not rebuild the block attribute rows.
        /// </summary>
        public void AddAttribute(CodeAttributeGridViewModel newAttribute)
        {
            this.Attributes.Add(newAttribute);
            this.CodeViewModel.Attributes.Add((ICodeAttribute)newAttribute.CodeAttribute);
            this.ValidationContext.ValidationRules.Add(ValidationRuleContainer.Simple(newAttribute, nameof(Name), () => this.ValidateAttributeNames(newAttribute)));
        }

        public void AddNewCodeAttribute()
        {
            // This only works inside a code manager context, because that context supplies the
            // classification.
            if (this.CodeManagerContext == null)
            {
                return;
            }

            CodeClassification codeClassification = (CodeClassification)this.CodeManagerContext.CodeClassification;
            // The attribute comes from the classification's factory, or the default attribute when
            // there is no classification.
            CodeAttribute codeAttribute = codeClassification == null ? (CodeAttribute)CodeClassification.CreateDefaultCodeAttribute() : (CodeAttribute)codeClassification.CodeAttributeFactory();

            // Set the name of the new code attribute. If a name already exists in the attributes, append a number to it.
            var newAttributeName = NumberedNameBuilder.AppendNumberIfNameExits(Properties.Resources.NewObjectinCodeManager_Attribute, Attributes.Select(c => c.Name).ToHashSet());
            codeAttribute.Name = newAttributeName;

            var newCodeAttribute = new CodeAttributeGridViewModel(this.Context, this, codeAttribute);
            // The new row opens for editing on its first column once loaded.
            newCodeAttribute.StartEditOnFirstColumnOnLoad = true;

            this.Attributes.Add(newCodeAttribute);

            this.CodeViewModel.Attributes.Add((ICodeAttribute)newCodeAttribute.CodeAttribute);

            this.ValidationContext.ValidationRules.Add(ValidationRuleContainer.Simple(newCodeAttribute, nameof(Name), () => this.ValidateAttributeNames(newCodeAttribute)));

            this.RebuildBlockAttributes();
        }

       
        public void Dispose()
        {
            if (this.CodeManagerContext != null)
            {
                // Removes the handler attached in the constructor, so the context no longer calls
                // back into this row.
                this.CodeManagerContext.CodeAttributeNamesChanged -= this.RaiseAttributeNameErrorsChanged;
            }
        }

        /// <summary>
        /// Field code groups get no rules. Otherwise there is one Name rule per attribute row, and
        /// because Select is lazy the rules reflect the rows present when the sequence is
        /// enumerated.
        /// </summary>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            return CodeGroup.IsFieldCodeGroup 
                ? Enumerable.Empty<ValidationRuleContainer>()
                : Attributes.Select(b => ValidationRuleContainer.Simple(b, nameof(Name), () => ValidateAttributeNames(b)));
        }

        /// <summary>
        /// Raises ErrorsChanged for Name on every attribute row, so duplicate-name errors are
        /// re-evaluated whenever the context reports an attribute rename.
        /// </summary>
        internal void RaiseAttributeNameErrorsChanged(object sender, EventArgs eventArgs)
        {
            using (var attributesEnumerator = this.Attributes.GetEnumerator())
            {
                while (attributesEnumerator.MoveNext())
                {
                    this.ValidationContext.RaiseErrorsChanged(attributesEnumerator.Current, nameof(attributesEnumerator.Current.Name));
                }
            }
        }

        internal void RebuildBlockAttributes()
        {
            this.BlockAttributes.Clear();

            // When Block does not yield a BlockGridViewModel, the rows stay empty and only the row
            // is refreshed.
            var blockViewModel = this.Block as BlockGridViewModel;

            if (blockViewModel == null)
            {
                this.Refresh();
                return;
            }

            var blockReference = CodeViewModel.BlockReferences.FirstOrDefault();

            // Without a block reference on the code, the block attributes are shown with empty values.
            if (blockReference == null)
            {
                foreach (var attributeDefinition in blockViewModel.Attributes)
                {
                    this.BlockAttributes.Add(new BlockAttributeGridViewModel(this.Context, new BlockAttribute(), attributeDefinition, this));
                }

                this.BlockAttributes.Refresh();
                this.Refresh();
                return;
            }

            var attributeTransformations = blockReference.AttributeTransformations;

            // Only the X components of the default scaling and the reference length are copied
            // into this row.
            if (attributeTransformations != null)
            {
                this.BlockScalingMode = attributeTransformations.ScalingMode;
                this.DefaultBlockScaling = attributeTransformations.DefaultScaling.X;
                this.BlockScalingAttribute = attributeTransformations.ScalingAttributeX;
                this.BlockScalingReferenceLength = attributeTransformations.ScalingReferenceLength.X;
                this.BlockScalingUnit = attributeTransformations.DistanceUnit;
            }

            foreach (var attributeDefinition in blockViewModel.Attributes)
            {
                // The attribute list is created on first need, so the matches and additions below
                // always have a list to work on.
                if (blockReference.Attributes == null)
                {
                    blockReference.Attributes = new List<IBlockAttribute>();
                }

                // An attribute is matched by a tag equal to the definition name. Missing ones are
                // added to the reference, so it ends up with an entry for every definition;
                // entries with other tags are left in place.
                var blockAttribute = blockReference.Attributes.FirstOrDefault(battr =>
                    string.Equals(battr.Tag, attributeDefinition.Name));

                if (blockAttribute == null)
                {
                    blockAttribute = SproutDomainViewModel.TryBox<BlockAttributeViewModel>(new BlockAttribute { Tag = attributeDefinition.Name }, this.Context.BoxingContext);
                    blockReference.Attributes.Add(blockAttribute);
                }

                this.BlockAttributes.Add(new BlockAttributeGridViewModel(this.Context, ((IMetadataProvider)blockAttribute).BoxedObject<IBlockAttribute>(), attributeDefinition, this));
            }

            this.BlockAttributes.Refresh();
            this.Refresh();
        }

        protected override void OnNameChanged(string oldName, string newName)
        {
            // The new name is written to the code and then announced through the context, so
            // code-name listeners see it.
            base.OnNameChanged(oldName, newName);

            this.CodeViewModel.Name = newName;
            this.NotifyOfPropertyChange("Name");

            if (this.CodeManagerContext == null)
            {
                return;
            }

            this.CodeManagerContext.RaiseCodeNamesChanged();
        }

        /// <summary>
        /// Check if the current CodeKind, StringableCode require StyleSource to be updated
        /// </summary>
        /// <param name="forceChanging">Whether the style source of field codes, field labels and line or area feature codes is updated.</param>
        private void CheckStyleSource(bool forceChanging)
        {
            // A point feature code takes its style from the layer.
            if (StringableCode == StringableCode.Point && this.CodeKind == CodeKind.Feature)
            {
                // This check runs even when forceChanging is false. The StyleSource setter ignores
                // a value that does not change. Traced cases: a Feature Point becomes Layer, a
                // Feature Line or Area becomes Code, a FieldCode or FieldLabel becomes Code, and a
                // NonFeature stays as it is.
                this.StyleSource = FeatureStyleSource.Layer;
            }

            if (!forceChanging)
            {
                return;
            }

            // Field codes and field labels are styled by the code.
            if (this.CodeKind == CodeKind.FieldCode || this.CodeKind == CodeKind.FieldLabel)
            {
                this.StyleSource = FeatureStyleSource.Code;
                return;
            }

            if (this.CodeKind != CodeKind.Feature)
            {
                return;
            }

            // Line and area feature codes are styled by the code.
            if (StringableCode == StringableCode.Line || StringableCode == StringableCode.Area)
            {
                this.StyleSource = FeatureStyleSource.Code;
            }
        }

        private void EnsureStyleCreated()
        {
            // The style is created only when missing. Getters fall back to DefaultFeatureStyle
            // instead, so only a setter that writes a style member creates it.
            if (CodeViewModel.Style != null)
            {
                return;
            }

            CodeViewModel.Style = SproutDomainViewModel.TryBox<IFeatureStyle>(new FeatureStyle(), Context.BoxingContext);
        }

        /// <summary>
        /// Block and linework apply only to feature codes.
        /// </summary>
        private bool IsBlockNotApplicable() => this.CodeKind != CodeKind.Feature;

        /// <summary>
        /// Layers apply to every kind except NonFeature.
        /// </summary>
        private bool IsLayerNotApplicable() => this.CodeKind == CodeKind.NonFeature;

        private bool IsLineworkNotApplicable() => this.CodeKind != CodeKind.Feature;

        /// <summary>
        /// Shading applies to field labels and to area feature codes only.
        /// </summary>
        private bool IsShadingNotApplicable() =>
            this.CodeKind == CodeKind.FieldLabel ? false : this.CodeKind != CodeKind.Feature || this.StringableCode != StringableCode.Area;
        /// <summary>
        /// Stroke applies to field codes, field labels, and line or area feature codes.
        /// </summary>
        private bool IsStrokeNotApplicable() =>
            !(this.CodeKind == CodeKind.FieldCode || this.CodeKind == CodeKind.FieldLabel)
            &&
            (this.CodeKind != CodeKind.Feature || (this.StringableCode != StringableCode.Line && this.StringableCode != StringableCode.Area));

        /// <summary>
        /// Style options apply only to field codes, field labels and feature codes.
        /// </summary>
        private bool IsStyleOptionNotApplicable() => !(this.CodeKind == CodeKind.FieldCode || this.CodeKind == CodeKind.FieldLabel || this.CodeKind == CodeKind.Feature);

        /// <summary>
        /// Returns null for a valid name. An empty name and a name shared with another row,
        /// compared by Id with ContainsTrimmed in the current culture, both give the same message.
        /// </summary>
        private string ValidateAttributeNames(CodeAttributeGridViewModel codeAttributeGridViewModel)
        {
            if (string.IsNullOrWhiteSpace(codeAttributeGridViewModel.Name))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            if (Attributes
                    .Where(c => c.Id != codeAttributeGridViewModel.Id)
                    .Select(c => c.Name)
                    .ContainsTrimmed(codeAttributeGridViewModel.Name, StringComparison.CurrentCulture))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return null;
        }
    }
}
