namespace Alrinor.Sprout.Dom.Windows.Project
{
  using System;
  using System.Collections.Generic;
  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.Dom.Project;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;

  /// <summary>
  /// Class to allow an <see cref="AsciiExportTemplate"/> to be directly interacted with as a <see cref="DomainViewModelBase"/>.
  /// </summary>
  [MetadataType(typeof(AsciiExportTemplateMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class AsciiExportTemplateViewModel : AsciiTemplateViewModel, IAsciiExportTemplate, IEquatable<IAsciiExportTemplate>
  {
    #region Private Fields

    private System.Collections.Generic.List<System.String> asciiItems;
    private System.String exportCultureName;
    private System.Collections.Generic.List<System.String> columnOrder;
    private System.Boolean exportHeader;
    private System.String specialCodeDelimiter;
    private System.String specialCodeExpression;
    private System.Boolean useExtraSpecialCodeStartOfLineIdentifier;
    private System.Boolean exportFreeCodes;
    private System.Collections.Generic.List<System.String> rowOrder;
    private System.Collections.Generic.List<PointRole> pointRoles;
    private System.Int32 linearPrecision;
    private System.Int32 latLongPrecision;
    private System.Int32 timePrecision;
    private System.String defaultFileExtension;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>Initializes a new instance of the <see cref="AsciiExportTemplateViewModel"/> class.</summary>
    /// <param name="boxedObject">The boxed object.</param>
    /// <exception cref="ArgumentNullException">boxedObject</exception>
    public AsciiExportTemplateViewModel(AsciiExportTemplate boxedObject)
      : this()
    {
      if (boxedObject == null)
      {
        throw new ArgumentNullException("boxedObject");
      }

      BoxedObject = boxedObject;
    }

    #endregion Public Constructors

    #region Protected Constructors

    /// <summary>Initializes a new instance of the <see cref="AsciiExportTemplateViewModel"/> class for use with ORM serializers.</summary>
    protected AsciiExportTemplateViewModel()
    {
      this.asciiItems = new List<System.String>();
      this.columnOrder = new List<System.String>();
      this.rowOrder = new List<System.String>();
      this.pointRoles = new List<PointRole>();
    }

    #endregion Protected Constructors

    #region Public Properties

    /// <summary>Gets or sets a value indicating the list of column items to be exported.</summary>
    /// <value>The list of column items to be exported.</value>
    public System.Collections.Generic.List<System.String> AsciiItems
    {
      get
      {
        return this.asciiItems;
      }

      set
      {
        if (!object.Equals(value, this.asciiItems))
        {
          this.asciiItems = value;
          this.RaisePropertyChangedEvent("AsciiItems");
        }
      }
    }

    /// <summary>Gets or sets a value indicating the culture to use when exporting.</summary>
    /// <value>The culture to use when exporting.</value>
    public System.String ExportCultureName
    {
      get
      {
        return this.exportCultureName;
      }

      set
      {
        if (object.Equals(value, this.exportCultureName))
        {
          return;
        }

        this.exportCultureName = value;
        this.RaisePropertyChangedEvent("ExportCultureName");
      }
    }

    /// <summary>Gets or sets a value indicating the order of columns when exporting.</summary>
    /// <value>The order of columns when exporting.</value>
    public System.Collections.Generic.List<System.String> ColumnOrder
    {
      get
      {
        return this.columnOrder;
      }

      set
      {
        if (!object.Equals(value, this.columnOrder))
        {
          this.columnOrder = value;
          this.RaisePropertyChangedEvent("ColumnOrder");
        }
      }
    }

    /// <summary>Gets or sets a value indicating whether to export header.</summary>
    /// <value><c>true</c> if [export header]; otherwise, <c>false</c>.</value>
    public System.Boolean ExportHeader
    {
      get
      {
        return this.exportHeader;
      }

      set
      {
        if (object.Equals(value, this.exportHeader))
        {
          return;
        }

        this.exportHeader = value;
        this.RaisePropertyChangedEvent("ExportHeader");
      }
    }

    /// <summary>Gets or sets the special code demilitmer.</summary>
    /// <value>The special code delimiter.</value>
    public System.String SpecialCodeDelimiter
    {
      get
      {
        return this.specialCodeDelimiter;
      }

      set
      {
        if (object.Equals(value, this.specialCodeDelimiter))
        {
          return;
        }

        this.specialCodeDelimiter = value;
        this.RaisePropertyChangedEvent("SpecialCodeDelimiter");
      }
    }

    /// <summary>Gets or sets the Code starting key.</summary>
    /// <value>The specialCodeExpression.</value>
    public System.String SpecialCodeExpression
    {
      get
      {
        return this.specialCodeExpression;
      }

      set
      {
        if (object.Equals(value, this.specialCodeExpression))
        {
          return;
        }

        this.specialCodeExpression = value;
        this.RaisePropertyChangedEvent("SpecialCodeExpression");
      }
    }

    /// <summary>Gets or sets a value indicating whether to use an extra identifier at the start of a line.</summary>
    /// <value><c>true</c> if [use extra specialCodeExpression start of line identifier]; otherwise, <c>false</c>.</value>
    public System.Boolean UseExtraSpecialCodeStartOfLineIdentifier
    {
      get
      {
        return this.useExtraSpecialCodeStartOfLineIdentifier;
      }

      set
      {
        if (object.Equals(value, this.useExtraSpecialCodeStartOfLineIdentifier))
        {
          return;
        }

        this.useExtraSpecialCodeStartOfLineIdentifier = value;
        this.RaisePropertyChangedEvent("UseExtraSpecialCodeStartOfLineIdentifier");
      }
    }

    /// <summary>Gets or sets a value indicating whether to export free codes.</summary>
    /// <value><c>true</c> if [export free codes]; otherwise, <c>false</c>.</value>
    public System.Boolean ExportFreeCodes
    {
      get
      {
        return this.exportFreeCodes;
      }

      set
      {
        if (object.Equals(value, this.exportFreeCodes))
        {
          return;
        }

        this.exportFreeCodes = value;
        this.RaisePropertyChangedEvent("ExportFreeCodes");
      }
    }

    /// <summary>Gets or sets a value indicating the order of rows when exporting.</summary>
    /// <value>The order of rows when exporting.</value>
    public System.Collections.Generic.List<System.String> RowOrder
    {
      get
      {
        return this.rowOrder;
      }

      set
      {
        if (!object.Equals(value, this.rowOrder))
        {
          this.rowOrder = value;
          this.RaisePropertyChangedEvent("RowOrder");
        }
      }
    }

    /// <summary>Gets or sets a value indicating the list of exported <see cref="PointRole"/>s.</summary>
    /// <value>The list of exported <see cref="PointRole"/>s.</value>
    public System.Collections.Generic.List<PointRole> PointRoles
    {
      get
      {
        return this.pointRoles;
      }

      set
      {
        if (!object.Equals(value, this.pointRoles))
        {
          this.pointRoles = value;
          this.RaisePropertyChangedEvent("PointRoles");
        }
      }
    }

    /// <summary>Gets or sets the precision to use when formatting linear values for export.</summary>
    /// <value>The desired linear precision.</value>
    public System.Int32 LinearPrecision
    {
      get
      {
        return this.linearPrecision;
      }

      set
      {
        if (object.Equals(value, this.linearPrecision))
        {
          return;
        }

        this.linearPrecision = value;
        this.RaisePropertyChangedEvent("LinearPrecision");
      }
    }

    /// <summary>Gets or sets the precision to use when formatting latitude/longitude values for export.</summary>
    /// <value>The desired latitude/longitude precision.</value>
    public System.Int32 LatLongPrecision
    {
      get
      {
        return this.latLongPrecision;
      }

      set
      {
        if (object.Equals(value, this.latLongPrecision))
        {
          return;
        }

        this.latLongPrecision = value;
        this.RaisePropertyChangedEvent("LatLongPrecision");
      }
    }

    /// <summary>Gets or sets the precision to use when formatting time values for export.</summary>
    /// <value>The desired time precision.</value>
    public System.Int32 TimePrecision
    {
      get
      {
        return this.timePrecision;
      }

      set
      {
        if (object.Equals(value, this.timePrecision))
        {
          return;
        }

        this.timePrecision = value;
        this.RaisePropertyChangedEvent("TimePrecision");
      }
    }

    /// <summary>Gets or sets the default file extension.</summary>
    /// <value>The default file extension.</value>
    public System.String DefaultFileExtension
    {
      get
      {
        return this.defaultFileExtension;
      }

      set
      {
        if (object.Equals(value, this.defaultFileExtension))
        {
          return;
        }

        this.defaultFileExtension = value;
        this.RaisePropertyChangedEvent("DefaultFileExtension");
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    /// <param name="other"><see cref="AsciiExportTemplate"/> object to compare with the current object.</param>
    /// <returns>
    ///   <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
    /// </returns>
    public bool Equals(IAsciiExportTemplate other)
    {
      return AsciiExportTemplateMetadata.AreEqual(this, other);
    }

    #endregion Public Methods
  }
}
