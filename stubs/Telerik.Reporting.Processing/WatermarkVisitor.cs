// Stand-in for the reporting engine's visitor of page watermarks (Telerik.Reporting.Processing.WatermarkVisitor); plain form, only the members the paging and
// rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public abstract class WatermarkVisitor<T>
    {
        public void VisitWatermark(Watermark watermark, T argument)
        {
            if (watermark is TextWatermark)
            {
                this.VisitTextWatermark((TextWatermark)watermark, argument);
            }
            else if (watermark is PictureWatermark)
            {
                this.VisitPictureWatermark((PictureWatermark)watermark, argument);
            }
        }

        public virtual void VisitTextWatermark(TextWatermark watermark, T argument)
        {
        }

        public virtual void VisitPictureWatermark(PictureWatermark watermark, T argument)
        {
        }
    }
}
