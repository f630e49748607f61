using Alrinor.Sprout.Dom.Gnss;

using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
namespace Alrinor.Sprout.Dom.Features
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(SiteMetadata))]
	public interface ISite : IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IEquatable<ISite>
	{

		/// <summary>
		/// Gets or sets the purpose of the site.
		/// </summary>
		/// <value>The purpose of the site.</value>
		string Purpose { get; set; }
		
		/// <summary>
		/// Gets or sets a list containing GNSS obstructions (site specific).
		/// </summary>
		/// <value>The GNSS obstructions (site specific).</value>
		List<Gnss.IGNSSObstruction> Obstructions { get; set; }

	} // ISite
} // Alrinor.Sprout.Dom.Features
