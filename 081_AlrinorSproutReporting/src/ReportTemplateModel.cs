using System;
using System.Collections.Generic;
using System.Dynamic;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Reporting.Charts;

namespace Alrinor.Sprout.Reporting
{
  /// <summary>
  /// Base class for handling dynamic content of report or data templates.
  /// </summary>
  public class ReportTemplateModel : TemplateModel
  {
    /// <summary>
    /// Lazily resolved chart provider.
    /// </summary>
    private readonly Lazy<IChartProvider> chartProvider;

    private readonly ReportDescription metadata;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReportTemplateModel"/> class, using the specified
    /// <paramref name="dataContext"/>, the <paramref name="metadata"/>,
    /// the specified <paramref name="parameters"/>.
    /// </summary>
    /// <param name="dataContext">User defined methods and properties (Dynamic Dispatch).</param>
    /// <param name="metadata">The metadata.</param>
    /// <param name="parameters">Parameters specified by the caller of the template.</param>
    /// <exception cref="System.ArgumentNullException">Thrown when the specified <paramref name="metadata"/> is <c>null</c>.</exception>
    public ReportTemplateModel(
      DataContext dataContext,
      ReportDescription metadata,
      IDictionary<string, object> parameters)
      : base(dataContext, parameters)
    {
      // The chart provider is looked up from ServiceProvider.Current only when ChartProvider is
      // first read, so templates without charts never need the export. The Lazy default mode
      // caches a failed lookup, so every later access rethrows it.
      this.chartProvider = new Lazy<IChartProvider>(() => ServiceProvider.Current.GetExport<IChartProvider>().Value);

      // Checking after the Lazy is created is harmless because the Lazy resolves nothing until it
      // is first read.
      if (metadata == null)
      {
        throw new ArgumentNullException("metadata");
      }

      this.metadata = metadata;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReportTemplateModel" /> class using the provided
    /// cache and dynamic properties from the <paramref name="templateModel"/>.
    /// </summary>
    /// <param name="templateModel">The template model.</param>
    /// <param name="parameters">Parameters specified by the caller of the template.</param>
    public ReportTemplateModel(TemplateModel templateModel, IDictionary<string, object> parameters)
      : base(templateModel, parameters)
    {
      // Each derived model builds its own Lazy, so the provider is looked up again instead of
      // reusing the one from templateModel.
      this.chartProvider = new Lazy<IChartProvider>(() => ServiceProvider.Current.GetExport<IChartProvider>().Value);
      this.metadata = templateModel is ReportTemplateModel ? ((ReportTemplateModel)templateModel).metadata : null;
    }

    public IChartProvider ChartProvider
    {
      get
      {
        return this.chartProvider.Value;
      }
    }

    /// <summary>
    /// Additional information
    /// </summary>
    public ReportDescription Metadata
    {
      get
      {
        return this.metadata;
      }
    }

    /// <summary>
    /// Creates a new <see cref="TemplateModel" /> based on this model with
    ///  additional <paramref name="parameters" />.
    /// </summary>
    /// <param name="parameters">The additional parameters.</param>
    /// <exception cref="System.ArgumentNullException">Thrown when the additional <paramref name="parameters" /> are <c>null</c>.</exception>
    /// <returns>A new instance of the <see cref="ReportTemplateModel" /> class.</returns>
    public override TemplateModel WithParameters(IDictionary<string, object> parameters)
    {
      if (parameters == null)
      {
        throw new ArgumentNullException("parameters");
      }

      // This returns a new model and leaves the current one unchanged, so templates can pass extra
      // parameters to nested calls.
      return new ReportTemplateModel(this, parameters);
    }

    /// <summary>
    /// Creates a new <see cref="TemplateModel" /> based on this model with
    ///  additional <paramref name="parameters" />.
    /// </summary>
    /// <param name="parameters">The additional parameters, will be transformed into a dictionary.</param>
    /// <exception cref="System.ArgumentNullException">Thrown when the additional <paramref name="parameters" /> are <c>null</c>.</exception>
    /// <returns>A new instance of the <see cref="ReportTemplateModel" /> class.</returns>
    public override TemplateModel WithParameters(object parameters)
    {
      if (parameters == null)
      {
        throw new ArgumentNullException("parameters");
      }

      // The object's properties are converted with ToExpando and passed on as the parameter
      // dictionary, the same as in the dictionary overload.
      return new ReportTemplateModel(this, parameters.ToExpando());
    }
  }
}
