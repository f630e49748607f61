using System;

namespace Alrinor.Sprout.Data.LandXml {
  /// <summary>
  ///   Provides members to access or modify <see cref="Alrinor.Sprout.Data.LandXml" /> files.
  /// </summary>
  public interface ILandXmlFile {
    /// <summary>
    ///   Save the current data to a file.
    /// </summary>
    /// <param name="context">DataContext.</param>
    /// <returns>True if export succeeds.</returns>
    /// <exception cref="ArgumentNullException">context is null.</exception>
    bool Export(DataContext context);

    /// <summary>
    ///   Imports data from an file.
    /// </summary>
    /// <param name="context">DataContext.</param>
    /// <exception cref="ArgumentNullException">context is null.</exception>
    void Import(DataContext context);
  }
}
