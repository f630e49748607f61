/*
 * Paging node for a report or a nested subreport. At initialization it stacks its non-page-section
 * children vertically, turning Before and After page breaks into PageBreak elements between them.
 * During calculation it hands its children to a StackPager and sets Done once the whole content
 * fits above the composition's current bottom. Its width goes through the composition's width
 * behavior; ReportBehavior, nested here, is one such behavior and rounds top-level widths up to
 * whole columns.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Paging
{
  class Report: PagingItem, IContainer
  {
    #region Private members

    private WatermarkCollection watermarks;
    private bool isNestedReport;

    #endregion

    #region Public properties

    /// <summary>
    /// Set by vertical CalculateElement: true when the report's full height fits above the
    /// composition's current bottom.
    /// </summary>
    public bool Done
    { 
      get; set; 
    }

    /// <summary>
    /// Delegates to the composition's ReportWidthBehavior, so the base width is reached only
    /// through that behavior.
    /// </summary>
    public override double Width
    {
      get { return this.Composition.PagingBehaviors.ReportWidthBehavior.GetWidth( this ); }
      set { this.Composition.PagingBehaviors.ReportWidthBehavior.SetWidth( this, value ); }
    }

    /// <summary>
    /// Built lazily once from the processing report's watermarks; a null source list yields an
    /// empty collection.
    /// </summary>
    public WatermarkCollection Watermarks
    {
      get
      {
        if ( null == this.watermarks )
        {
          this.watermarks = new WatermarkCollection();

          Processing.Report processingReport = (Processing.Report)this.Source;

          if ( null != processingReport.Watermarks )
          {
            foreach ( Processing.Watermark processingWatermark in processingReport.Watermarks )
            {
              Watermark watermark = WatermarkFactory.CreateWatermark( this.Composition, processingWatermark );

              this.watermarks.Add( watermark );
            }
          }
        }

        return this.watermarks;
      }
    }
    #endregion
    #region C'tor

    public Report( Processing.Report source, PagingElementBase parent , IComposition composition )
      : base( source, parent, composition )
    {
      this.isNestedReport = source.IsNestedReport;
      this.Done = false;
    }
    #endregion

    #region Public methods

    /// <summary>
    /// The root report, which has no parent, is never moved.
    /// </summary>
    protected override Adjustment KeepTogether( Orientation orientation )
    {
      if ( this.Parent == null )
        return null;

      if ( Orientation.Vertical == orientation )
      {
        return base.KeepTogether( orientation );
      }

      // Horizontally the first child's origin and reserved spaces are refreshed, but the result is
      // null, because GetAdjustmentToNextPage returns an adjustment only vertically.
      return this.KeepTogetherWithFirstChild( orientation );      
    }

    /// <summary>
    /// Passes the client origin and reserved spaces for the axis to a StackPager built over this
    /// report, and returns the extent it reports.
    /// </summary>
    protected override double CalculateContent( Orientation orientation )
    {
      double parentOffset;
      double parentReservedBefore;
      double parentReservedAfter;

      if ( orientation == Orientation.Vertical )
      {
        parentOffset = this.AbsoluteTop + this.PadTop;
        parentReservedBefore = this.ReservedTopSpace;
        parentReservedAfter = this.ReservedBottomSpace;
      }
      else
      {
        parentOffset = this.AbsoluteLeft + this.PadLeft;
        parentReservedBefore = this.ReservedLeftSpace;
        parentReservedAfter = this.ReservedRightSpace;
      }

      StackPager stackPager = new StackPager( this );

      double maxDistance = stackPager.CalculateContent( orientation, parentOffset, parentReservedBefore, parentReservedAfter );

      return maxDistance;
    }

    protected override void CalculateElement( Orientation orientation, double maxDistance )
    {
      base.CalculateElement( orientation, maxDistance );

      if ( Orientation.Vertical == orientation )
      {
        // Uses the larger of the content extent and the current client height. Example: top 0, no
        // padding, content 1500 and CurrentBottom 1000 leave Done false.
        double height = this.AbsoluteTop + this.PadTop + this.PadBottom + RoundedFloat.Max( maxDistance, this.ClientSize.Height );
        this.Done = RoundedFloat.LessOrEqual( height, this.Composition.CurrentBottom );
      }
    }
    #endregion

    /// <summary>
    /// Page sections are skipped. Every other child is created and stacked in order, with its page
    /// breaks queued in pageBreaksToAdd and flushed by AddNext.
    /// </summary>
    protected override void CreateContent( InitializationContext initContext )
    {
      Processing.Report processingReport = (Processing.Report)this.Source;
      double top = 0;
      var pageBreaksToAdd = new List<PageBreak>();

      foreach ( Processing.LayoutElement processingChild in ( (Processing.ILayoutElementContainer)processingReport ).Children )
      {
        if ( processingChild is Processing.PageSection )
          continue;

        PagingElementBase pagingChild = this.Composition.CreateElement( processingChild, this, initContext );

        this.AddNext( pagingChild, pageBreaksToAdd, initContext, ref top );
      }

      // Breaks still pending after the last child are kept only for a nested report; a top-level
      // report drops them.
      if ( this.isNestedReport )
      {
        foreach ( PageBreak pageBreak in pageBreaksToAdd )
        {
          this.AddNext( pageBreak, ref top );
        }
      }
    }
    
    /// <summary>
    /// Queues a Before break, flushes the pending breaks, adds the element, then queues its After
    /// break for the next call. The pending list can therefore hold the previous element's After
    /// break together with this element's Before break.
    /// </summary>
    private void AddNext( PagingElementBase element, IList<PageBreak> pageBreaksToAdd, InitializationContext initContext, ref double top )
    {
      if( ( element.PageBreak & Telerik.Reporting.PageBreak.Before ) != 0 )
      {
        pageBreaksToAdd.Add( new PageBreak( this, this.Composition, initContext ) );
      }

      // If this is nested report (subreport), add all EndPage-PageBreaks.
      if ( this.isNestedReport || ( this.Items.Count > 0 && ! ( this.Items[ this.Items.Count - 1 ] is PageBreak ) ) )
      {
        // Flushes when the report is nested, or when something is already added and the last item
        // is not a PageBreak. A top-level report thus gets no leading break and no break directly
        // after another break.
        foreach ( PageBreak pageBreak in pageBreaksToAdd )
        {
          this.AddNext( pageBreak, ref top );
        }
      }

      // Breaks not flushed above are discarded here.
      pageBreaksToAdd.Clear();

      this.AddNext( element, ref top );

      if ( ( element.PageBreak & Telerik.Reporting.PageBreak.After ) != 0 )
      {
        pageBreaksToAdd.Add( new PageBreak( this, this.Composition, initContext ) );
      }
    }

    /// <summary>
    /// Stacks elements top to bottom. Example: heights 100 and 50 give tops 0 and 100, leaving top
    /// at 150.
    /// </summary>
    private void AddNext( PagingElementBase element, ref double top )
    {
      element.Top = top;
      top += element.Height;
      this.Items.Add( element );
    }
    #region Private members

    /// <summary>
    /// Reaches the inherited Width storage directly, bypassing the override, so ReportBehavior can
    /// read and write it without calling back into itself.
    /// </summary>
    private double GetBaseWidth()
    {
      return base.Width;
    }

    private void SetBaseWidth( double value )
    {
      base.Width = value;
    }
    #endregion

    #region Nested types

    public class ReportBehavior : IWidthBehavior
    {
      #region IWidthBehavior Members

      public double GetWidth( PagingElementBase element )
      {
        return ((Report)element).GetBaseWidth();
      }

      /// <summary>
      /// The width only ever grows: a value not greater than the current base width is ignored.
      /// Only top-level reports are rounded to columns first.
      /// </summary>
      public void SetWidth( PagingElementBase element, double value )
      {
        Report report = (Report)element;

        if ( !report.isNestedReport )
        {
          value = MakePageWidth( element.Composition, value );
        }

        if ( RoundedFloat.GreaterThan( value, report.GetBaseWidth() ) )
        {
          report.SetBaseWidth( value );
        }
      }

      /// <summary>
      /// Sets width for a report. If the report has width larger than the documents column width,
      /// it is adjusted to print on as many pages  as its width demands.
      /// </summary>
      /// <param name="width">The reports (or nested reports) width.</param>
      /// <remarks>
      /// A Subreport can ignore its width and take load in full based on the MaxPrintingWidth.
      /// Similarly, a nested report can have width larger than the document (column) width.
      /// In such a case it will be cut on the right edge onto as many pages as its width demands.
      /// </remarks>
      private static double MakePageWidth( IComposition composition, double width )
      {
        double columnWidth = composition.Context.ColumnWidth;

        // Example with column width 10: 25 gives 2 full columns and a remainder of 0.5 column, and
        // 0.5 + 0.99 truncates to 1, so the width is 30. 20.05 leaves 0.005 + 0.99, which
        // truncates to 0, so the width is 20.
        if ( RoundedFloat.GreaterThan( width, columnWidth ) )
        {
          // how many full columns
          int fullColumns = ( int )( width / columnWidth );

          // if the width is larger than ( n * columnWidth + 1% ) we should add a column.
          int extraColumn = ( int )( width % columnWidth / columnWidth + 0.99 );

          width = ( fullColumns + extraColumn ) * columnWidth;
        }
        else
        {
          // Any width up to one column becomes exactly one column, so a narrower top-level report
          // is widened.
          width = columnWidth; //default width
        }

        return width;
      }
      #endregion
    }
    #endregion
  }
}
