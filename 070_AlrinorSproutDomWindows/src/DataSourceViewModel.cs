using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Model.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Resources = Alrinor.Sprout.Dom.Windows.Properties.Resources;
namespace Alrinor.Sprout.Dom.Windows
{
  ///<summary>DataSource</summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
  [MetadataType(typeof(DataSourceMetadata))]
  public class DataSourceViewModel : EntityViewModel, IDataSource
  {
    private readonly ITransformationSet emptyTransformationSet = new TransformationSet() { Name = Resources.EmptyTransformationSetName };
    private bool areTransformationSetsCreated;
    private DomainViewModelContainer<ITransformationSet> currentTransformationSet;
    private IList<DomainViewModelContainer<ITransformationSet>> transformationSets;
    private string dataFormat;
    private string name;
    private string description;
    private string creator;
    private DateTime created;
    private VersionInfo version;
    private string originalFilename;
    private IDictionary<string, object> properties;
    public DomainViewModelContainer<ITransformationSet> CurrentTransformationSet
    {
      get
      {
        if (this.currentTransformationSet == null)
        {
          var transformationSet = this.ExtendedDataSource?.TransformationSet;
          this.currentTransformationSet = transformationSet != null ? this.TransformationSets.FirstOrDefault(t => t.Value.IsIdentical(transformationSet)) : this.EmptyTransformationSet;
        }
        return this.currentTransformationSet;
      }
      set
      {
        if (this.currentTransformationSet != value)
        {
          this.currentTransformationSet = value;
          this.RaisePropertyChangedEvent("CurrentTransformationSet");
        }
      }
    }
    public string DataFormatName { get { return EntityRepresentationProvider.GetDataFormatLabel(this); } }
    public DomainViewModelContainer<ITransformationSet> EmptyTransformationSet { get { return new DomainViewModelContainer<ITransformationSet>(this.TryBoxAdditional<ITransformationSet>(this.emptyTransformationSet)); } }
    public IList<DomainViewModelContainer<ITransformationSet>> TransformationSets
    {
      get
      {
        if (!this.areTransformationSetsCreated)
        {
          this.transformationSets = new List<DomainViewModelContainer<ITransformationSet>> { this.EmptyTransformationSet };
          if (this.ExtendedDataSource != null)
          {
            foreach (var transformationSet in this.ExtendedDataSource.TransformationSets.OrderBy(t => t.Name))
            {
              this.transformationSets.Add(new DomainViewModelContainer<ITransformationSet>(this.TryBoxAdditional<ITransformationSet>(transformationSet)));
            }
          }
          this.areTransformationSetsCreated = true;
        }
        return this.transformationSets;
      }
    }
    public string VersionInfo { get { return DataSourceExtensions.VersionInfo(this); } }
    private ExtendedDataSource ExtendedDataSource { get { return this.Extended as ExtendedDataSource; } }
    ///<summary>Constructor with initialization from a DataSource object</summary>
    public DataSourceViewModel(DataSource boxedObject) : this()
    {
      if (boxedObject != null)
      {
        this.BoxedObject = boxedObject;
      }
      else
      {
        throw new ArgumentNullException("boxedObject");
      }
    }
    ///<summary>Constructor</summary>
    protected DataSourceViewModel() : base()
    {
      this.created = DateTime.Now;
    }
    ///<summary>DataFormat</summary>
    public string DataFormat
    {
      get { return this.dataFormat; }
      set
      {
        if (!object.Equals(value, this.dataFormat))
        {
          this.dataFormat = value;
          this.RaisePropertyChangedEvent("DataFormat");
        }
      }
    }
    ///<summary>Name</summary>
    public string Name
    {
      get { return this.name; }
      set
      {
        if (!object.Equals(value, this.name))
        {
          this.name = value;
          this.RaisePropertyChangedEvent("Name");
        }
      }
    }
    ///<summary>Description</summary>
    public string Description
    {
      get { return this.description; }
      set
      {
        if (!object.Equals(value, this.description))
        {
          this.description = value;
          this.RaisePropertyChangedEvent("Description");
        }
      }
    }
    ///<summary>Creator</summary>
    public string Creator
    {
      get { return this.creator; }
      set
      {
        if (!object.Equals(value, this.creator))
        {
          this.creator = value;
          this.RaisePropertyChangedEvent("Creator");
        }
      }
    }
    ///<summary>Created</summary>
    public DateTime Created
    {
      get { return this.created; }
      set
      {
        if (!object.Equals(value, this.created))
        {
          this.created = value;
          this.RaisePropertyChangedEvent("Created");
        }
      }
    }
    ///<summary>Version</summary>
    public VersionInfo Version
    {
      get { return this.version; }
      set
      {
        if (!object.Equals(value, this.version))
        {
          this.version = value;
          this.RaisePropertyChangedEvent("Version");
        }
      }
    }
    ///<summary>OriginalFilename</summary>
    public string OriginalFilename
    {
      get { return this.originalFilename; }
      set
      {
        if (!object.Equals(value, this.originalFilename))
        {
          this.originalFilename = value;
          this.RaisePropertyChangedEvent("OriginalFilename");
        }
      }
    }
    ///<summary>Properties</summary>
    public IDictionary<string, object> Properties
    {
      get { return this.properties; }
      set
      {
        if (!object.Equals(value, this.properties))
        {
          this.properties = value;
          this.RaisePropertyChangedEvent("Properties");
        }
      }
    }
    public bool Equals(IDataSource other) { return DataSourceMetadata.AreEqual(this, other); }
  }
}
