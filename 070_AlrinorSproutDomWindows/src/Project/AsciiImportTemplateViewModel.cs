namespace Alrinor.Sprout.Dom.Windows.Project
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom.Project;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;

  /// <summary>
  /// Class to allow an <see cref="AsciiImportTemplate"/> to be directly interacted with as a <see cref="DomainViewModelBase"/>.
  /// </summary>
  [MetadataType(typeof(AsciiImportTemplateMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class AsciiImportTemplateViewModel : AsciiTemplateViewModel, IAsciiImportTemplate, IEquatable<IAsciiImportTemplate>
  {
    #region Private Fields

    private System.Collections.Generic.Dictionary<System.Int32, System.String> asciiItems;
    private System.String importCultureName;
    private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> pointRoleViewModel;
    private PointRole pointRole;
    private System.Boolean ignoreEmptyColumns;
    private System.Int32 startRow;
    private System.Collections.Generic.List<System.Int32> fieldWidths;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>Initializes a new instance of the <see cref="AsciiImportTemplateViewModel"/> class.</summary>
    /// <param name="boxedObject">The boxed object.</param>
    /// <exception cref="ArgumentNullException">boxedObject</exception>
    public AsciiImportTemplateViewModel(AsciiImportTemplate boxedObject)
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

    /// <summary>Initializes a new instance of the <see cref="AsciiImportTemplateViewModel"/> class for use with ORM serializers.</summary>
    protected AsciiImportTemplateViewModel()
    {
      this.asciiItems = new Dictionary<int, String>();
      this.fieldWidths = new List<Int32>();
      this.pointRoleViewModel = new Lazy<EnumViewModel>(this.CreatePointRoleViewModel);
    }

    #endregion Protected Constructors

    #region Public Properties

    /// <summary>Gets or sets a value indicating the individual column items to be exported.</summary>
    /// <value>The individual column items to be exported.</value>
    public System.Collections.Generic.Dictionary<System.Int32, System.String> AsciiItems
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

    /// <summary>Gets or sets the culture to use when importing.</summary>
    /// <value>The culture to use when importing.</value>
    public System.String ImportCultureName
    {
      get
      {
        return this.importCultureName;
      }

      set
      {
        if (object.Equals(value, this.importCultureName))
        {
          return;
        }

        this.importCultureName = value;
        this.RaisePropertyChangedEvent("ImportCultureName");
      }
    }

    /// <summary>Gets or sets a value indicating the View Model based on Enumeration.</summary>
    /// <value>The View Model.</value>
    public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel PointRoleViewModel
    {
      get
      {
        return this.pointRoleViewModel.Value;
      }
    }

    /// <summary>Gets or sets a value indicating the exported <see cref="PointRole"/>.</summary>
    /// <value>The exported <see cref="PointRole"/>.</value>
    public PointRole PointRole
    {
      get
      {
        return this.pointRole;
      }

      set
      {
        this.pointRole = value;
        this.RaisePropertyChangedEvent("PointRole");

        if (this.pointRoleViewModel.IsValueCreated)
        {
          this.pointRoleViewModel.Value.Value = this.pointRole;
        }
      }
    }

    /// <summary>Gets or sets a value indicating whether to ignore empty columns when importing.</summary>
    /// <value><c>true</c> if [ignore empty columns]; otherwise, <c>false</c>.</value>
    public System.Boolean IgnoreEmptyColumns
    {
      get
      {
        return this.ignoreEmptyColumns;
      }

      set
      {
        if (object.Equals(value, this.ignoreEmptyColumns))
        {
          return;
        }

        this.ignoreEmptyColumns = value;
        this.RaisePropertyChangedEvent("IgnoreEmptyColumns");
      }
    }

    /// <summary>Gets or sets a value indicating the row number where import should start.</summary>
    /// <value>The row number where import should start.</value>
    public System.Int32 StartRow
    {
      get
      {
        return this.startRow;
      }

      set
      {
        if (object.Equals(value, this.startRow))
        {
          return;
        }

        this.startRow = value;
        this.RaisePropertyChangedEvent("StartRow");
      }
    }

    /// <summary>Gets or sets a value indicating the column width fields to import.</summary>
    /// <value>The column width fields to import.</value>
    public System.Collections.Generic.List<System.Int32> FieldWidths
    {
      get
      {
        return this.fieldWidths;
      }

      set
      {
        if (!object.Equals(value, this.fieldWidths))
        {
          this.fieldWidths = value;
          this.RaisePropertyChangedEvent("FieldWidths");
        }
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    /// <param name="other">Object to compare with the current object.</param>
    /// <returns>
    ///   <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
    /// </returns>
    public bool Equals(IAsciiImportTemplate other)
    {
      return AsciiImportTemplateMetadata.AreEqual(this, other);
    }

    #endregion Public Methods

    /// <summary>Updates the point role.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void UpdatePointRole(object sender, PropertyChangedEventArgs e)
    {
      this.pointRole = (PointRole)this.pointRoleViewModel.Value.Value;
      this.RaisePropertyChangedEvent("PointRole");
    }

    /// <summary>Creates the point role view model.</summary>
    private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreatePointRoleViewModel()
    {
      var viewModel = new EnumViewModel(typeof(PointRole), this.pointRole);
      viewModel.PropertyChanged += this.UpdatePointRole;
      return viewModel;
    }
  }
}
