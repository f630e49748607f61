namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// A rectangle of surface parameters: an interval in U and one in V.
    /// </summary>
    public class CmParamRectangle
    {
        public CmParamRectangle(CmParamInterval uInterval, CmParamInterval vInterval)
        {
            UInterval = uInterval;
            VInterval = vInterval;
        }

        public CmParamInterval UInterval { get; private set; }

        public CmParamInterval VInterval { get; private set; }

        public void Scale(double scale)
        {
            UInterval.Scale(scale);
            VInterval.Scale(scale);
        }
    }
}
