// Stands in for Telerik's map TiledProvider: a provider holding tiled sources by id, one of them current.
using System;
using System.Collections.Generic;

namespace Telerik.Windows.Controls.Map
{
    public abstract class TiledProvider : MapProviderBase
    {
        private string currentSourceId;

        protected TiledProvider()
        {
            this.MapSources = new Dictionary<string, IMapSource>();
        }

        public event EventHandler<MapSourceChangedEventArgs> MapSourceChanged;

        public IDictionary<string, IMapSource> MapSources { get; }

        /// <summary>Makes the source of the id current (initializing it) and raises MapSourceChanged; an unknown id does nothing.</summary>
        public void SetMapSource(string uniqueId)
        {
            IMapSource source;
            if (uniqueId == null || !this.MapSources.TryGetValue(uniqueId, out source) || uniqueId == this.currentSourceId)
            {
                return;
            }

            var old = this.currentSourceId;
            this.currentSourceId = uniqueId;
            source.Initialize();
            this.MapSourceChanged?.Invoke(this, new MapSourceChangedEventArgs(old, uniqueId));
        }
    }
}
