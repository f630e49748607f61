namespace Alrinor.Sprout.Dom.Windows
{
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using Alrinor.Sprout.Utility;
  using System;
  using System.CodeDom.Compiler;
  using System.Diagnostics.CodeAnalysis;

  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(ResultMetadata))]
  public abstract class ResultViewModel : EntityViewModel, IResult
  {
    private string name;
    private string resultKind;
    private DateTime created;
    private string blobKey;

    protected ResultViewModel() : base()
    {
      this.created = DateTime.Now;
    }

    public string Name
    {
      get
      {
        return this.name;
      }

      set
      {
        if (object.Equals(value, this.name))
        {
          return;
        }

        this.name = value;
        this.RaisePropertyChangedEvent("Name");
      }
    }

    public string ResultKind
    {
      get
      {
        return this.resultKind;
      }

      set
      {
        if (object.Equals(value, this.resultKind))
        {
          return;
        }

        this.resultKind = value;
        this.RaisePropertyChangedEvent("ResultKind");
      }
    }

    public DateTime Created
    {
      get
      {
        return this.created;
      }

      set
      {
        if (object.Equals(value, this.created))
        {
          return;
        }

        this.created = value;
        this.RaisePropertyChangedEvent("Created");
      }
    }

    public string BlobKey
    {
      get
      {
        return this.blobKey;
      }

      set
      {
        if (object.Equals(value, this.blobKey))
        {
          return;
        }

        this.blobKey = value;
        this.RaisePropertyChangedEvent("BlobKey");
      }
    }

    public bool Equals(IResult other)
    {
      return ResultMetadata.AreEqual(this, other);
    }
  }
}
