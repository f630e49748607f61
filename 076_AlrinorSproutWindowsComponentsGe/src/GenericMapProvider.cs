namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Geomatics.Geospatial;
    using Telerik.Windows.Controls.Map;

    /// <summary>
    /// Provides a class for providing a generic map source capable of rendering map tiles.
    /// </summary>
    public sealed class GenericMapProvider : BaseMapProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericMapProvider"/> class.
        /// </summary>
        /// <param name="genericMapServer">An <see cref="GenericMapServer"/> implementation.</param>
        public GenericMapProvider(GenericMapServer genericMapServer)
        {
            if (genericMapServer == null)
            {
                throw new ArgumentNullException("genericMapServer");
            }

            // The server name is used as both the key and the display name of the single source.
            base.MapSources.Add(genericMapServer.Name, new GenericMapSource(genericMapServer.Name, genericMapServer.Address, genericMapServer.UserName, genericMapServer.Password));

            if (base.MapSources.Keys.Count > 0)
            {
                // Selects the only source just added.
                this.CurrentMapSourceId = base.MapSources.Keys.First();
            }
        }

        /// <summary>
        /// Gets the spatial reference based off of this map source.
        /// </summary>
        public override Telerik.Windows.Controls.Map.ISpatialReference SpatialReference 
        {
            // A new projection instance is returned on every read.
            get { return new MercatorProjection(); }
        }
    }
}
