// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;
using System.Drawing;

namespace Esri.ArcGISRuntime.Symbology
{
    public abstract class Renderer
    {
    }

    public class SimpleRenderer : Renderer
    {
        public SimpleRenderer(Symbol symbol)
        {
            this.Symbol = symbol;
        }

        public Symbol Symbol { get; set; }
    }

    public abstract class Symbol
    {
    }

    public enum SimpleMarkerSymbolStyle
    {
        Circle,
        Cross,
        Diamond,
        Square,
        Triangle,
        X
    }

    public enum SimpleLineSymbolStyle
    {
        Dash,
        DashDot,
        DashDotDot,
        Dot,
        Null,
        Solid
    }

    public enum SimpleFillSymbolStyle
    {
        BackwardDiagonal,
        Cross,
        DiagonalCross,
        ForwardDiagonal,
        Horizontal,
        Null,
        Solid,
        Vertical
    }

    public class SimpleMarkerSymbol : Symbol
    {
        public SimpleMarkerSymbol(SimpleMarkerSymbolStyle style, Color color, double size)
        {
            this.Style = style;
            this.Color = color;
            this.Size = size;
        }

        public SimpleMarkerSymbolStyle Style { get; set; }

        public Color Color { get; set; }

        public double Size { get; set; }
    }

    public class SimpleLineSymbol : Symbol
    {
        public SimpleLineSymbol(SimpleLineSymbolStyle style, Color color, double width)
        {
            this.Style = style;
            this.Color = color;
            this.Width = width;
        }

        public SimpleLineSymbolStyle Style { get; set; }

        public Color Color { get; set; }

        public double Width { get; set; }
    }

    public class SimpleFillSymbol : Symbol
    {
        public SimpleFillSymbol(SimpleFillSymbolStyle style, Color color, Symbol outline)
        {
            this.Style = style;
            this.Color = color;
            this.Outline = outline;
        }

        public SimpleFillSymbolStyle Style { get; set; }

        public Color Color { get; set; }

        public Symbol Outline { get; set; }
    }

    public abstract class MultilayerSymbol : Symbol
    {
        public Color Color { get; set; }

        public IList<SymbolLayer> SymbolLayers { get; } = new List<SymbolLayer>();
    }

    public class MultilayerPointSymbol : MultilayerSymbol
    {
    }

    public class MultilayerPolylineSymbol : MultilayerSymbol
    {
        public double Width { get; set; }
    }

    public class MultilayerPolygonSymbol : MultilayerSymbol
    {
    }

    public abstract class SymbolLayer
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class StrokeSymbolLayer : SymbolLayer
    {
        public double Width { get; set; }
    }

    public class SolidStrokeSymbolLayer : StrokeSymbolLayer
    {
        public Color Color { get; set; }
    }

    public class FillSymbolLayer : SymbolLayer
    {
    }

    public class SolidFillSymbolLayer : FillSymbolLayer
    {
        public Color Color { get; set; }
    }
}
