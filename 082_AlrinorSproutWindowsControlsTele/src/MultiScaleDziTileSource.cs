/*
 * Reads a Deep Zoom descriptor XML file and serves tiles from the folder beside it. Create reads
 * the root element's Format, TileSize and Overlap attributes and the Size child's Width and
 * Height, then hands them to the base constructor, which validates them. GetTile builds a file
 * path from the level, column and row and returns that file's bytes, or null when no file exists,
 * which the base class records as an unavailable tile.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Xml.Linq;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    public class MultiScaleDziTileSource : MultiScaleTileSource
    {
        private readonly string extension;
        private readonly string rootName;

        private MultiScaleDziTileSource(string fileName, string extension, int imageWidth, int imageHeight, int tileWidth, int tileHeight, int tileOverlap)
            : base(imageWidth, imageHeight, tileWidth, tileHeight, tileOverlap)
        {
            // Example: "C:\img\photo.dzi" becomes "C:\img\photo_files\", and each level's tiles
            // sit in a numbered subfolder beneath it.
            this.rootName = Path.ChangeExtension(fileName, null) + "_files\\";
            this.extension = extension;
        }

        public static MultiScaleDziTileSource Create(String fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                // An empty file name also throws ArgumentNullException.
                throw new ArgumentNullException("fileName");
            }
            var element = XElement.Load(fileName);
            if (element == null)
            {
                throw new FileFormatException("Invalid xml file.");
            }

            // The Size child is looked up in the root's default namespace so a namespaced
            // descriptor still matches, while the attributes are read unqualified.
            var ns = element.GetDefaultNamespace();
            var extension = (String)element.Attribute("Format");
            if (string.IsNullOrEmpty(extension))
            {
                throw new FileFormatException("Unknown image format.");
            }
            // The explicit Int32 casts throw if an attribute is missing or not an integer.
            var tileWidth = (Int32)element.Attribute("TileSize");
            var tileOverlap = (Int32)element.Attribute("Overlap");
            var sizeInfo = element.Element(ns + "Size");
            if (sizeInfo == null)
            {
                throw new FileFormatException("Invalid xml file.");
            }
            var imageWidth = (Int32)sizeInfo.Attribute("Width");
            var imageHeight = (Int32)sizeInfo.Attribute("Height");
            // TileSize is passed as both the tile width and the tile height.
            return new MultiScaleDziTileSource(fileName, extension, imageWidth, imageHeight, tileWidth, tileWidth, tileOverlap);
        }

        protected override object GetTile(int tileLevel, int tilePositionX, int tilePositionY)
        {
            // Example: level 9, column 2, row 3 with format "jpg" reads rootName + "9\2_3.jpg".
            string fileName = string.Format(CultureInfo.CurrentCulture,"{0}{1}\\{2}_{3}.{4}", this.rootName, tileLevel,
                                                           tilePositionX,
                                                           tilePositionY,
                                                           this.extension);
            if (!File.Exists(fileName))
            {
                return null;
            }
            return File.ReadAllBytes(fileName);
        }
    }
}
