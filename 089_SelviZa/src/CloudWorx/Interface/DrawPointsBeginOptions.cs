namespace SelviZa.CloudWorx.Interface
{
    /// <summary>
    /// Options of the parameter of ICwRenderPoints.BeginDraw: deliver the points coarse levels of
    /// detail first.
    /// </summary>
    [System.Flags]
    public enum DrawPointsBeginOptions
    {
        LOW_FIRST = 0x1
    }
}
