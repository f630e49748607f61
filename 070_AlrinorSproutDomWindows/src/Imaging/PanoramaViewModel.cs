namespace Alrinor.Sprout.Dom.Windows.Imaging;

using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

/// <summary>
/// the Panorama description(temp use for this phase)
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(PanoramaMetadata))]
public class PanoramaViewModel : GroupableViewModel, IPanorama, IMetadataProvider, IEquatable<IPanorama>
{    
    private string name;
    private int horizontalOverlap;
    private int verticalOverlap;
    private IEntity owner;
    private IImage image;
    private List<IImage> tiles;

    
    /// <summary>
    /// Initializes a new instance of the PanoramaViewModel
    /// </summary>
    /// <param name="boxedObject">the boxed object</param>
    public PanoramaViewModel(Panorama boxedObject)
        : this()
    {
        if (boxedObject == null)
        {
            throw new ArgumentNullException("boxedObject");
        }

        this.BoxedObject = boxedObject;
    }

    /// <summary>
    /// Prevents a default instance of the class
    /// </summary>
    protected PanoramaViewModel()
    {
    }

    /// <summary>
    /// Gets or sets the name
    /// </summary>
    public string Name
    {
        get 
        { 
            return this.name; 
        }

        set
        {
            if (!object.Equals(value, this.name))
            {
                this.name = value;
                this.RaisePropertyChangedEvent("Name");
            }
        }
    }

    /// <summary>
    /// Gets or sets the horizontal overlap
    /// </summary>
    public int HorizontalOverlap
    {
        get 
        { 
            return this.horizontalOverlap; 
        }

        set
        {
            if (!object.Equals(value, this.horizontalOverlap))
            {
                this.horizontalOverlap = value;
                this.RaisePropertyChangedEvent("HorizontalOverlap");
            }
        }
    }

    /// <summary>
    /// Gets or sets the vertical overlap
    /// </summary>
    public int VerticalOverlap
    {
        get 
        { 
            return this.verticalOverlap; 
        }

        set
        {
            if (!object.Equals(value, this.verticalOverlap))
            {
                this.verticalOverlap = value;
                this.RaisePropertyChangedEvent("VerticalOverlap");
            }
        }
    }

    /// <summary>
    /// Gets or sets the owner
    /// </summary>
    public IEntity Owner
    {
        get 
        { 
            return this.owner; 
        }

        set
        {
            if (!object.ReferenceEquals(value, this.owner))
            {
                this.owner = value;
                this.RaisePropertyChangedEvent("Owner");
            }
        }
    }

    /// <summary>
    /// Gets or sets the image
    /// </summary>
    public IImage Image
    {
        get 
        { 
            return this.image; 
        }

        set
        {
            if (!object.ReferenceEquals(value, this.image))
            {
                this.image = value;
                this.RaisePropertyChangedEvent("Image");
            }
        }
    }

    /// <summary>
    /// Gets or sets the tiles
    /// </summary>
    public List<IImage> Tiles
    {
        get 
        { 
            return this.tiles; 
        }

        set
        {
            if (!object.Equals(value, this.tiles))
            {
                this.tiles = value;
                this.RaisePropertyChangedEvent("Tiles");
            }
        }
    }

    /// <summary>
    /// Compares this viewmodel with another panorama.
    /// </summary>
    /// <param name="other">The other panorama.</param>
    /// <returns>
    /// true, if the panoramas are logically equal, false otherwise.
    /// </returns>
    public bool Equals(IPanorama other)
    {
        return PanoramaMetadata.AreEqual(this, other);
    }
}
