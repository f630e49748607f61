using Alrinor.Sprout.Model;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	/// Represents a layer group.
	/// </summary>
	public interface ILayerGroup : ILayer, IMetadataProvider, System.IEquatable<ILayer>, IGroupable, System.IEquatable<IGroupable>, IEntity, Identifyable
    {
        /// <summary>
        /// Gets a <see cref="System.Collections.Generic.ISet{T}"/> containing <see cref="ILayer"/> objects which define the layer group.
        /// </summary>
        /// <value>The set of layers belonging to this layer group.</value>
        ISet<ILayer> Layers { get; }
	} // ILayerGroup
} // Alrinor.Sprout.Dom.Features
