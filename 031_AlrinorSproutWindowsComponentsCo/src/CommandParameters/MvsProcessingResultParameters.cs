using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// A command parameter object holding a set of <see cref="IMvsProcessingResult"/> 
  /// instances.
  /// </summary>
  public sealed class MvsProcessingResultParameters : GenericCommandParameters
  {
    /// <summary>
    /// The converter field.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

    /// <summary>
    /// The converter instance.
    /// </summary>
    private static readonly object ConverterInstance = ConverterField.Value;

    /// <summary>
    /// The MVS processing results.
    /// </summary>
    private IEnumerable<ObjectProvider<IMvsProcessingResult>> mvsProcessingResults;

    /// <summary>
    /// Initializes a new instance of the <see cref="MvsProcessingResultParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="mvsProcessingResults">
    /// The MVS processing results.
    /// </param>
    public MvsProcessingResultParameters(
      IDocumentContext documentContext, 
      IEnumerable<ObjectProvider<IMvsProcessingResult>> mvsProcessingResults)
      : base(documentContext)
    {
      this.MvsProcessingResults = mvsProcessingResults;
    }

    /// <summary>
    /// Gets the converter used to convert command parameters
    /// of this type.
    /// </summary>
    public static object Converter
    {
      get
      {
        // One shared converter instance serves every binding of this parameter type.
        return ConverterInstance;
      }
    }

    /// <summary>
    /// Gets or sets the MVS processing results.
    /// </summary>
    /// <value>The MVS processing results.</value>
    public IEnumerable<ObjectProvider<IMvsProcessingResult>> MvsProcessingResults
    {
      get
      {
        return this.mvsProcessingResults;
      }

      set
      {
        this.mvsProcessingResults = value;
      }
    }

    /// <summary>
    /// Converts the specified values.
    /// </summary>
    /// <param name="values">
    /// The values.
    /// </param>
    /// <returns>
    /// A new instance of a <see cref="MvsProcessingResultParameters"/>.
    /// </returns>
    private static object Convert(object values)
    {
      // The binding is expected to pass an object array holding the document context first and the
      // results second; anything shorter yields null.
      if (((object[])values).Length < 2)
      {
        return null;
      }

      IDocumentContext documentContext = ((object[])values)[0] as IDocumentContext;
      if (documentContext == null)
      {
        return null;
      }

      // Only a sequence of IMvsProcessingResult is accepted; any other value, including null,
      // produces no parameter object.
      IEnumerable<IMvsProcessingResult> mvsProcessingResults = ((object[])values)[1] as IEnumerable<IMvsProcessingResult>;
      if (mvsProcessingResults == null)
      {
        return null;
      }

      // The providers are produced lazily by Select and recreated on every enumeration of
      // MvsProcessingResults. Unlike the measurements report, entries from a failed TryCreate are
      // not removed.
      return new MvsProcessingResultParameters(
        documentContext,
        mvsProcessingResults.Select(ObjectProvider<IMvsProcessingResult>.TryCreate));
    }
  }
}
