/*
 * Splits report elements across pages, one orientation at a time. PerformPage first checks whether
 * an element that starts on the current page but overflows it should move as a whole
 * (KeepTogether). It then calls Calculate, which lets CalculateContent report how far the children
 * extend and lets CalculateElement grow the element and mark a vertical split. NewPage and
 * ShouldKeepItemTogether must set the parent origin and reserved spaces first, because every page
 * test reads the CurrentPage* bounds that those calls refresh. Results are written back through
 * the Vertical/Horizontal state properties, Expand and Adjustment objects.
 */
using System.Linq;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Paging
{  
  abstract class PagingElement : PagingElementBase
  {
    #region C'tor
    public PagingElement( VisualElement source, PagingElementBase parent, IComposition composition )
      : base( source, parent, composition )
    {
    }
    #endregion

    /// <summary>
    /// Entry point for the tree's root: it uses a zero parent offset and no reserved space, so the
    /// page bounds come straight from the composition before the element is calculated.
    /// </summary>
    public void CalculateRootElement( Orientation orientation )
    {
      this.NewPage( orientation, 0, 0, 0 );
      this.Calculate( orientation );
    }

    /// <summary>
    /// Returns false only when the element is in Normal state, has no pending offset and ends above
    /// the current page top, meaning it lies wholly on earlier pages; any other case needs work.
    /// </summary>
    public bool ShouldCalculateVertical()
    {
      if ( this.VerticalState == VerticalState.Normal &&
          RoundedFloat.AreEqual( this.VerticalStateOffset, 0  ) &&
          RoundedFloat.LessThan( this.AbsoluteBottom, this.CurrentPageTop ) )
        return false;

      return true;
    }

    public bool ShouldCalculateHorizontal()
    {
      if ( this.HorizontalState == HorizontalState.Normal &&
          RoundedFloat.AreEqual( this.HorizontalStateOffset, 0 ) &&
          RoundedFloat.LessThan( this.AbsoluteRight, this.CurrentPageLeft ) )
        return false;

      return true;
    }

    /// <summary>
    /// Invisible elements are skipped entirely, so neither KeepTogether nor Calculate runs for
    /// them.
    /// </summary>
    public void PerformPage( Orientation orientation )
    {
      if ( !this.Visible )
        return;

      // Hook for subclasses; in this class it does nothing.
      this.BeginCalculate( orientation );

      // Check KeepTogether
      // if the element starts on current page
      if ( this.StartsFromCurrentPage( orientation ) )
      {
        // Rows of a Table are left to the Table, which checks KeepTogether for them itself.
        if ( ! ( this.Parent is Table ) ) // KeepTogether is checked from Table for its rows.
        {
          // A non-null result means the element crosses the page bottom but would fit on one page;
          // applying it moves the element before the hit test below.
          Adjustment keepTogetherAdjust = this.KeepTogether( orientation );

          if ( null != keepTogetherAdjust )
          {
            // Apply the offset and return.
            keepTogetherAdjust.ApplyTo( this );
          }
        }
      }

      // This runs after any keep-together adjustment, so an element that was just moved to the
      // next page can fail this test and skip calculation on the current page.
      if ( this.HitsCurrentPage( orientation ) )
      {
        // calculate and perform off page actions
        this.Calculate( orientation );
      }
    }

    protected virtual void BeginCalculate( Orientation orientation )
    {
    }

    /// <summary>
    /// If content calculation is skipped, maxDistance stays 0, which is never larger than a
    /// non-negative client size, so CalculateElement then only checks for a vertical split.
    /// </summary>
    public void Calculate( Orientation orientation )
    {
      double maxDistance = 0;

      if ( this.ShouldCalculateContent( orientation ) )
        maxDistance = this.CalculateContent( orientation );

      this.CalculateElement( orientation, maxDistance );
    }

    /// <summary>
    /// An element whose source reports an error is never laid out further.
    /// </summary>
    internal bool ShouldCalculateContent( Orientation orientation )
    {
      if ( this.HasError )
        return false;

      // The test is strict on both ends, so an element that only touches the page edge, such as
      // top equal to page bottom, does not count as overlapping.
      bool result = RoundedFloat.LessThan( this.AbsoluteTop, this.CurrentPageBottom ) && RoundedFloat.LessThan( this.CurrentPageTop, this.AbsoluteBottom );

      if ( orientation == Orientation.Vertical )
        return result;  
        
      // Horizontally, content is calculated only when the element overlaps the page and crosses
      // its left or right edge. Example with page 0–500: an element at 400–600 gives true, and one
      // at 100–300 gives false because it fits wholly.
      return
        result &&
//        Left < PageRight
        RoundedFloat.LessThan(this.AbsoluteLeft, this.CurrentPageRight) &&
//        PageLeft < Right
        RoundedFloat.LessThan(this.CurrentPageLeft, this.AbsoluteRight) &&
//        ( PageLeft > Left || Right > PageRight )
        (!RoundedFloat.LessOrEqual(this.CurrentPageLeft, this.AbsoluteLeft) || !RoundedFloat.LessOrEqual(this.AbsoluteRight, this.CurrentPageRight));
    }

    /// <summary>
    /// Compound elements (Band, Table, Crosstab) should implement this, calling 
    /// ClientSize.Width/ClientSize.Height, reporting the max bottom/left distance the content extends beyond (ClientBounds.Bottom/ClientBounds.Right);
    /// </summary>
    protected virtual double CalculateContent( Orientation orientation )
    {
      return 0;
    }

    /// <summary>
    /// Grows the element to fit the extent its content reported. In the vertical case it also marks
    /// an element that straddles the page bottom so it continues at the top of the next page.
    /// </summary>
    protected virtual void CalculateElement( Orientation orientation, double maxDistance )
    {
      if ( orientation == Orientation.Vertical )
      {
        // Example: content reaching 120 inside a client height of 100 gives extraHeight 20, so the
        // element grows by 20; if the content is shorter, nothing shrinks.
        double extraHeight = maxDistance - this.ClientSize.Height;
          
        if ( RoundedFloat.GreaterThan( extraHeight, 0 ) )
        {
          this.Expand( 0, extraHeight );
        }

        double currentPageBottom = this.CurrentPageBottom;

        // The split applies when the page bottom falls inside the element (top ≤ page bottom <
        // bottom). Table rows are excluded here.
        if ( RoundedFloat.LessOrEqual( this.AbsoluteTop, currentPageBottom ) && RoundedFloat.LessThan( currentPageBottom, this.AbsoluteBottom )
             && !( this.Parent is Table ) ) // Verticaly split non-fitting rows.
        {
          this.VerticalState = VerticalState.MoveToTopOfNextPage;
          // The offset is negative, and its size is the part already placed on this page. Example:
          // top 900, page bottom 1000, bottom 1050 gives −100.
          this.VerticalStateOffset = -( currentPageBottom - this.AbsoluteTop );
        }
      }
      else
      {
        double extraWidth = maxDistance - this.ClientSize.Width;
        
        if ( RoundedFloat.GreaterThan( extraWidth, 0 ) )
        {
          this.Expand( extraWidth, 0 );
        }
      }
    }

    /// <summary>
    /// Prepares the element for a new page along one axis: it sets the parent origin and then the
    /// reserved spaces, which recompute the cached page bounds this element tests against.
    /// </summary>
    public virtual void NewPage( Orientation orientation, double parentOffset, double parentReservedBefore, double parentReservedAfter )
    {
      if ( orientation == Orientation.Vertical )
      {
          SetParentTopCore( parentOffset );
        this.InitVerticalSpaces( parentReservedBefore, parentReservedAfter );
      }
      else
      {
        SetParentLeftCore( parentOffset );
        this.InitHorizontalSpaces( parentReservedBefore, parentReservedAfter );
      }
    }

    /// <summary>
    /// True only for an element in Normal state whose leading edge lies strictly inside the page
    /// and whose trailing edge runs past the page end. Vertically, a PageBreak counts even when it
    /// does not overflow.
    /// </summary>
    private bool StartsFromCurrentPage( Orientation orientation )
    {
      if ( Orientation.Vertical == orientation )
      {
        return
          ( this.VerticalState == VerticalState.Normal ) && //Should not have Adjustment
          //PageTop < Top < PageBottom
          RoundedFloat.LessThan( this.CurrentPageTop, this.AbsoluteTop ) && RoundedFloat.LessThan( this.AbsoluteTop, this.CurrentPageBottom ) &&
          //PageBottom < Bottom
          ( RoundedFloat.GreaterThan( this.AbsoluteBottom, this.CurrentPageBottom ) || ( this is PageBreak ) );
      }

      return ( this.HorizontalState == HorizontalState.Normal ) && //Should not have Adjustment

//        PageLeft < Left < PageRight
             RoundedFloat.LessThan( this.CurrentPageLeft, this.AbsoluteLeft ) && RoundedFloat.LessThan( this.AbsoluteLeft, this.CurrentPageRight ) &&
             //Should not fit width in PageRight
//        Right > PageRight
             RoundedFloat.GreaterThan( this.AbsoluteRight, this.CurrentPageRight );
    }

    /// <summary>
    /// Checks only the leading edge against the page end (plus Normal state), so an element that
    /// began on an earlier page still counts as hitting this one.
    /// </summary>
    private bool HitsCurrentPage( Orientation orientation )
    { 
      if ( orientation == Orientation.Vertical )
      { 
//        Top < PageBottom
        return 
          ( this.VerticalState == VerticalState.Normal ) && //Should not have Adjustment
          RoundedFloat.LessThan( this.AbsoluteTop, this.CurrentPageBottom );
      } 

//    Left < PageRight
      return 
        ( this.HorizontalState == HorizontalState.Normal ) && //Should not have Adjustment
        RoundedFloat.LessThan( this.AbsoluteLeft, this.CurrentPageRight );
    }
    
    /// <summary>
    /// Does the same setup as NewPage, then reports whether KeepTogether would move the element;
    /// the adjustment itself is discarded, not applied.
    /// </summary>
    internal bool ShouldKeepItemTogether( Orientation orientation, double parentOffset, double parentReservedBefore, double parentReservedAfter )
    {
      if ( orientation == Orientation.Vertical )
      {
          SetParentTopCore(parentOffset);
        this.InitVerticalSpaces( parentReservedBefore, parentReservedAfter );
      }
      else
      {
        SetParentLeftCore( parentOffset );
        this.InitHorizontalSpaces( parentReservedBefore, parentReservedAfter );
      }
      // Check KeepTogether
      // if the element starts on current page
      if ( this.StartsFromCurrentPage( orientation ) )
      {
        Adjustment adjustment = this.KeepTogether( orientation );

        // Only whether an adjustment exists matters to the caller, KeepTogetherWithFirstChild.
        return null != adjustment;
      }

      return false;
    }

    /// <summary>
    /// Keep the element together with its first child,
    /// on the fist conflict. Then return.
    /// </summary>
    protected Adjustment KeepTogetherWithFirstChild( Orientation orientation )
    {
      // With no children, nothing is checked and null is returned.
      PagingElementBase childElement = null;

      if ( this.Items != null && this.Items.Count > 0 )
        childElement = this.Items[ 0 ];

      if ( null != childElement )
      {
        double parentOffset;
        double parentReservedBefore;
        double parentReservedAfter;
        if ( orientation == Orientation.Vertical )
        {
          // The child's origin is this element's client origin (absolute position plus padding),
          // and it inherits this element's reserved spaces.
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
        // The first child must be a PagingElement for this cast. If that child would be pushed to
        // the next page, the whole parent is moved with it instead.
        if ( ( (PagingElement) childElement ).ShouldKeepItemTogether( orientation, parentOffset, parentReservedBefore, parentReservedAfter ) )
        {
          return this.GetAdjustmentToNextPage( orientation );
        }
      }
      
      return null;
    }
    /// <summary>
    /// Only the vertical axis produces an adjustment; for horizontal the result is null.
    /// </summary>
    protected Adjustment GetAdjustmentToNextPage( Orientation orientation )
    {
      if ( orientation == Orientation.Vertical )
      {
        return this.MoveToTopOfNextPage();
      }

      return null;
    }

    /// <summary>
    /// Vertical keep-together moves the element to the page bottom when it overflows the page but
    /// its height fits within one page. Horizontal returns null.
    /// </summary>
    protected virtual Adjustment KeepTogether( Orientation orientation )
    {
      if ( Orientation.Vertical == orientation )
      {
        double pageTop = this.CurrentPageTop;
        double pageBottom = this.CurrentPageBottom;
        double pageHeight = pageBottom - pageTop;

        //PageBottom < Bottom && ElementHeight <= PageHeight
        if ( RoundedFloat.GreaterThan( this.AbsoluteBottom, pageBottom ) && RoundedFloat.LessOrEqual( this.Height, pageHeight ) )
        {
          Adjustment adjust = new Adjustment();
          // Example: page 0–1000 and an element at top 900 with height 200 give OffsetY 100. A
          // height of 1200 fails the fit test above, so null is returned.
          adjust.OffsetY = pageBottom - this.AbsoluteTop;

          return adjust;
        }
      }

      return null;
    }
  }
}
