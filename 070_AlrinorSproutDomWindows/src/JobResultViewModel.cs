using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Model.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
namespace Alrinor.Sprout.Dom.Windows
{
  ///<summary>JobResult</summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
  [MetadataType(typeof(JobResultMetadata))]
  public abstract class JobResultViewModel : ResultViewModel, IJobResult
  {
    private Lazy<EnumViewModel> stateViewModel;
    private JobResultState state;
    private Guid jobId;
    private Guid assetId;
    private string jobResultKey;
    private DateTime jobStarted;
    private TimeSpan jobDuration;
    private string hostName;
    private VersionInfo hostVersion;
    ///<summary>Constructor</summary>
    protected JobResultViewModel() : base()
    {
      this.stateViewModel = new Lazy<EnumViewModel>(this.CreateStateViewModel);
    }
    ///<summary>State</summary>
    public EnumViewModel StateViewModel
    {
      get { return this.stateViewModel.Value; }
    }
    ///<summary>State</summary>
    public JobResultState State
    {
      get { return this.state; }
      set
      {
        this.state = value;
        this.RaisePropertyChangedEvent("StateViewModel");
        if (this.stateViewModel.IsValueCreated)
        {
          this.stateViewModel.Value.Value = this.state;
        }
      }
    }
    ///<summary>JobId</summary>
    public Guid JobId
    {
      get { return this.jobId; }
      set
      {
        if (!object.Equals(value, this.jobId))
        {
          this.jobId = value;
          this.RaisePropertyChangedEvent("JobId");
        }
      }
    }
    ///<summary>AssetId</summary>
    public Guid AssetId
    {
      get { return this.assetId; }
      set
      {
        if (!object.Equals(value, this.assetId))
        {
          this.assetId = value;
          this.RaisePropertyChangedEvent("AssetId");
        }
      }
    }
    ///<summary>JobResultKey</summary>
    public string JobResultKey
    {
      get { return this.jobResultKey; }
      set
      {
        if (!object.Equals(value, this.jobResultKey))
        {
          this.jobResultKey = value;
          this.RaisePropertyChangedEvent("JobResultKey");
        }
      }
    }
    ///<summary>JobStarted</summary>
    public DateTime JobStarted
    {
      get { return this.jobStarted; }
      set
      {
        if (!object.Equals(value, this.jobStarted))
        {
          this.jobStarted = value;
          this.RaisePropertyChangedEvent("JobStarted");
        }
      }
    }
    ///<summary>JobDuration</summary>
    public TimeSpan JobDuration
    {
      get { return this.jobDuration; }
      set
      {
        if (!object.Equals(value, this.jobDuration))
        {
          this.jobDuration = value;
          this.RaisePropertyChangedEvent("JobDuration");
        }
      }
    }
    ///<summary>HostName</summary>
    public string HostName
    {
      get { return this.hostName; }
      set
      {
        if (!object.Equals(value, this.hostName))
        {
          this.hostName = value;
          this.RaisePropertyChangedEvent("HostName");
        }
      }
    }
    ///<summary>HostVersion</summary>
    public VersionInfo HostVersion
    {
      get { return this.hostVersion; }
      set
      {
        if (!object.Equals(value, this.hostVersion))
        {
          this.hostVersion = value;
          this.RaisePropertyChangedEvent("HostVersion");
        }
      }
    }
    public bool Equals(IJobResult other) { return JobResultMetadata.AreEqual(this, other); }
    private void UpdateState(object sender, PropertyChangedEventArgs e)
    {
      this.state = (JobResultState)this.stateViewModel.Value.Value;
      this.RaisePropertyChangedEvent("StateViewModel");
    }
    private EnumViewModel CreateStateViewModel()
    {
      var stateViewModel = new EnumViewModel(typeof(JobResultState), this.state);
      stateViewModel.PropertyChanged += this.UpdateState;
      return stateViewModel;
    }
  }
}
