#region Using Directives

using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Workspace.Cache;

#endregion

namespace Alrinor.Sprout.Dom.Extended
{
  /// <summary>
  ///   Represents an extended data source.
  /// </summary>
  public sealed class ExtendedDataSource : ExtendedDomainObject
  {
    #region Instance Fields

    /// <summary>
    /// The wrapped source; readonly, so one instance always views the same source.
    /// </summary>
    private readonly IDataSource dataSource;

    #endregion


    #region Public Properties

    /// <summary>
    ///   Gets the description of the data source.
    /// </summary>
    public string Description => description.Value;

    /// <summary>
    ///   Gets the optional transformation set, valid for the containing survey.
    /// </summary>
    public ITransformationSet TransformationSet => transformationSet.Value;

    /// <summary>
    ///   Gets all transformation sets, valid for the containing survey.
    /// </summary>
    public IEnumerable<ITransformationSet> TransformationSets => transformationSets.Value;

    #endregion


    #region Non-Public Members

    /// <summary>
    /// Each value is computed on the first read of its property and the same result is returned on
    /// every later read, so changes to the underlying source after that read are not reflected.
    /// </summary>
    private readonly Lazy<string> description;
    /// <summary>
    /// May hold null, since this set is optional for the survey.
    /// </summary>
    private readonly Lazy<ITransformationSet> transformationSet;
    private readonly Lazy<IEnumerable<ITransformationSet>> transformationSets;

    #endregion
  }
}
