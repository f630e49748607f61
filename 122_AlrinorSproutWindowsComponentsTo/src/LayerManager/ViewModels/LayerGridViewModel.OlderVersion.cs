using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Behaviors;
using System;
using System.Collections;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
  /// <summary>
  /// Represents a LayerViewModel that appears in the LayerGrid as a row.
  /// 表示在图层网格中显示为一行的图层视图模型。
  /// </summary>
  internal class LayerGridViewModel : DomainItemViewModel, INotifyDataErrorInfo, IAutoEditElement
  {
    #region INotifyDataErrorInfo 成员

    /// <summary>
    /// Occurs when the validation errors have changed for a property or for the entire object.
    /// 出现对象属性或整个对象的验证错误更改时.
    /// </summary>
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    /// <summary>
    /// Gets a value that indicates whether the object has validation errors.
    /// 获取一个值，该值指示对象是否具有验证错误.
    /// </summary>
    public bool HasErrors
    {
      get { return false; }
    }

    #endregion INotifyDataErrorInfo 成员

    #region IValidationControl 成员

    /// <summary>
    /// Gets the identifier.
    /// 获取标识符.
    /// </summary>
    public string Id
    {
      // Null for a virtual row or a style that is not a layer, so callers keyed on Id must allow a
      // missing value.
      get { return this.Layer == null ? null : this.Layer.Id.ToString(); }
    }

    #endregion IValidationControl 成员

    #region Properties

    /// <summary>
    /// Gets a value indicating whether this instance is exportable read only.
    /// 获取一个值，该值指示该实例是否只能读取.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is exportable read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsExportableReadOnly
    {
      get { return this.IsVirtual; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is exportable.
    /// 获取或设置一个值，该值指示此实例是否可导出.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is exportable; otherwise, <c>false</c>.
    /// </value>
    public bool? IsExportable
    {
      get { return this.GetStyle() == null ? new bool?() : this.GetStyle().IsExportable; }
      set
      {
        // A null value, as a three-state check box can send, is ignored rather than cleared, and
        // an equal value raises no change notification; the other flag and style setters below
        // follow the same rule.
        if (value == null || this.GetStyle() == null || this.GetStyle().IsExportable == value)
          return;
        this.GetStyle().IsExportable = value.Value;

        this.NotifyOfPropertyChange(() => this.IsExportable);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is name read only.
    /// 获取一个值，该值指示该实例是否只能读取.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is name read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsLayerNameReadOnly
    {
      get { return this.IsVirtual; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is lock.
    /// 获取或设置一个值，该值指示该实例是否被锁定.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is lock; otherwise, <c>false</c>.
    /// </value>
    public bool? IsLock
    {
      get { return this.GetStyle() == null ? new bool?() : this.GetStyle().IsLocked; }
      set
      {
        if (value == null || this.GetStyle() == null || this.GetStyle().IsLocked == value)
          return;
        this.GetStyle().IsLocked = value.Value;

        this.NotifyOfPropertyChange(() => this.IsLock);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is lock read only.
    /// 获取一个值，该值指示该实例是否被锁定只读.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is lock read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsLockReadOnly
    {
      get { return this.IsVirtual; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is plottable.
    /// 获取或设置指示此实例是否可绘制的值.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is plottable; otherwise, <c>false</c>.
    /// </value>
    public bool? IsPlottable
    {
      get { return this.GetStyle() == null ? new bool?() : this.GetStyle().IsPlottable; }
      set
      {
        if (value == null || this.GetStyle() == null || this.GetStyle().IsPlottable == value)
          return;
        this.GetStyle().IsPlottable = value.Value;

        this.NotifyOfPropertyChange(() => this.IsPlottable);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is shading color read only.
    /// 获取一个值，该值指示该实例是否为阴影颜色只读.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is shading color read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsShadingColorReadOnly
    {
      get
      {
        if (this.IsVirtual)
          return true;
        // Reached only when a style exists, because IsVirtual is true exactly when GetStyle
        // returns null; moving this line above the check would dereference null on a virtual row.
        return this.GetStyle().ShadingPattern == ShadingPattern.None;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is shading style read only.
    /// 获取一个值，该值指示该实例是否具有只读样式的阴影.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is shading style read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsShadingStyleReadOnly
    {
      get { return this.IsVirtual; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is stroke color read only.
    /// 获取一个值，该值指示该实例是否为笔划颜色只读.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is stroke color read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsStrokeColorReadOnly
    {
      get { return this.IsVirtual; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is stroke pattern read only.
    /// 获取一个值，该值指示该实例是否仅基于笔划模式读取.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is stroke pattern read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsStrokePatternReadOnly
    {
      get { return this.IsVirtual; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is stroke thickness read only.
    /// 获取一个值，该值指示该实例是否仅读取笔划厚度.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is stroke thickness read only; otherwise, <c>false</c>.
    /// </value>
    public bool IsStrokeThicknessReadOnly
    {
      get { return this.IsVirtual; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is visible.
    /// 获取或设置指示该实例是否可见的值.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is visible; otherwise, <c>false</c>.
    /// </value>
    public bool? IsVisible
    {
      get { return this.GetStyle() == null ? new bool?() : this.GetStyle().IsVisible; }
      set
      {
        if (value == null || this.GetStyle() == null || this.GetStyle().IsVisible == value)
          return;
        this.GetStyle().IsVisible = value.Value;

        this.NotifyOfPropertyChange(() => this.IsVisible);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is is virtual.
    /// 获取一个值，该值指示该实例是否为虚拟值.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is is virtual; otherwise, <c>false</c>.
    /// </value>
    public bool IsVirtual
    {
      // A row is virtual when its domain item is not an IFeatureStyle; every ReadOnly flag except
      // shading color is this value alone, and the nullable getters all return null for such a
      // row.
      get { return this.GetStyle() == null; }
    }

    /// <summary>
    /// Gets or sets the name of the layer.
    /// 获取或设置图层的名称.
    /// </summary>
    /// <value>The name of the layer.</value>
    public string LayerName
    {
      // The name is read from the style but written through the layer, so a style that is not also
      // an ILayer shows a name that the setter ignores.
      get { return this.GetStyle() == null ? null : this.GetStyle().Name; }
      set
      {
        // Null or empty names are dropped without notice, and a name equal to the current one
        // changes nothing, so no property change is raised for it.
        if (this.Layer == null || string.IsNullOrEmpty(value) || this.Layer.Name == value)
          return;

        this.Layer.ChangeName(value);

        this.NotifyOfPropertyChange(() => this.LayerName);
      }
    }

    /// <summary>
    /// Gets or sets the color of the shading.
    /// 获取或设置着色颜色.
    /// </summary>
    /// <value>The color of the shading.</value>
    public Color? ShadingColor
    {
      // Shading color reads as null whenever the pattern is None, even though the style still
      // holds a color, so the grid shows an empty cell rather than a color that is not drawn.
      get { return this.GetStyle() != null && this.GetStyle().ShadingPattern != ShadingPattern.None ? (Color?)this.GetStyle().ShadingColor : new Color?(); }
      set
      {
        if (this.GetStyle() == null || value == null)
          return;
        if (this.GetStyle().ShadingPattern != ShadingPattern.None)
        {
          if (this.GetStyle().ShadingColor == value)
            return;
          this.GetStyle().ShadingColor = value.Value;

          this.NotifyOfPropertyChange(() => this.ShadingColor);
        }
        else
        {
          // Setting a color while the pattern is None also switches the pattern to Checkerboard,
          // so the chosen color becomes visible at once; the color is stored before the pattern
          // changes.
          this.GetStyle().ShadingColor = value.Value;
          this.GetStyle().ShadingPattern = ShadingPattern.Checkerboard;

          // Only ShadingColor is notified here, although ShadingPattern also changed, so
          // ShadingStyle and IsShadingColorReadOnly are not raised from this setter.
          this.NotifyOfPropertyChange(() => this.ShadingColor);
        }
      }
    }

    /// <summary>
    /// Gets the shading style.
    /// 获取着色样式.
    /// </summary>
    /// <value>The shading style.</value>
    public object ShadingStyle
    {
      // Returned as object so a virtual row yields null instead of a default ShadingPattern
      // member.
      get { return this.GetStyle() == null ? null : (object)this.GetStyle().ShadingPattern; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [start edit on first column on load].
    /// 在首次加载时获取或设置一个值，以指示是否[在第一列上开始编辑].
    /// </summary>
    /// <value>
    /// 	<c>true</c> if [start edit on first column on load]; otherwise, <c>false</c>.
    /// </value>
    public bool StartEditOnFirstColumnOnLoad { get; set; }

    /// <summary>
    /// Gets or sets the color of the stroke.
    /// 获取或设置笔划颜色.
    /// </summary>
    /// <value>The color of the stroke.</value>
    public Color? StrokeColor
    {
      get { return this.GetStyle() == null ? new Color?() : this.GetStyle().StrokeColor; }
      set
      {
        if (this.GetStyle() == null || value == null || this.GetStyle().StrokeColor == value)
          return;
        this.GetStyle().StrokeColor = value.Value;

        this.NotifyOfPropertyChange(() => this.StrokeColor);
      }
    }

    /// <summary>
    /// Gets or sets the stroke pattern.
    /// 获取或设置笔画模式.
    /// </summary>
    /// <value>The stroke pattern.</value>
    public int? StrokePattern
    {
      get { return this.GetStyle() == null ? new int?() : this.GetStyle().StrokePattern; }
      set
      {
        if (this.GetStyle() == null || value == null || this.GetStyle().StrokePattern == value)
          return;
        this.GetStyle().StrokePattern = value.Value;

        this.NotifyOfPropertyChange(() => this.StrokePattern);
      }
    }

    /// <summary>
    /// Gets or sets the stroke thickness.
    /// 获取或设置笔划厚度.
    /// </summary>
    /// <value>The stroke thickness.</value>
    public int? StrokeThickness
    {
      get { return this.GetStyle() == null ? new int?() : this.GetStyle().StrokeThickness; }
      set
      {
        if (this.GetStyle() == null || value == null || this.GetStyle().StrokeThickness == value)
          return;
        this.GetStyle().StrokeThickness = value.Value;

        this.NotifyOfPropertyChange(() => this.StrokeThickness);
      }
    }

    /// <summary>
    /// Null whenever the domain item is a style but not an ILayer, or is no style at all; only Id
    /// and the LayerName setter depend on it.
    /// </summary>
    private ILayer Layer
    {
      get { return (this.GetStyle() as ILayer); }
    }

    #endregion Properties

    #region Methods

    private IFeatureStyle GetStyle()
    {
      return this.DomainItem as IFeatureStyle;
    }

    #region Overrides

    /// <summary>
    /// Commits this instance.
    /// 交付此实例.
    /// </summary>
    public void Commit()
    {
      // Validation never reports errors, since HasErrors is always false, so this return is never
      // taken and Commit has no effect; edits are already written to the style by each setter.
      if (this.HasErrors)
        return;
    }

    /// <summary>
    /// Gets the errors.
    /// 获取错误.
    /// </summary>
    /// <param name="propertyName">Name of the property.
    /// 属性名称.</param>
    /// <returns></returns>
    public IEnumerable GetErrors(string propertyName)
    {
      // An empty sequence for every property name, consistent with HasErrors always being false
      // and ErrorsChanged never raised in this class.
      yield break;
    }

    #endregion Overrides

    #endregion Methods
  }
}
