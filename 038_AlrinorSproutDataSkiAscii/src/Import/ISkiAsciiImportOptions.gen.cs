#pragma warning disable 1591
namespace Alrinor.Sprout.Data.SkiAscii.Import
{
  using System;
  using Alrinor.Sprout.Model;

  [MetadataType(typeof (SkiAsciiImportOptionsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
  public interface ISkiAsciiImportOptions: IMetadataProvider, IEquatable<ISkiAsciiImportOptions>
  {
    bool AllData { get; set; }
    bool Points { get; set; }
    bool GNSSData { get; set; }
  }
}
namespace Alrinor.Sprout.Data.SkiAscii.Import.Windows
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using System;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq.Expressions;
  using System.Runtime.CompilerServices;
  using Alrinor.Sprout.Utility;

  /// <summary>
  /// Enthält die Einstellungen für den Import einer SkiAscii-Datei.
  /// </summary>
  [MetadataType(typeof (SkiAsciiImportOptionsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
  public class SkiAsciiImportOptionsViewModel: SproutDomainViewModel, ISkiAsciiImportOptions, IMetadataProvider, IEquatable<ISkiAsciiImportOptions>, INotifyPropertyChanged, IDataErrorInfo
  {
    #region Constructors
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SkiAsciiImportOptionsViewModel(SkiAsciiImportOptions boxedObject)
      : base(boxedObject)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected SkiAsciiImportOptionsViewModel()
      : base()
    {
    }
    #endregion
    #region Methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return SkiAsciiImportOptionsViewModel.toStringBuilder.GetString(this);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Equals(SkiAsciiImportOptionsViewModel other)
    {
      return SkiAsciiImportOptionsViewModel.equalsBuilder.GetResult(this, other);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Equals(ISkiAsciiImportOptions other)
    {
      return this.Equals(other as SkiAsciiImportOptionsViewModel);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      return this.Equals(obj as SkiAsciiImportOptionsViewModel);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      return SkiAsciiImportOptionsViewModel.hashCodeBuilder.GetResult(this);
    }
    #endregion
    #region Properties
    public bool AllData { get; set; }
    public bool Points { get; set; }
    public bool GNSSData { get; set; }
    #endregion
    #region Fields
    private static ToStringBuilder<SkiAsciiImportOptionsViewModel> toStringBuilder;
    private static EqualsBuilder<SkiAsciiImportOptionsViewModel> equalsBuilder;
    private static HashCodeBuilder<SkiAsciiImportOptionsViewModel> hashCodeBuilder;
    #endregion
    #region Other
    [MethodImpl(MethodImplOptions.NoInlining)]
    static SkiAsciiImportOptionsViewModel()
    {
      SkiAsciiImportOptionsViewModel.toStringBuilder = new ToStringBuilder
        <SkiAsciiImportOptionsViewModel>().IncludeAllPublic().Compile();
      SkiAsciiImportOptionsViewModel.equalsBuilder = new EqualsBuilder
        <SkiAsciiImportOptionsViewModel>().Include((SkiAsciiImportOptionsViewModel o) => o.AllData).Include((
        SkiAsciiImportOptionsViewModel o) => o.Points).Include((SkiAsciiImportOptionsViewModel o) => o.GNSSData).Compile();
      SkiAsciiImportOptionsViewModel.hashCodeBuilder = new HashCodeBuilder
        <SkiAsciiImportOptionsViewModel>().Include((SkiAsciiImportOptionsViewModel o) => o.AllData).Include((
        SkiAsciiImportOptionsViewModel o) => o.Points).Include((SkiAsciiImportOptionsViewModel o) => o.GNSSData)
        .Compile();
    }
    #endregion
  }
}

#pragma warning restore 1591
