namespace Alrinor.Sprout.Dom.Windows
{
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using System;
  using System.CodeDom.Compiler;

  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(SetupMetadata))]
  public abstract class SetupEntityViewModel : GroupableViewModel, ISetup
  {
    #region Fields

    private Color byLayerColor;
    private object colorValueSource;
    private Color selectedColor;
    private DateTime dateTime;
    private SetupFlags setupFlags;
    private ITechnicalPoint technicalPoint;
    private ISetupStyle setupStyle;

    #endregion

    public Color ByLayerColor
    {
      get
      {
        return this.byLayerColor;
      }

      set
      {
        if (this.byLayerColor.Equals(value))
        {
          return;
        }

        this.byLayerColor = value;
        this.RaisePropertyChangedEvent("ByLayerColor");
      }
    }

    public object ColorValueSource
    {
      get
      {
        return this.colorValueSource;
      }

      set
      {
        if (object.Equals(this.colorValueSource, value))
        {
          return;
        }

        this.colorValueSource = value;
        this.RaisePropertyChangedEvent("ColorValueSource");
      }
    }

    public Color SelectedColor
    {
      get
      {
        return this.selectedColor;
      }

      set
      {
        if (this.selectedColor.Equals(value))
        {
          return;
        }

        this.selectedColor = value;
        this.RaisePropertyChangedEvent("SelectedColor");
      }
    }

    protected SetupEntityViewModel() : base()
    {
    }

    public DateTime DateTime
    {
      get
      {
        return this.dateTime;
      }

      set
      {
        if (object.Equals(value, this.dateTime))
        {
          return;
        }

        this.dateTime = value;
        this.RaisePropertyChangedEvent("DateTime");
      }
    }

    public SetupFlags SetupFlags
    {
      get
      {
        return this.setupFlags;
      }

      set
      {
        if (object.Equals(value, this.setupFlags))
        {
          return;
        }

        this.setupFlags = value;
        this.RaisePropertyChangedEvent("SetupFlags");
      }
    }

    public virtual ITechnicalPoint TechnicalPoint
    {
      get
      {
        return this.technicalPoint;
      }

      set
      {
        if (value == this.technicalPoint)
        {
          return;
        }

        this.technicalPoint = value;
        this.RaisePropertyChangedEvent("TechnicalPoint");
      }
    }

    public ISetupStyle SetupStyle
    {
      get
      {
        return this.setupStyle;
      }

      set
      {
        if (value == this.setupStyle)
        {
          return;
        }

        this.setupStyle = value;
        this.RaisePropertyChangedEvent("SetupStyle");
      }
    }

    public bool Equals(ISetup other)
    {
      return SetupMetadata.AreEqual(this, other);
    }
  }
}
