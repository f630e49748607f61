using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Color = Alrinor.Sprout.Media.Color;
using Resources = Alrinor.Sprout.Dom.Windows.Properties.Resources;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    [Alrinor.Sprout.Model.MetadataType(typeof(FeatureMetadata))]
#if !SERVER
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
#endif
    public abstract partial class FeatureEntityViewModel : GroupableViewModel, IFeatureViewModel, System.ComponentModel.INotifyDataErrorInfo, ICodeContainer, IValidationRuleProvider
    {
        #region Properties

        public System.Collections.Generic.IList<object> AvailableCodes
        {
            get
            {
                return availableCodes;
            }
            set
            {
                if (!object.ReferenceEquals(this.availableCodes, value))
                {
                    this.availableCodes = value;
                    this.RaisePropertyChangedEvent("AvailableCodes");
                }
            }
        }

        public int ByCodeLineStyle
        {
            get
            {
                return byCodeLineStyle;
            }
            set
            {
                if (!this.byCodeLineStyle.Equals(value))
                {
                    this.byCodeLineStyle = value;

                    this.RaisePropertyChangedEvent("ByCodeLineStyle");

                    if (string.IsNullOrEmpty(this.byCodeLineStyleName))
                    {
                        this.byCodeLineStyleName = Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.byCodeLineStyle);

                        this.RaisePropertyChangedEvent("ByCodeLineStyleName");
                    }
                }
            }
        }

        public string ByCodeLineStyleName
        {
            get
            {
                if (string.IsNullOrEmpty(this.byCodeLineStyleName))
                {
                    this.byCodeLineStyleName = Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.byCodeLineStyle);
                }

                return this.byCodeLineStyleName;
            }
            set
            {
                if (!string.Equals(this.byCodeLineStyleName, value))
                {
                    this.byCodeLineStyleName = value;

                    this.ByCodeLineStyle = Alrinor.Sprout.Media.StrokePattern.GetPattern(this.byCodeLineStyleName);

                    this.NotifyOfPropertyChange("ByCodeLineStyleName");
                }
            }
        }

        public Color ByCodeShadingColor
        {
            get
            {
                return byCodeShadingColor;
            }
            set
            {
                if (!this.byCodeShadingColor.Equals(value))
                {
                    this.byCodeShadingColor = value;

                    this.RaisePropertyChangedEvent("ByCodeShadingColor");
                }
            }
        }

        public Color ByCodeStrokeColor
        {
            get
            {
                return byCodeStrokeColor;
            }
            set
            {
                if (!this.byCodeStrokeColor.Equals(value))
                {
                    this.byCodeStrokeColor = value;

                    this.RaisePropertyChangedEvent("ByCodeStrokeColor");
                }
            }
        }

        public int ByCodeThickness
        {
            get
            {
                return byCodeThickness;
            }
            set
            {
                if (!this.byCodeThickness.Equals(value))
                {
                    this.byCodeThickness = value;

                    this.RaisePropertyChangedEvent("ByCodeThickness");
                }
            }
        }

        public int ByLayerLineStyle
        {
            get
            {
                return byLayerLineStyle;
            }
            set
            {
                if (!this.byLayerLineStyle.Equals(value))
                {
                    this.byLayerLineStyle = value;

                    this.RaisePropertyChangedEvent("ByLayerLineStyle");

                    if (string.IsNullOrEmpty(this.byLayerLineStyleName))
                    {
                        this.byLayerLineStyleName = Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.byLayerLineStyle);

                        this.RaisePropertyChangedEvent("ByLayerLineStyleName");
                    }
                }
            }
        }

        public string ByLayerLineStyleName
        {
            get
            {
                if (string.IsNullOrEmpty(this.byLayerLineStyleName))
                {
                    this.byLayerLineStyleName = Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.byLayerLineStyle);
                }

                return this.byLayerLineStyleName;
            }
            set
            {
                if (!string.Equals(this.byLayerLineStyleName, value))
                {
                    this.byLayerLineStyleName = value;

                    this.ByLayerLineStyle = Alrinor.Sprout.Media.StrokePattern.GetPattern(this.byLayerLineStyleName);

                    this.NotifyOfPropertyChange("ByLayerLineStyleName");
                }
            }
        }

        public Color ByLayerShadingColor
        {
            get
            {
                return byLayerShadingColor;
            }
            set
            {
                if (!this.byLayerShadingColor.Equals(value))
                {
                    this.byLayerShadingColor = value;

                    this.RaisePropertyChangedEvent("ByLayerShadingColor");
                }
            }
        }

        public Color ByLayerStrokeColor
        {
            get
            {
                return byLayerStrokeColor;
            }
            set
            {
                if (!this.byLayerStrokeColor.Equals(value))
                {
                    this.byLayerStrokeColor = value;

                    this.RaisePropertyChangedEvent("ByLayerStrokeColor");
                }
            }
        }

        public int ByLayerThickness
        {
            get
            {
                return byLayerThickness;
            }
            set
            {
                if (!this.byLayerThickness.Equals(value))
                {
                    this.byLayerThickness = value;

                    this.RaisePropertyChangedEvent("ByLayerThickness");
                }
            }
        } 

        public string CodeAttributeSummary
        {
            get
            {
                return codeAttributeSummary;
            }
            set
            {
                if (!Equals(codeAttributeSummary, value))
                {
                    codeAttributeSummary = value;
                    RaisePropertyChangedEvent("CodeAttributeSummary");
                }
            }
        }

        public Alrinor.Sprout.Dom.Coding.CodeInfo CodeInfo
        {
            get
            {
                return codeInfo;
            }
            set
            {
                codeInfo = value;
                RaisePropertyChangedEvent("CodeInfo");
                RaisePropertyChangedEvent("HasCodeInfo");
            }
        }

        /// <summary>
        /// Gets the code instance if available.
        /// </summary>
        public Alrinor.Sprout.Dom.Coding.ICodeInstance CodeInstance
        {
            get
            {
                var codeInstances = this.codeInstances;
                return codeInstances == null ? null : codeInstances.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets the codeInstances.
        /// </summary>
        public List<Alrinor.Sprout.Dom.Coding.ICodeInstance> CodeInstanceContainer
        {
            get { return CodeInstances; }
            set
            {
                if (!Equals(value, codeInstances))
                {
                    CodeInstances = value;
                    RaisePropertyChangedEvent("CodeInstanceContainer");
                }
            }
        }

        public Alrinor.Sprout.Dom.Imaging.IImage CurrentImage
        {
            get
            {
                return selectedImage ?? (selectedImage = images.FirstOrDefault());
            }
            set
            {
                if (!Equals(selectedImage, value))
                {
                    selectedImage = value;
                    RaisePropertyChangedEvent("CurrentImage");
                }
            }
        }

        public object CurrentPoint
        {
            get
            {
                return currentPoint;
            }
            set
            {
                this.currentPoint = value;
                RaisePropertyChangedEvent("CurrentPoint");
            }
        }

        public bool HasCode
        {
            get
            {
                return this.SelectedCode != noCodeObject;
            }
        }

        public bool HasCodeInfo
        {
            get { return CodeInfo != null; }
        }

        public bool HasImages
        {
            get
            {
                return this.images.Count > 0;
            }
        }

        public IList<Alrinor.Sprout.Dom.Imaging.IImage> Images
        {
            get
            {
                return images;
            }
            set
            {
                if (!Equals(this.images, value))
                {
                    this.images = value;
                    this.RaisePropertyChangedEvent("Images");
                    this.RaisePropertyChangedEvent("CurrentImage");
                    this.RaisePropertyChangedEvent("HasImages");
                }
            }
        }

        public bool IsLibraryObject
        {
            get
            {
                return 
                    (!((IEntity)this).IsTransient()
                    && 
                    FeatureExtensions.IsLibraryObject((IFeature)this.BoxedObject)) 
                    || 
                    FeatureExtensions.IsLibraryObject(this);
            }
        }

        public bool IsLineStyleByCode
        {
            get
            {
                return isLineStyleByCode;
            }
            set
            {
                this.isLineStyleByCode = value;

                if (this.isLineStyleByCode)
                {
                    this.isLineStyleByLayer = false;

                    this.RaisePropertyChangedEvent("IsLineStyleByLayer");
                }

                this.RaisePropertyChangedEvent("IsLineStyleByCode");
            }
        }

        public bool IsLineStyleByLayer
        {
            get
            {
                return isLineStyleByLayer;
            }
            set
            {
                this.isLineStyleByLayer = value;

                if (this.isLineStyleByLayer)
                {
                    this.isLineStyleByCode = false;

                    this.RaisePropertyChangedEvent("IsLineStyleByCode");
                }

                this.RaisePropertyChangedEvent("IsLineStyleByLayer");
            }
        }

        public bool IsStrokeColorByCode
        {
            get
            {
                return isStrokeColorByCode;
            }
            set
            {
                this.isStrokeColorByCode = value;

                if (this.isStrokeColorByCode)
                {
                    this.isStrokeColorByLayer = false;

                    this.RaisePropertyChangedEvent("IsStrokeColorByLayer");
                }

                this.RaisePropertyChangedEvent("IsStrokeColorByCode");
            }
        }

        public bool IsStrokeColorByLayer
        {
            get
            {
                return isStrokeColorByLayer;
            }
            set
            {
                this.isStrokeColorByLayer = value;

                if (this.isStrokeColorByLayer)
                {
                    this.isStrokeColorByCode = false;

                    this.RaisePropertyChangedEvent("IsStrokeColorByCode");
                }

                this.RaisePropertyChangedEvent("IsStrokeColorByLayer");
            }
        }

        public bool IsThicknessByCode
        {
            get
            {
                return isThicknessByCode;
            }
            set
            {
                this.isThicknessByCode = value;

                if (this.isThicknessByCode)
                {
                    this.isThicknessByLayer = false;

                    this.RaisePropertyChangedEvent("IsThicknessByLayer");
                }

                this.RaisePropertyChangedEvent("IsThicknessByCode");
            }
        }

        public bool IsThicknessByLayer
        {
            get
            {
                return isThicknessByLayer;
            }
            set
            {
                this.isThicknessByLayer = value;

                if (this.isThicknessByLayer)
                {
                    this.isThicknessByCode = false;

                    this.RaisePropertyChangedEvent("IsThicknessByCode");
                }

                this.RaisePropertyChangedEvent("IsThicknessByLayer");
            }
        }

        public override bool IsValid
        {
            get
            {
                if (!FeatureExtensions.IsLibraryObject((IFeature)this.BoxedObject))
                {
                    return base.IsValid;
                }

                if (base.IsValid && !string.IsNullOrEmpty(this.FeatureId))
                {
                    return this.IsNameUnique();
                }

                return false;
            }
        }

        public BindableCollection<object> Layers
        {
            get
            {
                return layers;
            }
        }

        public object LineStyleValueSource
        {
            get
            {
                return lineStyleValueSource;
            }
            set
            {
                if (!Equals(this.lineStyleValueSource, value))
                {
                    this.lineStyleValueSource = value;
                    this.RaisePropertyChangedEvent("LineStyleValueSource");
                }
            }
        }

        public virtual int MinNumberOfPoints
        {
            get { return 1; }
        }

        public object NoCodeObject
        {
            get
            {
                return noCodeObject;
            }
            set
            {
                noCodeObject = value;
            }
        }

        public int NumberOfPoints
        {
            get { return this.QueryPoints().Count(); }
        }

        public BindableCollection<object> Points
        {
            get { return points; }
        }

        public object SelectedCode
        {
            get
            {
                return selectedCode;
            }
            set
            {
                if (this.selectedCode != value)
                {
                    this.selectedCode = value;
                    if (this.IsDeferred)
                    {
                        Execute.DeferOnUIThread(() => this.selectedCode = value);
                    }

                    this.RaisePropertyChangedEvent("SelectedCode");
                    this.RaisePropertyChangedEvent("ByCodeThickness");
                    this.RaisePropertyChangedEvent("ByCodeShadingColor");
                    this.RaisePropertyChangedEvent("ByCodeStrokeColor");
                    this.RaisePropertyChangedEvent("HasCode");
                    this.RaisePropertyChangedEvent("AvailableCodes");
                }
            }
        }

        public object SelectedLayer
        {
            get
            {
                return selectedLayer;
            }
            set
            {
                if (!Equals(value, this.selectedLayer))
                {
                    this.selectedLayer = value;

                    if (IsDeferred)
                        Execute.DeferOnUIThread(() => selectedLayer = value);

                    this.RaisePropertyChangedEvent("SelectedLayer");
                    this.Refresh();
                }
            }
        }

        public int SelectedLineStyle
        {
            get { return this.selectedLineStyle; }
            set
            {
                if (!this.selectedLineStyle.Equals(value))
                {
                    this.selectedLineStyle = value;

                    this.RaisePropertyChangedEvent("SelectedLineStyle");

                    if (string.IsNullOrEmpty(this.selectedLineStyleName))
                    {
                        this.selectedLineStyleName =
                            Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.selectedLineStyle);
                        this.RaisePropertyChangedEvent("SelectedLineStyleName");
                    }
                }
            }
        }

        public string SelectedLineStyleName
        {
            get
            {
                if (string.IsNullOrEmpty(this.selectedLineStyleName))
                {
                    this.selectedLineStyleName = Alrinor.Sprout.Media.StrokePattern.GetPatternName(this.selectedLineStyle);
                }

                return this.selectedLineStyleName;
            }
            set
            {
                if (!string.Equals(this.selectedLineStyleName, value))
                {
                    this.selectedLineStyleName = value;

                    this.SelectedLineStyle = Alrinor.Sprout.Media.StrokePattern.GetPattern(this.selectedLineStyleName);
                    
                    this.NotifyOfPropertyChange("SelectedLineStyleName");
                }
            }
        }

        public int SelectedPointIndex
        {
            get
            {
                return selectedPointIndex;
            }
            set
            {
                // without this check the add point command wouldn't work, 
                // because we cause a refresh and (inside the shape adapter) a reset of the edit context IsSynched flag,
                // after we already manually tried to sync (it only checks once per edit session)
                if (selectedPointIndex != value)
                {
                    selectedPointIndex = value;
                    RaisePropertyChangedEvent("SelectedPointIndex");
                }
            }
        }

        public Color SelectedShadingColor
        {
            get
            {
                return selectedShadingColor;
            }
            set
            {
                if (!this.selectedShadingColor.Equals(value))
                {
                    this.selectedShadingColor = value;

                    this.RaisePropertyChangedEvent("SelectedShadingColor");
                }
            }
        }

        public Color SelectedStrokeColor
        {
            get
            {
                return selectedStrokeColor;
            }
            set
            {
                if (!this.selectedStrokeColor.Equals(value))
                {
                    this.selectedStrokeColor = value;

                    this.RaisePropertyChangedEvent("SelectedStrokeColor");
                }
            }
        }

        public int SelectedThickness
        {
            get
            {
                return selectedThickness;
            }
            set
            {
                if (!this.selectedThickness.Equals(value))
                {
                    this.selectedThickness = value;

                    this.RaisePropertyChangedEvent("SelectedThickness");
                }
            }
        }

        public object ShadingColorValueSource
        {
            get
            {
                return shadingColorValueSource;
            }
            set
            {
                if (!Equals(this.shadingColorValueSource, value))
                {
                    this.shadingColorValueSource = value;
                    this.RaisePropertyChangedEvent("ShadingColorValueSource");
                }
            }
        }

        public string ShapeTypeName
        {
            get
            {
                var compositeShape = this.shape as CompositeShape;

                if (this.shape == null)
                {
                    return Resources.ShapeTypeName_None;
                }

                if (this.DataSource == null
                    || string.Equals(this.DataSource.DataFormat, Constants.DATAFORMAT_TPS)
                    || string.Equals(this.DataSource.DataFormat, Constants.DATAFORMAT_TPS)
                    || this.DataSource.IsUserEntered())
                {
                    if (this is ILine)
                    {
                        return Alrinor.Sprout.Dom.Properties.Resources.Line;
                    }

                    if (this is IArea)
                    {
                        return Alrinor.Sprout.Dom.Properties.Resources.Area;
                    }
                }

                if (compositeShape == null || compositeShape.CompositeShapeKind == CompositeShapeKind.Undefined)
                {
                    return EntityRepresentationProvider.GetFormattedTypeName(shape.GetType());
                }

                return EnumTranslationProvider.GetTranslation(compositeShape.CompositeShapeKind);
            }
        }

        public object StrokeColorValueSource
        {
            get
            {
                return strokeColorValueSource;
            }
            set
            {
                if (!Equals(this.strokeColorValueSource, value))
                {
                    this.strokeColorValueSource = value;
                    this.RaisePropertyChangedEvent("StrokeColorValueSource");
                }
            }
        }

        public object ThicknessValueSource
        {
            get
            {
                return thicknessValueSource;
            }
            set
            {
                if (!Equals(this.thicknessValueSource, value))
                {
                    this.thicknessValueSource = value;
                    this.RaisePropertyChangedEvent("ThicknessValueSource");
                }
            }
        }

        #endregion

        public IPoint3 GetPointAt(int index)
        {
            return this.Points[index] as IPoint3;
        }

        /// <inheritdoc />
        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(
                this,
                () => this.FeatureId,
                ValidateName);
        }

        public void RefreshStyle()
        {
            this.RaisePropertyChangedEvent("StrokeColorValueSource");
            this.RaisePropertyChangedEvent("ShadingColorValueSource");
            this.RaisePropertyChangedEvent("ThicknessValueSource");
        }

        protected virtual bool IsNameUnique()
        {
            return true;
        }

        string ValidateName()
        {
            if (string.IsNullOrEmpty(this.FeatureId))
            {
                return Properties.Resources.FeatureEntityViewModel_Name_Must_Not_Be_Empty;
            }

            if (!IsNameUnique())
            {
                return Properties.Resources.FeatureEntityViewModel_Name_Already_Exists;
            }

            return string.Empty;
        }
    }
}
