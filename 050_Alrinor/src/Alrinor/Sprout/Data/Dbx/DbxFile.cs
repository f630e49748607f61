using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Resources;
using Exporting;
using Importing;
using Alrinor.Sprout.Data.Oda;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Data.Dbx {
   /// <summary>
   /// Implementation of <see cref="IDbxFile"/> with methods to import/export toplevel
   /// data contained in the file.
   /// </summary>
   public sealed partial class DbxFile : DbxFileBase, IDbxFile {
      /// <summary>
      /// Open the first file instance in the given input directory.
      /// </summary>
      /// <param name="inputDirectory">The input directory.</param>
      public static IDbxFile Open ( DirectoryInfo inputDirectory ) {
         if (inputDirectory == null)
            throw new ArgumentNullException("inputDirectory");

         // Only the first match in enumeration order is opened; a folder with several "*.xcf*"
         // files yields whichever the file system lists first. The pattern has a trailing
         // wildcard, so extensions that merely begin with ".xcf" match too.
         using (var enumerator = inputDirectory.EnumerateFiles("*.xcf*", SearchOption.TopDirectoryOnly).GetEnumerator()) {
            if (enumerator.MoveNext())
               return Open( enumerator.Current );
         }
         // Returns null, not an exception, when the directory holds no matching file; callers must
         // check for null.
         return null;
      }

      /// <summary>
      /// Open the given file instance.
      /// </summary>
      public static IDbxFile Open ( FileInfo fileInfo ) {
         if (fileInfo == null)
            throw new ArgumentNullException("fileInfo");

         return new DbxFile( fileInfo );
      }

      /// <summary>
      /// Open a Dbx instance based on a path.
      /// </summary>
      /// <param name="path">Either a directory containing a .xcf file or a .xcf file path.</param>
      public static IDbxFile Open ( string path ) {
         if (String.IsNullOrEmpty( path ))
            throw new ArgumentNullException("path");

         // File.GetAttributes throws if the path does not exist, so a missing path fails here
         // rather than with a null result.
         if (( File.GetAttributes( path ) & FileAttributes.Directory ) == FileAttributes.Directory )
            return Open( new DirectoryInfo( path ) );

         // A FileInfo constructor never returns null, so the check below never fires; bad paths
         // throw from the constructor instead.
         var fi = new FileInfo( path );
         if (fi == null)
            throw new ArgumentNullException("fileInfo");
         return new DbxFile( fi );
      }

      /// <summary>
      /// Get the preview of a single dbx file given a directory path containing the file or the file itself.
      /// </summary>
      /// <param name="path">Either a directory path containing a xcf* file or a xcf* file itself.</param>
      public static Dictionary<string, object> GetPreview ( string path ) {
         if (String.IsNullOrEmpty( path ))
            throw new ArgumentNullException("path");

         if (( File.GetAttributes( path ) & FileAttributes.Directory ) == FileAttributes.Directory )
            return GetPreview( new DirectoryInfo( path ) );

         return GetPreview( new FileInfo( path ) );
      }

      /// <summary>
      /// Get the preview of a single dbx file given a directory path containing the file or the file itself.
      /// </summary>
      /// <param name="inputDirectory">The input directory.</param>
      public static Dictionary<string, object> GetPreview ( DirectoryInfo inputDirectory ) {
         if (inputDirectory == null)
            throw new ArgumentNullException("inputDirectory");

         // Same first-match rule as Open(DirectoryInfo): only one file is previewed, and a folder
         // without one gives null.
         using (var enumerator = inputDirectory.EnumerateFiles("*.xcf*", SearchOption.TopDirectoryOnly).GetEnumerator()) {
            if (enumerator.MoveNext())
               return GetPreview( enumerator.Current );
         }
         return null;
      }

      /// <summary>
      /// Creates an empty instance of a new <see cref="IDbxFile"/> to be exported
      /// to a certain directory; the directory is expected to exist.
      /// </summary>
      public static IDbxFile New ( string jobName, DirectoryInfo outputDirectory ) {
         if (String.IsNullOrEmpty( jobName ))
            throw new ArgumentNullException("jobName");

         if (outputDirectory == null)
            throw new ArgumentNullException("inputDirectory");

         // A missing output directory yields null rather than an exception, so callers must check
         // the result before exporting.
         return outputDirectory.Exists ? new DbxFile( jobName, outputDirectory ) : null;
      }

      /// <summary>
      /// Creates an empty instance of a new <see cref="IDbxFile"/> to be exported
      /// to a certain path.
      /// </summary>
      public static IDbxFile New ( string jobName, string path ) {
         if (String.IsNullOrEmpty( path ))
            throw new ArgumentNullException("path");

         // A path to an existing file is reduced to its parent folder, so the new job is created
         // beside that file. The path must exist, because GetAttributes throws otherwise.
         var di = ( File.GetAttributes( path ) & FileAttributes.Directory ) == FileAttributes.Directory
                     ? new DirectoryInfo( path )
                     : new DirectoryInfo( Path.GetDirectoryName( path ) );

         return New( jobName, di );
      }

      /// <summary>
      /// Creates an empty instance of a new <see cref="IDbxFile"/> to be exported
      /// to a certain directory; the directory is expected to exist.
      /// </summary>
      public static IDbxFile NewGlobalTranformationSets ( DirectoryInfo outputDirectory ) {
         if (outputDirectory == null)
            throw new ArgumentNullException("inputDirectory");

         // Uses the directory-only constructor, which carries no job name, for the single shared
         // transformation-set file. Returns null when the directory does not exist.
         return outputDirectory.Exists ? new DbxFile( outputDirectory ) : null;
      }

      /// <summary>
      /// Creates an empty instance of a new <see cref="IDbxFile"/> to be exported
      /// to a certain path.
      /// </summary>
      public static IDbxFile NewGlobalTranformationSets ( string path ) {
         if (String.IsNullOrEmpty( path ))
            throw new ArgumentNullException("path");

         // A file path is reduced to its containing folder; for a path ending in "TRFSET.DAT" the
         // export goes into that file's directory.
         var di = ( File.GetAttributes( path ) & FileAttributes.Directory ) == FileAttributes.Directory
                     ? new DirectoryInfo( path )
                     : new DirectoryInfo( Path.GetDirectoryName( path ) );

         if (di == null)
            throw new ArgumentNullException("inputDirectory");

         return di.Exists ? new DbxFile( di ) : null;
      }

      /// <summary>
      /// Checks whether any CAD files are available as a precondition for a successful import
      /// of <see cref="Geometry"/> instances of the corresponding project.h file.
      /// </summary>
      /// <param name="fileInfo">The is <see cref="FileInfo"/> of the project.h file.</param>
      public static bool HasCADFiles ( FileInfo fileInfo ) {
         if (fileInfo == null)
            throw new ArgumentNullException("fileInfo");

         // Only a top-level subfolder named exactly "Map Files" next to the given file is
         // searched; any one file with a listed extension is enough to return true.
         foreach (var file in fileInfo.Directory.EnumerateDirectories( "Map Files", SearchOption.TopDirectoryOnly )) {
            var requiredFiles = new[] { ".MPL", ".GEO", ".XTREE", ".KDTREE" };
            var availableFiles = FileUtilities.EnumerateFilesByExtensions( file, requiredFiles );
            // The first folder that has at least one matching file ends the search; a folder with
            // none moves on to the next match.
            if (availableFiles.ToList().Count > 0)
               return true;
         }

         return false;
      }

      /// <summary>
      /// Import the whole <see cref="IDbxFile"/> into a given <see cref="IPersistenceCatalog"/>.
      /// </summary>
      /// <param name="catalog">The target <see cref="IPersistenceCatalog"/>.</param>
      /// <param name="importOptions">An optional metadata provider for specific data type options.</param>
      public ImportResult Import ( IPersistenceCatalog catalog, IMetadataProvider importOptions ) {
         // Each import runs in its own ImportOperation and is disposed before returning. The
         // returned Guid identifies that operation's data source.
         using ( var dataSource = new ImportOperation(this) ) {
            dataSource.Import( catalog, importOptions );
            return new ImportResult {
               DataSource = dataSource.Guid
            };
         }
      }

      /// <summary>
      /// Import a <see cref="ICodeTable"/> instance from a native DBX root directory.
      /// </summary>
      /// <param name="codeTable">The target <see cref="ICodeTable"/>.</param>
      public ImportResult ImportCodeTable ( ICodeTable codeTable ) {
         using ( var dataSource = new ImportOperation(this) ) {
            dataSource.ImportCodeTable( codeTable );
            return new ImportResult {
               DataSource = dataSource.Guid
            };
         }
      }

      /// <summary>
      /// Import a <see cref="ICodeTable"/> instance from a native DBX root directory into a <see cref="IPersistenceCatalog"/>.
      /// </summary>
      /// <param name="catalog">The target <see cref="IPersistenceCatalog"/>.</param>
      public ImportResult ImportCodeTable ( IPersistenceCatalog catalog ) {
          using (var dataSource = new ImportOperation(this))
          {
              dataSource.ImportCodeTable( catalog );
              return new ImportResult {
                 DataSource = dataSource.Guid
              };
          }
      }

      /// <summary>
      /// Import all TransformationSets from the file system into <see cref="IPersistenceCatalog"/>
      /// </summary>
      public ImportResult ImportTransformationSets ( IList<ITransformationSet> transformationSet, IPersistenceCatalog catalog ) {
         using ( var dataSource = new ImportOperation(this) ) {
            dataSource.ImportTransformationSets( transformationSet, catalog );
            return new ImportResult {
               DataSource = dataSource.Guid
            };
         }
      }

      /// <summary>
      /// Import all TransformationSets from the file system into <see cref="IPersistenceCatalog"/>
      /// </summary>
      public ImportResult ImportTransformationSets ( IPersistenceCatalog catalog ) {
           using (var dataSource = new ImportOperation(this))
           {
               dataSource.ImportTransformationSets( catalog );
               return new ImportResult {
                  DataSource = dataSource.Guid
               };
           }
      }

      /// <summary>
      /// Exports the whole project file to the specified directory
      /// </summary>
      /// <param name="exportOptions">An optional metadata provider for specific data type options</param>
      public void Export ( IPersistenceCatalog catalog, IMetadataProvider exportOptions ) {
          // Export runs in a disposable ExportOperation that is released even when the export
          // throws.
          using (var dataSource = new ExportOperation(this) ) {
             dataSource.Export( catalog, exportOptions );
          }
      }

      /// <summary>
      /// Export the code table.
      /// </summary>
      /// <param name="codeTable">The code table to export.</param>
      public void ExportCodeTable ( ICodeTable codeTable ) {
         using ( var dataSource = new ExportOperation(this) ) {
            dataSource.ExportCodeTable( codeTable );
         }
      }

      /// <summary>
      /// Export new transformationsets to the target folder.
      /// </summary>
      public void ExportTransformationSets ( IEnumerable<TransformationSet> transformationSets, IPersistenceCatalog catalog ) {
         using ( var dataSource = new ExportOperation(this) ) {
            dataSource.ExportTransformationSets( transformationSets, catalog );
         }
      }


      /// <summary>
      /// Constructors are private, so instances come only from the static Open and New factories,
      /// which do the argument checks.
      /// </summary>
      private DbxFile ( DirectoryInfo directoryInfo )
         : base(directoryInfo) {}

      private DbxFile ( string jobName, DirectoryInfo directoryInfo )
         : base(jobName, directoryInfo) {}

      private DbxFile ( FileInfo fileInfo )
         : base(fileInfo) {}
   }
}
