using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSChainMetadata))]
	public interface IGNSSChain : IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IGNSSChain>
	{

		/// <summary>
		/// Gets or sets the kind of the chain.
		/// </summary>
		/// <value>The kind of the chain.</value>
		GNSSChainKind ChainKind { get; set; }
		
		/// <summary>
		/// Gets or sets the track.
		/// </summary>
		/// <value>The track.</value>
		IGNSSTrack Track { get; set; }
		
		/// <summary>
		/// Gets or sets the reference.
		/// </summary>
		/// <value>The reference.</value>
		IGNSSInstrumentSetup Reference { get; set; }
		
		/// <summary>
		/// Gets or sets the positions.
		/// </summary>
		/// <value>The positions.</value>
		List<IGNSSMeasurement> Positions { get; }

	} // IGNSSChain
} // Alrinor.Sprout.Dom.Gnss
