using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Dom.Windows.Coding
{
  /// <summary>
  /// Represents the view model of an instance of code.
  /// </summary>
  [MetadataType(typeof(CodeInstanceMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class CodeInstanceViewModel : SproutDomainViewModel, ICodeInstance, IMetadataProvider, IEquatable<ICodeInstance>
  {
    #region Fields
    private string codeId;
    private IDataSource dataSource;
    private IDictionary<string, object> attributes;
    #endregion

    #region Public properties

    /// <summary>
    /// Gets the names (keys) of attributes.
    /// </summary>
    public IList<string> AttributeNames
    {
      get
      {
        CodeInfo info;

        // try to get the code from the table
        if (CodeLookupTable.TryGet(this, CodeKind.Undefined, out info))
        {
          // build attribute names from supported attributes
          List<string> names = ((IEnumerable<ICodeAttribute>)info.Code.Attributes).Select(a => a.Name).ToList();

          // add custom attributes
          if (Attributes != null)
          {
            foreach (string key in Attributes.Keys)
            {
              if (!names.Contains(key))
              {
                names.Add(key);
              }
            }
          }

          return names;
        }
        else // otherwise use the 'custom' attributes only
        {
          return Attributes == null ? new List<string>() : Attributes.Keys.ToList();
        }
      }
    }

    /// <summary>
    /// Gets the layer.
    /// </summary>
    public string Layer
    {
      get
      {
        CodeInfo info;

        if (!CodeLookupTable.TryGet(this, CodeKind.Undefined, out info))
        {
          return Properties.Resources.CodeInstanceViewModel_Layer_Not_in_codetable;
        }

        return info.Code.Layer != null ? info.Code.Layer.Name : Properties.Resources.Dash;
      }
    }

    #endregion

    #region Private Properties
    private static CodeLookupTable CodeLookupTable
    {
      get
      {
        var session = SessionManager.Instance.ActiveSession;
        if (session == null)
        {
          throw new ActiveSessionRequiredException();
        }

        ProjectPerspective perspective = (ProjectPerspective)session.ProjectManager.ActiveProject;

        if (perspective == null)
        {
          throw new ActiveProjectRequiredException();
        }

        return (CodeLookupTable)perspective.CodeLookupTable;
      }
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeInstanceViewModel"/> class.
    /// </summary>
    public CodeInstanceViewModel(CodeInstance boxedObject)
      : this()
    {
      if (boxedObject == null)
      {
        throw new ArgumentNullException("boxedObject");
      }

      BoxedObject = boxedObject;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeInstanceViewModel"/> class.
    /// </summary>
    protected CodeInstanceViewModel()
    {
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the code id.
    /// </summary>
    public string CodeId
    {
      get { return codeId; }
      set
      {
        if (!Equals(value, codeId))
        {
          codeId = value;
          RaisePropertyChangedEvent("CodeId");
        }
      }
    }

    /// <summary>
    /// Gets or sets the data source.
    /// </summary>
    public IDataSource DataSource
    {
      get { return dataSource; }
      set
      {
        if (value != dataSource)
        {
          dataSource = value;
          RaisePropertyChangedEvent("DataSource");
        }
      }
    }

    /// <summary>
    /// Gets or sets the custom attributes.
    /// </summary>
    public IDictionary<string, object> Attributes
    {
      get { return attributes; }
      set
      {
        if (!Equals(value, attributes))
        {
          attributes = value;
          RaisePropertyChangedEvent("Attributes");
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Determines whether this instance equals another instance of code.
    /// </summary>
    public bool Equals(ICodeInstance other)
    {
      return CodeInstanceMetadata.AreEqual(this, other);
    }

    #endregion
  }
}
