/*
 * Bundles sample tile bytes with a tile count and a target image width and height. Nothing ties
 * NumTiles to the array length. The array is null until set, and the three numbers start at zero.
 */
namespace Alrinor.Sprout.Geomatics.Contracts.Geospatial;


public sealed class PreviewData
{
    private byte[] _sampleTileData;

    public byte[] SampleTileData
    {
        get => this._sampleTileData;
        set => this._sampleTileData = value;
    }

    private int _numTiles;

    public int NumTiles
    {
        get => this._numTiles;
        set => this._numTiles = value;
    }

    private int _targetImageHeight;

    public int TargetImageHeight
    {
        get => this._targetImageHeight;
        set => this._targetImageHeight = value;
    }

    private int _targetImageWidth;

    public int TargetImageWidth
    {
        get => this._targetImageWidth;
        set => this._targetImageWidth = value;
    }
}
