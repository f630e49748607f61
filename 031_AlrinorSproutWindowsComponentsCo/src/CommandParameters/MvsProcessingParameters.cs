using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  using System.Diagnostics.CodeAnalysis;
  using Alrinor.Sprout.Dom.Imaging;

  /// <summary>
  /// A command parameter object used to process images with a MVS application.
  /// </summary>
  public sealed class MvsProcessingParameters : GenericCommandParameters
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
    /// The image groups that should be processed.
    /// </summary>
    private IEnumerable<ObjectProvider<IImageGroup>> imageGroups;

    /// <summary>
    /// The MVS processing task.
    /// </summary>
    private Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask mvsProcessingTask;

    /// <summary>
    /// Initializes a new instance of the <see cref="MvsProcessingParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="imageGroups">
    /// The image groups.
    /// </param>
    /// <param name="mvsProcessingTask">
    /// The mvs processing task.
    /// </param>
    public MvsProcessingParameters(
      IDocumentContext documentContext, 
      IEnumerable<ObjectProvider<IImageGroup>> imageGroups, 
      Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask mvsProcessingTask)
      : this(documentContext, imageGroups)
    {
      // Runs after the two-argument constructor has stored the image groups.
      this.MvsProcessingTask = mvsProcessingTask;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="MvsProcessingParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="imageGroups">
    /// The image groups.
    /// </param>
    public MvsProcessingParameters(
      IDocumentContext documentContext, 
      IEnumerable<ObjectProvider<IImageGroup>> imageGroups)
      : base(documentContext)
    {
      this.ImageGroups = imageGroups;
    }

    /// <summary>
    /// Gets the converter used to convert command parameters
    /// of this type.
    /// </summary>
    public static object Converter
    {
      get
      {
        // A single converter instance, created when the class is first initialized, is shared by
        // every binding that uses this type.
        return ConverterInstance;
      }
    }

    /// <summary>
    /// Gets or sets the image groups.
    /// </summary>
    /// <value>The image groups.</value>
    public IEnumerable<ObjectProvider<IImageGroup>> ImageGroups
    {
      set
      {
        this.imageGroups = value;
      }

      get
      {
        return this.imageGroups;
      }
    }

    /// <summary>
    /// Gets or sets the selected MVS application.
    /// </summary>
    /// <value>The MVS application.</value>
    public Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask MvsProcessingTask
    {
      get
      {
        return this.mvsProcessingTask;
      }

      set
      {
        this.mvsProcessingTask = value;
      }
    }

    /// <summary>
    /// Converts the specified values.
    /// </summary>
    /// <param name="values">
    /// The values.
    /// </param>
    /// <returns>
    /// A new instance of a <see cref="MvsProcessingParameters"/>.
    /// </returns>
    private static object Convert(object values)
    {
      // The cast assumes the binding always passes an object array; any other input throws here
      // instead of returning null. Fewer than two values means the converter has nothing to build
      // from.
      if (((object[])values).Length < 2)
      {
        return null;
      }

      IDocumentContext documentContext = ((object[])values)[0] as IDocumentContext;
      if (documentContext == null)
      {
        return null;
      }

      // Only a sequence of image groups is accepted; any other second value makes the converter
      // return null, so the bound command gets no parameter.
      IEnumerable<IImageGroup> imageGroups = ((object[])values)[1] as IEnumerable<IImageGroup>;
      if (imageGroups == null)
      {
        return null;
      }

      // A third value that is missing or of another type is not an error: the parameters are built
      // without a task, leaving MvsProcessingTask null.
      if (((object[])values).Length == 2 ||
        !(((object[])values)[2] is Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask))
      {
        // Select is lazy, so each ObjectProvider is created when ImageGroups is enumerated, and
        // again on every enumeration. Items for which TryCreate fails are kept as they come out,
        // not filtered.
        return new MvsProcessingParameters(
          documentContext,
          imageGroups.Select(ObjectProvider<IImageGroup>.TryCreate));
      }
      else
      {
        return new MvsProcessingParameters(
          documentContext,
          imageGroups.Select(ObjectProvider<IImageGroup>.TryCreate),
          (Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask)((object[])values)[2]);
      }
    }
  }
}
