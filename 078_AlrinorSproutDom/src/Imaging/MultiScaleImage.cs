#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Dom.Imaging
{
    #region auto generated

    [Serializable]
    [MetadataType(typeof(MultiScaleImageMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    #endregion
    public class MultiScaleImage: Image, IMultiScaleImage, IEquatable<MultiScaleImage> /* manual edit: keep */
    {
        #region auto generated

        private static EqualsBuilder<MultiScaleImage> EqualsBuilder;
        private static HashCodeBuilder<MultiScaleImage> HashCodeBuilder;
        
        static MultiScaleImage()
        {
            EqualsBuilder = new EqualsBuilder<MultiScaleImage>()
                .Include(image => image.TileWidth)
                .Include(image => image.TileHeight)
                .Include(image => image.TileOverlap)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<MultiScaleImage>()
                .Include(image => image.TileWidth)
                .Include(image => image.TileHeight)
                .Include(image => image.TileOverlap)
                .Compile();
        }
        
        #endregion
        #region manual edit: keep from here.

        public const int MaxLevel = 30;

        [DataMember(Name="tw")]
        private int tileWidth;

        [DataMember(Name="th")]
        private int tileHeight;

        [DataMember(Name="to")]
        private int tileOverlap;

        [DataMember(Name="it")]
        private Dictionary<ImageTileId, string> imageTiles;

        public static bool TryGetImageTiles(string imageFilename, string extension, int minLevel, out Dictionary<ImageTileId, string> imageTiles)
        {
            if (!String.IsNullOrEmpty(imageFilename) && File.Exists(imageFilename))
            {
                var directory = Path.ChangeExtension(imageFilename, null) + "_files";
                if (!Directory.Exists(directory))
                {
                    imageTiles = null;
                    return false;
                }
                var filenames = Directory.GetFiles(directory, "*." + extension.TrimStart('.'), SearchOption.AllDirectories);

                minLevel = System.Math.Max(0, minLevel);

                imageTiles = new Dictionary<ImageTileId, string>();

                for (var n = 0; n < filenames.Length; n++)
                {
                    var filename = filenames[n];
                    var localFilename = Path.GetDirectoryName(filename);
                    var level = localFilename?.Substring(localFilename.LastIndexOf('\\') + 1);
                    if (int.TryParse(level, out int levelId) && levelId >= minLevel && levelId < MaxLevel)
                    {
                        var name = Path.GetFileNameWithoutExtension(filename);
                        var tile = name.Split('_');
                        if (tile.Length == 2 && int.TryParse(tile[0], out int x) && int.TryParse(tile[1], out int y) && x >= 0 && y >= 0)
                        {
                            var imageTileId = new ImageTileId(levelId, x, y);
                            if (!imageTiles.ContainsKey(imageTileId))
                            {
                                imageTiles.Add(imageTileId, filename);
                            }
                        }
                    }
                }

                return imageTiles.Count > 0;
            }

            imageTiles = null;
            return false;
        }

        public static bool TryParseDzi(string imageFilename, out string extension, out int width, out int height, out int tileSize, out int tileOverlap)
        {
            extension = null;
            width = height = tileSize = tileOverlap = -1;
            var valid = false;

            if (!String.IsNullOrEmpty(imageFilename) && File.Exists(imageFilename))
            {
                try
                {
                    var xml = XElement.Load(imageFilename);
                    if (xml != null)
                    {
                        XNamespace ns = xml.GetDefaultNamespace();
                        extension = (string)xml.Attribute("Format");
                        if (!String.IsNullOrEmpty(extension))
                        {
                            tileSize = (int)xml.Attribute("TileSize");
                            tileOverlap = (int)xml.Attribute("Overlap");

                            var image = xml.Element(ns + "Size");
                            if (image != null)
                            {
                                width = (int)image.Attribute("Width");
                                height = (int)image.Attribute("Height");

                                valid = (tileSize > 0) && (tileOverlap >= 0) && (width >= tileSize) && (height >= tileSize);
                            }

                        }
                    }
                }
                catch
                {
                    valid = false;
                }
            }

            return valid;
        }

        public MultiScaleImage() : base() /* auto updated */ /* manual edit: keep */
        {
            #region auto generated

            this.TileWidth = 256;

            this.TileHeight = 256;

            #endregion
            #region manual edit: keep from here.

            imageTiles = new Dictionary<ImageTileId, string>();

            #endregion
        }

        public MultiScaleImage(MultiScaleImage other) : base(other) /* auto updated */
        {
            #region auto generated

            this.CloneFrom(other);

            #endregion
        }
  
        public int TileWidth
        {
            get
            {
                return this.tileWidth;
            }
            set
            {
                #region auto generated
             
                this.ThrowIfReadOnly();
                this.tileWidth = value;
 
                #endregion
            }
        }
        
        public int TileHeight
        {
            get
            {
                return this.tileHeight;
            }
            set
            {
                #region auto generated             
                
                this.ThrowIfReadOnly();
                this.tileHeight = value;
                
                #endregion
            }
        }
        
        public int TileOverlap
        {
            get
            {
                return this.tileOverlap;
            }
            set
            {
                #region auto generated
             
                this.ThrowIfReadOnly();
                this.tileOverlap = value;
 
                #endregion
            }
        }

        public Dictionary<ImageTileId, string> ImageTiles
        {
            get
            {
                return this.imageTiles;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.imageTiles = value;
            }
        }
                
        public bool Equals(MultiScaleImage other)
        {
            #region auto generated

            return
                base.Equals(other) && EqualsBuilder.AreEqual(this, other);
 
            #endregion
        }
               
        public override bool Equals(Object obj) 
        {
            return this.Equals(obj as MultiScaleImage);
        }
        
        public bool Equals(IMultiScaleImage other)
        {
            return MultiScaleImageMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public MultiScaleImage AsReadOnly()
        {
            #region auto generated

            this.MakeReadOnly();
            
            return this; /* manual edit: return this */
            #endregion
        }

        public MultiScaleImage AsConstant() /* auto generated */
        {
            #region auto generated

            this.MakeConstant();

            return this; /* manual edit: return this */
            #endregion
        }
        
        #endregion
    }
}
#pragma warning restore 1591
