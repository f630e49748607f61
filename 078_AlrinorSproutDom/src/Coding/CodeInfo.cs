/*
 * Bundles one code with the code group and code table it belongs to, and works out which shape
 * style applies to that code. The constructor requires all three objects and stores them through
 * private setters, so they stay fixed after construction. Style follows the code's style source:
 * the code's own style, the code's layer style, or, when the code defers to its group, either the
 * group's style or the group layer's style, chosen by the group's own source. GetStyleOrDefault
 * falls back to a fresh FeatureStyle when that chain yields null.
 */
namespace Alrinor.Sprout.Dom.Coding
{
  using System;
  using Alrinor.Sprout.Media.Contracts;
  using Alrinor.Sprout.Dom.Features;

  public sealed class CodeInfo
  {
    private ICode code;
    private ICodeGroup codeGroup;
    private ICodeTable codeTable;

    /// <summary>
    /// A null argument throws ArgumentNullException before any property is assigned.
    /// </summary>
    internal CodeInfo(ICodeTable codeTable, ICodeGroup codeGroup, ICode code)
    {
      if (codeTable == null)
        throw new ArgumentNullException("codeTable");
      else if (codeGroup == null)
        throw new ArgumentNullException("codeGroup");
      else if (code == null)
        throw new ArgumentNullException("layer");
      else
      {
        this.CodeTable = codeTable;
        this.CodeGroup = codeGroup;
        this.Code = code;
      }
    }

    public ICode Code
    {
      get
      {
        return this.code;
      }

      private set
      {
        this.code = value;
      }
    }

    public ICodeGroup CodeGroup
    {
      get
      {
        return this.codeGroup;
      }

      private set
      {
        this.codeGroup = value;
      }
    }

    public ILayer CodeGroupLayer
    {
      get
      {
        if (this.CodeGroup == null)
          return null;
        else
          return this.CodeGroup.Layer;
      }
    }

    public IShapeStyle CodeGroupLayerStyle
    {
      get
      {
        return this.CodeGroup.LayerStyle();
      }
    }

    public IShapeStyle CodeGroupStyle
    {
      get
      {
        if (this.CodeGroup == null)
          return null;
        else
          return this.CodeGroup.Style;
      }
    }

    public FeatureStyleSource CodeGroupStyleSource
    {
      get
      {
        if (this.CodeGroup == null)
          return FeatureStyleSource.Default;
        else
          return this.CodeGroup.StyleSource;
      }
    }

    public ILayer CodeLayer
    {
      get
      {
        if (this.Code == null)
          return null;
        else
          return this.Code.Layer;
      }
    }

    public IShapeStyle CodeLayerStyle
    {
      get
      {
        return this.Code.LayerStyle();
      }
    }

    public IShapeStyle CodeStyle
    {
      get
      {
        if (this.Code == null)
          return null;
        else
          return this.Code.Style;
      }
    }

    public FeatureStyleSource CodeStyleSource
    {
      get
      {
        if (this.Code == null)
          return FeatureStyleSource.Default;
        else
          return this.Code.StyleSource;
      }
    }

    public ICodeTable CodeTable
    {
      get
      {
        return this.codeTable;
      }

      private set
      {
        this.codeTable = value;
      }
    }

    /// <summary>
    /// For example, a code whose StyleSource is CodeGroup, in a group whose StyleSource is Layer,
    /// gets the group layer's style. Any code source other than Layer or CodeGroup, including
    /// Default, yields the code's own Style.
    /// </summary>
    public IShapeStyle Style
    {
      get
      {
        switch (this.CodeStyleSource)
        {
          case FeatureStyleSource.Layer:
            return this.CodeLayerStyle;
          case FeatureStyleSource.CodeGroup:
            switch (this.CodeGroupStyleSource)
            {
              case FeatureStyleSource.Layer:
                return this.CodeGroupLayerStyle;
              default:
                return this.CodeGroupStyle;
            }
          default:
            return this.CodeStyle;
        }
      }
    }

    public IShapeStyle GetStyleOrDefault()
    {
      // Each call that finds a null Style builds a new FeatureStyle, so callers never get null,
      // but they also never share one fallback instance.
      return this.Style ?? new Sprout.Dom.Features.FeatureStyle();
    }
  }
}
