// Stands in for Telerik's MultiScaleImage (the tile image a map shows) and EmptyTileMapSource (the source of a map without tiles).
using System;
using System.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace Telerik.Windows.Controls
{
    public class MultiScaleImage : Control
    {
        public object Source { get; set; }
    }
}

namespace Telerik.Windows.Controls.Map
{
    public class EmptyTileMapSource : TiledMapSource
    {
        public EmptyTileMapSource()
            : base(1, 20, 256, 256)
        {
        }

        public override void Initialize()
        {
            this.RaiseInitializeCompleted();
        }

        protected override Uri GetTile(int tileLevel, int tilePositionX, int tilePositionY)
        {
            return null;
        }
    }
}
