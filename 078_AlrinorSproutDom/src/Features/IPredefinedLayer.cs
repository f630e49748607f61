using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using System;

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	/// Defines a layer defined and provided by the system.
	/// </summary>
	[MetadataType(typeof(PredefinedLayerMetadata))]
	public interface IPredefinedLayer : ILayer, IMetadataProvider, System.IEquatable<ILayer>, IGroupable, System.IEquatable<IGroupable>, IEntity, Identifyable
    {
        /// <summary>
        /// Gets the applicable attributes for features in this layer.
        /// </summary>
        /// <value>The attributes.</value>
        ApplicableLayerAttributes ApplicableAttributes { get; }

        /// <summary>
        /// Gets or sets the overlay style.
        /// </summary>
        /// <value>The overlay style.</value>
        IOverlayStyle OverlayStyle { get; set; }

    } // IPredefinedLayer
} // Alrinor.Sprout.Dom.Features
