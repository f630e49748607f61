using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;


namespace Alrinor.Sprout.Dom.Windows.Gnss
{
  #region GNSSVRSInfo
  [MetadataType(typeof(GNSSVRSInfoMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class GNSSVRSInfoViewModel : SproutDomainViewModel, IGNSSVRSInfo
  {
    #region inner types and fields

    #region properties of type(s) other than generated

    private string dataProvider;

    private string creator;

    private string masterSiteName;

    private IPosition masterSitePosition;

    private System.Collections.Generic.List<System.String> auxiliarySiteNames;

    #endregion

    #region visuals, commands and converters related

    #endregion

    #region collection properties related

    #endregion

    #endregion

    #region construction

    /// <summary>
    /// Initializes a new instance of the GNSSVRSInfoViewModel class. 
    /// </summary>
    /// <param name="boxedObject">The underlaying dom object of this view model.</param>
    public GNSSVRSInfoViewModel(GNSSVRSInfo boxedObject)
      : this()
    {

      if (boxedObject  == null)
      {
        throw new ArgumentNullException(nameof(boxedObject));
      }

      BoxedObject = boxedObject;
    }

    /// <summary>
    /// Initializes a new instance of the GNSSVRSInfoViewModel class. 
    /// </summary>
    protected GNSSVRSInfoViewModel()
    {
    }

    #endregion


    #region IGNSSVRSInfo properties
    /// <summary>
    /// Gets or sets the DataProvider property.
    /// </summary> 
    /// <remarks>
    /// This property is generated from the "DataProvider" metadata definition.
    /// </remarks>
    public string DataProvider
    {
      get
      {
        return dataProvider;
      }
      set
      {
        if(value == dataProvider) return;
        dataProvider = value;
        base.RaisePropertyChangedEvent("DataProvider");
      }
    }
  
    /// <summary>
    /// Gets or sets the Creator property.
    /// </summary> 
    /// <remarks>
    /// This property is generated from the "Creator" metadata definition.
    /// </remarks>
    public string Creator
    {
      get
      {
        return creator;
      }
      set
      {
        if(value == creator) return;
        creator = value;
        base.RaisePropertyChangedEvent("Creator");
      }
    }
  
    /// <summary>
    /// Gets or sets the MasterSiteName property.
    /// </summary> 
    /// <remarks>
    /// This property is generated from the "MasterSiteName" metadata definition.
    /// </remarks>
    public string MasterSiteName
    {
      get
      {
        return masterSiteName;
      }
      set
      {
        if(value == masterSiteName) return;
        masterSiteName = value;
        base.RaisePropertyChangedEvent("MasterSiteName");
      }
    }
  
    /// <summary>
    /// Gets or sets the MasterSitePosition property.
    /// </summary> 
    /// <remarks>
    /// This property is generated from the "MasterSitePosition" metadata definition.
    /// </remarks>
    public IPosition MasterSitePosition
    {
      get
      {
        return masterSitePosition;
      }
      set
      {
        if(value == masterSitePosition) return;
        masterSitePosition = value;
        base.RaisePropertyChangedEvent("MasterSitePosition");
      }
    }
  
    /// <summary>
    /// Gets or sets the AuxiliarySiteNames property.
    /// </summary> 
    /// <remarks>
    /// This property is generated from the "AuxiliarySiteNames" metadata definition.
    /// </remarks>
    public System.Collections.Generic.List<System.String> AuxiliarySiteNames
    {
      get
      {
        return auxiliarySiteNames;
      }
      set
      {
        if (!object.Equals(value, auxiliarySiteNames))
        {
          auxiliarySiteNames = value;
          base.RaisePropertyChangedEvent("AuxiliarySiteNames");
        }
      }
    }
	#endregion


    #region implementation of IEquatable

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    public bool Equals(IGNSSVRSInfo other)
    {
      return GNSSVRSInfoMetadata.AreEqual(this, other);
    }

    #endregion
  }
  #endregion
}
