/*
 * Covers the imaging import and export jobs against a temporary project. A JPEG with a world file
 * is imported into the catalog, stored images are exported as plain and georeferenced files, and a
 * meshed surface is routed to the DEM export. Context builds the DataContext each test needs, and
 * WriteGeoreferencedJpeg creates the shared input beside the project database. Each job reads its
 * options from context.Options, so they are set before the call. The checks focus on bytes kept
 * unchanged, world file values surviving a round trip, and how failures and empty catalogs show up
 * on ExportResult.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Imaging.Export;
using Alrinor.Sprout.Data.Imaging.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Imaging.Tests
{
    public class ImageJobTests
    {
        /// <summary>
        /// Every job takes its session, project and application details from this context, and the
        /// project database folder serves as the working directory for input and output files.
        /// </summary>
        private static DataContext Context(TempWorkspace workspace)
        {
            return new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
        }

        // A 4 x 3 pixel JPEG with a world file: 0.5 m pixels, top-left pixel centre at (1000.25, 2000.75).
        private static string WriteGeoreferencedJpeg(string folder)
        {
            string jpg = Path.Combine(folder, "plan.jpg");
            // One red pixel keeps the image from being uniform, and the bitmap is disposed before
            // the world file is written.
            using (var bitmap = new Bitmap(4, 3))
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(jpg, ImageFormat.Jpeg);
            }
            // Six lines in world file order: the x pixel size, two zero rotation terms, a negative
            // y pixel size because rows run downward, then the top-left centre.
            File.WriteAllLines(Path.ChangeExtension(jpg, "jgw"), new[] { "0.5", "0", "0", "-0.5", "1000.25", "2000.75" });
            return jpg;
        }

        private static ImportResult Import(DataContext context, string jpg)
        {
            // The import reads its linear unit from context.Options, so the options must be set
            // before Import is called.
            context.Options = new ImageImportOptions { LinearUnit = LinearUnit.Meter };
            return new ImagesDataImport().Import(jpg, context);
        }

        [WpfFact]
        public void A_jpeg_with_its_world_file_becomes_a_georeferenced_image_of_the_project()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string jpg = WriteGeoreferencedJpeg(Path.GetDirectoryName(context.DatabaseLocation));

                var result = Import(context, jpg);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = workspace.Project.Catalog.BeginRead())
                {
                    // The image is named after the file without its extension and keeps the full
                    // source path as FileName.
                    var image = Assert.Single(unit.Get<GeoreferencedImage>());
                    Assert.Equal("plan", image.Name);
                    Assert.Equal(jpg, image.FileName);
                    Assert.NotNull(image.Transformation);
                    Assert.True(image.TryGetImage(unit, out byte[] bytes));
                    // TryGetImage returns exactly the bytes of the file on disk, so the import
                    // does not re-encode the JPEG.
                    Assert.Equal(File.ReadAllBytes(jpg), bytes);
                }
            }
        }

        [Fact]
        public void A_stored_jpeg_is_exported_as_it_is()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                string jpg = WriteGeoreferencedJpeg(folder);
                using (var unit = workspace.Project.Catalog.BeginReadWrite())
                {
                    // As the image import stores a referenced file.
                    unit.Put(new Alrinor.Sprout.Dom.Imaging.Image { Name = "plan", FileName = jpg, Width = 4, Height = 3, DataSource = new DataSource { Name = "plan.jpg", DataFormat = "JPG" } });
                }
                // Output goes to a separate folder so that the exported plan.jpg cannot collide
                // with the input file of the same name.
                string target = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;

                // The catalog export names each file after its image.
                context.Options = new ImageExportOptions { Format = ImageExportOptions.ImageFormat.JPEG };
                // "images.jpg" is passed as the name, yet the file appears as plan.jpg.
                var result = new ImageDataExport().ExportCatalog("images.jpg", target, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                Assert.Equal("JPG", result.DataFormat);
                // Identical bytes show that the JPEG is copied rather than decoded and saved
                // again.
                Assert.Equal(File.ReadAllBytes(jpg), File.ReadAllBytes(Path.Combine(target, "plan.jpg")));
            }
        }

        [Fact]
        public void A_georeferenced_image_is_exported_with_its_world_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                string jpg = WriteGeoreferencedJpeg(folder);
                // ImageFilePair parses the .jgw, so the stored transformation is built from
                // exactly the values that WriteGeoreferencedJpeg wrote.
                var pair = new Base.ImageFilePair(new FileInfo(jpg), new FileInfo(Path.ChangeExtension(jpg, "jgw")));
                using (var unit = workspace.Project.Catalog.BeginReadWrite())
                {
                    unit.Put(new GeoreferencedImage
                    {
                        Name = "plan", FileName = jpg, Width = 4, Height = 3, DataSource = new DataSource { Name = "plan.jpg", DataFormat = "JPG" },
                        Transformation = ImageImport.CreateImageTransformationFromWorldFile(pair.WorldFile, LinearUnit.Meter),
                    });
                }
                string target = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;

                // A lone image takes the file name given.
                context.Options = new GeoreferencedImageExportOptions { Format = ImageExportOptions.ImageFormat.JPEG, LinearUnit = LinearUnit.Meter };
                var result = new GeoreferencedImageDataExport().ExportCatalog("site.jpg", target, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                Assert.Equal(File.ReadAllBytes(jpg), File.ReadAllBytes(Path.Combine(target, "site.jpg")));
                // The world file comes back as it was read: pixel size, rotation and the centre of the top-left pixel.
                Assert.Equal(new[] { 0.5, 0, 0, -0.5, 1000.25, 2000.75 },
                    File.ReadAllLines(Path.Combine(target, "site.jgw")).Select(l => System.Math.Round(double.Parse(l, System.Globalization.CultureInfo.InvariantCulture), 9)).ToArray());
            }
        }

        [Fact]
        public void A_meshed_surface_goes_to_the_dem_writer()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string target = Path.GetDirectoryName(context.DatabaseLocation);
                context.Options = new DEMExportOptions { Format = ImageExportOptions.ImageFormat.TIFF };
                // With no surface in the catalog, the export returns the shared ExportResult.Empty
                // instance itself, which Assert.Same checks by reference.
                Assert.Same(ExportResult.Empty, new DEMDataExport().ExportCatalog("dem.tif", target, context));

                // Two triangles split the 10 × 10 square along the diagonal from (10, 0) to (0,
                // 10), with corner heights from 10 to 13.
                var mesh = new TinMesh(new[]
                {
                    new Triangle(new Point3(0, 0, 10), new Point3(10, 0, 11), new Point3(0, 10, 12)),
                    new Triangle(new Point3(10, 0, 11), new Point3(10, 10, 13), new Point3(0, 10, 12)),
                });
                using (var unit = workspace.Project.Catalog.BeginReadWrite())
                {
                    unit.Put(new Surface { Shape = mesh, DataSource = new DataSource { Name = "ground" } });
                }

                var result = new DEMDataExport().ExportCatalog("dem.tif", target, context);

                // The surface reaches the TIFF writer of the imaging engine, which is not here
                // (its stand-in refuses every write).
                Assert.IsType<System.NotSupportedException>(result.Exception);
                // Although the write fails, the result still reports DEMTIFF as the format chosen
                // from the TIFF option.
                Assert.Equal("DEMTIFF", result.DataFormat);
            }
        }
    }
}
