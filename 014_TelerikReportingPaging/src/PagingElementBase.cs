/*
 * Base node of the paging tree. Each node keeps local geometry relative to its parent, absolute
 * geometry derived from the parent's client origin, and the bounds of the current page taken from
 * the shared composition minus reserved space. Setters for Left, Top and Height and the
 * SetParent*Core methods keep the absolute values in step. The Init*Spaces methods must run after
 * the origin is set so the page bounds are current. Init copies measurements and builds children
 * through the composition. AddToPageRecursive then walks the tree, clips each visible node to the
 * page and emits paired start and end entries to the composition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Drawing;
using System.Collections.ObjectModel;

namespace Telerik.Reporting.Paging
{
  abstract class PagingElementBase : IDisposable
  {
    #region Protected members

    /// <summary>
    /// May be null. Visible then returns true and Init leaves the element at its constructor
    /// defaults.
    /// </summary>
    protected VisualElement source;

    protected PagingElementBase parent;

    protected IList<PagingElementBase> items;

    protected IComposition composition;

    protected double top;

    protected double height;

    protected double bottom;

    protected double left;

    protected double absoluteTop;

    protected double absoluteBottom;

    protected double absoluteLeft;


    /// <summary>
    /// Absolute top of the parent's client area; absoluteTop is top plus this.
    /// </summary>
    protected double parentTop;

    /// <summary>
    /// Absolute left of the parent's client area; absoluteLeft is left plus this.
    /// </summary>
    protected double parentLeft;

    #endregion

    #region Private members

    /// <summary>
    /// Reserved spaces are inherited from the parent and shrink the usable page area on each side.
    /// </summary>
    private double reservedTopSpace;

    private double reservedBottomSpace;

    private double reservedLeftSpace;

    private double reservedRightSpace;

    /// <summary>
    /// Cached page bounds, refreshed by SetPageCoordinates and the Init*Spaces methods.
    /// CurrentPageBottom is read live from the composition instead.
    /// </summary>
    private double currentPageTop;

    private double currentPageBottom;

    private double currentPageLeft;

    private double currentPageRight;
    #endregion

    #region Public properties

    internal HorizontalState HorizontalState { get; set; }

    internal double HorizontalStateOffset { get; set; }

    internal VerticalState VerticalState { get; set; }

    internal double VerticalStateOffset { get; set; }

    protected double ReservedTopSpace { get { return this.reservedTopSpace; } }

    protected double ReservedBottomSpace { get { return this.reservedBottomSpace; } }

    protected double ReservedLeftSpace { get { return this.reservedLeftSpace; } }

    protected double ReservedRightSpace { get { return this.reservedRightSpace; } }

    #region Local Coordinates

    /// <summary>
    /// Relative to the parent element
    /// </summary>
    public double Left
    {
      get { return this.left; }
      // Changing Left refreshes the absolute left; AbsoluteRight is always computed from it on
      // read.
      set
      {
        this.left = value;
        this.SetAbsoluteLeftCore();
      }
    }

    protected void SetParentLeftCore( double parentLeft )
    {
      this.parentLeft = parentLeft;
      this.SetAbsoluteLeftCore();
    }

    /// <summary>
    /// Relative to the parent element
    /// </summary>
    public double Top
    {
      get { return this.top; }
      // Changing Top refreshes the local bottom and the absolute top, which in turn refreshes the
      // absolute bottom.
      set
      {
        top = value;
        this.SetBottomCore();
        this.SetAbsoluteTopCore();
      }
    }

    protected void SetParentTopCore( double parentTop )
    {
      this.parentTop = parentTop;
      this.SetAbsoluteTopCore();
    }

    protected double width;
    /// <summary>
    /// Element width
    /// </summary>
    public virtual double Width
    {
      get { return width; }
      set { width = value; }
    }

    /// <summary>
    /// Element height
    /// </summary>
    public double Height
    {
      get { return height; }
      // Changing Height refreshes both bottoms; the absolute top does not depend on it.
      set
      {
        height = value;
        this.SetBottomCore();
        this.SetAbsoluteBottomCore();
      }
    }

    public double Bottom
    {
      get { return bottom; }
    }

    private void SetBottomCore()
    {
      bottom = top + height;
    }

    public double Right
    {
      // Computed through Width, so a subclass that overrides Width (as Report does) also changes
      // Right.
      get { return Left + Width; }
    }

    /// <summary>
    /// Relative to the Page.
    /// Physical coordinates.
    /// </summary>
    public PointRF AbsolutePosition
    {
      get { return new PointRF( this.AbsoluteLeft, this.AbsoluteTop ); }
    }

    /// <summary>
    /// Relative to the Page.
    /// Physical coordinates.
    /// </summary>
    public RectangleRF AbsoluteBounds
    {
      get { return new RectangleRF( this.AbsoluteLeft, this.AbsoluteTop, this.Width, this.Height ); }
    }

    /// <summary>
    /// Relative to the Page.
    /// Physical coordinates.
    /// </summary>
    public double AbsoluteTop
    {
      get { return this.absoluteTop; }
    }

    private void SetAbsoluteTopCore()
    {
      this.absoluteTop = this.top + this.parentTop;

      this.SetAbsoluteBottomCore();
    }

    public double AbsoluteBottom
    {
      get { return this.absoluteBottom; }
    }

    private void SetAbsoluteBottomCore()
    {
      this.absoluteBottom = this.absoluteTop + this.height;
    }

    public double AbsoluteLeft
    {
      get { return this.absoluteLeft; }
    }

    private void SetAbsoluteLeftCore()
    {
      this.absoluteLeft = this.left + this.parentLeft;
    }

    public double AbsoluteRight
    {
      get { return this.AbsoluteLeft + this.Width; }
    }

    public double PadLeft { get; set; }
    public double PadRight { get; set; }
    public double PadTop { get; set; }
    public double PadBottom { get; set; }

    public RectangleRF ClientRectangle
    {
      get { return new RectangleRF( 0, 0, this.ClientSize.Width, this.ClientSize.Height ); }
    }

    /// <summary>
    /// Size inside the padding. Example: width 100 with PadLeft 5 and PadRight 10 gives a client
    /// width of 85; the result can be negative if the padding exceeds the size.
    /// </summary>
    public SizeRF ClientSize
    {
      get
      {
        double clientWidth = this.Width - this.PadLeft - this.PadRight;
        double clientHeight = this.Height - this.PadTop - this.PadBottom;
        return new SizeRF( clientWidth, clientHeight );
      }
    }
    #endregion

    public IComposition Composition
    {
      get { return this.composition; }
    }

    public IList<PagingElementBase> Items
    {
      get { return this.items; }
    }

    public PagingElementBase Parent
    {
      get { return this.parent; }
    }

    protected PagingElementBase report;
    /// <summary>
    /// Walks up the parent chain once and caches the nearest Report; a Report returns itself.
    /// </summary>
    protected PagingElementBase Report
    {
      get
      {
        if ( this is Report )
          return this;

        if ( null == this.report )
        {
          //Intern parent for faster access
          this.report = this.Parent.Report;
        }

        return this.report;
      }
    }

    public virtual Telerik.Reporting.PageBreak PageBreak
    {
      get { return Reporting.PageBreak.None; }
    }

    public bool HasError
    {
      get
      {
        ProcessingElement processingSource = this.ProcessingSource;            
        return null != processingSource && processingSource.HasError;
      }
    }

    public string Error
    {
      get
      {
        ProcessingElement processingSource = this.ProcessingSource;
        
        if ( null != processingSource )
          return processingSource.Error;
        
        return string.Empty;
      }
    }

    public bool Visible
    {
      // A null source counts as visible; otherwise the layout measurements decide.
      get { return null == this.source || ((LayoutElement)this.source).Measurements.Visible; }
    }

    /// <summary>
    /// Absolute top coordinate relative to the current page
    /// considering reserved space
    /// </summary>
    public double CurrentPageTop
    {
      get { return this.currentPageTop; }
    }

    private void SetCurrentPageTopCore()
    {
      // Reads ReservedTopSpace, so the reserved space must be assigned before this runs.
      this.currentPageTop = this.composition.CurrentTop + this.ReservedTopSpace;
    }

    /// <summary>
    /// Absolute bottom coordinate relative to the current page
    /// considering reserved space
    /// </summary>
    public double CurrentPageBottom
    {
      // The getter reads the composition on every call, so it follows later changes to
      // CurrentBottom. The setter writes through, adding the reserved space back: with reserved
      // 20, setting 980 stores 1000 in the composition.
      get { return this.composition.CurrentBottom - this.ReservedBottomSpace; }
      set
      {
        this.currentPageBottom = value;
        this.composition.CurrentBottom = value + this.ReservedBottomSpace;
      }
    }

    private void SetCurrentPageBottomCore()
    {
      this.currentPageBottom = this.composition.CurrentBottom - this.ReservedBottomSpace;
    }

    /// <summary>
    /// Absolute left coordinate relative to the current page
    /// considering reserved space
    /// </summary>
    public double CurrentPageLeft
    {
      get { return this.currentPageLeft; }
    }

    private void SetCurrentPageLeftCore()
    {
      this.currentPageLeft = this.composition.CurrentLeft + this.ReservedLeftSpace;
    }

    /// <summary>
    /// Absolute right coordinate relative to the current page
    /// considering reserved space
    /// </summary>
    public double CurrentPageRight
    {
      get { return this.currentPageRight; }
    }

    private void SetCurrentPageRightCore()
    {
      this.currentPageRight = this.composition.CurrentRight - this.ReservedRightSpace;
    }

    public VisualElement Source
    {
      get { return this.source; }
    }

    private ProcessingElement ProcessingSource
    {
      get { return this.source as ProcessingElement; }
    }

    public IStyle Style
    {
      get
      {
        if ( null != this.source )
        {
          return this.source.StyleRaw;
        }

        return null;
      }
    }

    public virtual string Name
    {
      get
      {
        ProcessingElement processingSource = this.ProcessingSource;

        if ( null != processingSource && !string.IsNullOrEmpty( processingSource.Name ) )
        {
          return processingSource.Name;
        } 

        return string.Empty;
      }
    }
    #endregion

    #region C'tor
    /// <summary>
    /// Assigning Left, Top and Height through their setters fills the cached absolute values, with
    /// a parent origin of 0 until one is set.
    /// </summary>
    public PagingElementBase( VisualElement source, PagingElementBase parent, IComposition composition )
    {
      this.VerticalStateOffset = 0;
      this.VerticalState = VerticalState.Normal;

      this.HorizontalStateOffset = 0;
      this.HorizontalState = HorizontalState.Normal;

      this.items = new Collection<PagingElementBase>();

      this.source = source;
      this.parent = parent;
      this.composition = composition;

      this.Left = 0;
      this.Top = 0;
      this.Height = 0;
      this.PadLeft = 0;
      this.PadRight = 0;
      this.PadTop = 0;
      this.PadBottom = 0;
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Geometry comes only from the source's measurements. Children are created only when the
    /// element has no error and is visible, and this happens after InitOverride has run.
    /// </summary>
    public void Init( InitializationContext initContext )
    {
      if ( null != this.source )
      {
        Measurements measurements = ((LayoutElement)this.source).Measurements;

        this.Left = measurements.Left;
        this.Top = measurements.Top;
        this.Width = measurements.Width;
        this.Height = measurements.Height;
        this.PadLeft = measurements.PadLeft;
        this.PadRight = measurements.PadRight;
        this.PadTop = measurements.PadTop;
        this.PadBottom = measurements.PadBottom;

        this.InitOverride( initContext );

        if ( ! this.HasError && this.Visible )
        {
          this.CreateContent( initContext );
        }
      }
    }

    protected virtual void InitOverride( InitializationContext initContext )
    {
    }

    /// <summary>
    /// Each layout child becomes a paging element made by the composition, with this element as its
    /// parent, in the source's order.
    /// </summary>
    protected virtual void CreateContent( InitializationContext initContext )
    {
      ILayoutElementContainer itemContainer = this.Source as ILayoutElementContainer;

      if ( null != itemContainer )
      {
        foreach ( LayoutElement processingChild in itemContainer.Children )
        {
          this.Items.Add( this.Composition.CreateElement( processingChild, this, initContext ) );
        }
      }
    }
    #endregion

    #region IDispose implementation
    void IDisposable.Dispose()
    {
      this.Dispose( true );
      GC.SuppressFinalize( this );
    }
    #endregion

    #region DisposeCore

    /// <summary>
    /// This code added to correctly implement the disposable pattern.
    /// </summary>
    protected virtual void Dispose( bool disposing )
    {
      for ( int i = 0; i < this.items.Count; ++i )
      {
        ( (IDisposable)this.items[ i ] ).Dispose();
      }

      this.parent = null;
      this.source = null;
      this.composition = null;

      this.items.Clear();
      this.items = null;
    }
    #endregion

    #region Private/Internal methods

    /// <summary>
    /// Offsets the element so its top lands on the current page bottom and marks it as moved, with
    /// no extra state offset. Example: page bottom 1000 and top 950 give OffsetY 50.
    /// </summary>
    public Adjustment MoveToTopOfNextPage()
    {
      Adjustment adjust = new Adjustment();

      adjust.VerticalState = VerticalState.MoveToTopOfNextPage;
      adjust.VerticalStateOffset = 0;
      adjust.OffsetY = this.CurrentPageBottom - this.AbsoluteTop;

      return adjust;
    }

    public Adjustment MoveToLeftOfNextPage()
    {
      Adjustment adjust = new Adjustment();

      adjust.HorizontalState = HorizontalState.MoveToLeftOfNextPage;
      adjust.HorizontalStateOffset = 0;
      adjust.OffsetX = this.CurrentPageRight - this.AbsoluteLeft;

      return adjust;
    }

    /// <summary>
    /// Offsets that round to zero are skipped, so the position setters and their derived values are
    /// left untouched.
    /// </summary>
    internal void Offset( double offsetX, double offsetY )
    {
      if ( RoundedFloat.NotEqual( offsetX, 0 ) )
        this.Left += offsetX;

      if ( RoundedFloat.NotEqual( offsetY, 0 ) )
        this.Top += offsetY;
    }

    /// <summary>
    /// Growth that rounds to zero is skipped; a negative size shrinks the element.
    /// </summary>
    internal void Expand( double sizeX, double sizeY )
    {
      if ( RoundedFloat.NotEqual( sizeX, 0 ) )
        this.Width += sizeX;

      if ( RoundedFloat.NotEqual( sizeY, 0 ) )
        this.Height += sizeY;
    }

    /// <summary>
    /// The order does not matter here, because each bound reads only the composition and its own
    /// reserved space.
    /// </summary>
    protected void SetPageCoordinates()
    {
      // The current page relative coordinates.
      this.SetCurrentPageTopCore();
      this.SetCurrentPageBottomCore();
      this.SetCurrentPageLeftCore();
      this.SetCurrentPageRightCore();
    }

    public RectangleRF ClipToPage( RectangleRF rect )
    {
      double adjustedCurrentPageBottom = this.CurrentPageBottom;

      // A positive vertical position in the composition replaces the page bottom with CurrentTop +
      // CurrentVertPosition minus the reserved bottom space.
      if ( RoundedFloat.GreaterThan( this.Composition.CurrentVertPosition, 0 ) )
      {
        adjustedCurrentPageBottom = this.Composition.CurrentTop + this.Composition.CurrentVertPosition - this.ReservedBottomSpace;
      }

      RectangleRF currentPageClip = new RectangleRF( this.CurrentPageLeft, this.CurrentPageTop, this.CurrentPageRight - this.CurrentPageLeft, adjustedCurrentPageBottom - this.CurrentPageTop );

      // An empty input means there is no outer clip yet, so the page rectangle alone is used.
      if ( rect.IsEmpty )
        return currentPageClip;

      return RectangleRF.Intersect( rect, currentPageClip );
    }

    /// <summary>
    /// Converts a rectangle from client coordinates, where the origin is inside the padding, to
    /// absolute page coordinates; RectangleToClient does the reverse.
    /// </summary>
    public RectangleRF RectangleToAbsolute( RectangleRF rc )
    {
      rc.Offset( this.AbsoluteLeft + this.PadLeft, this.AbsoluteTop + this.PadTop );
      return rc;
    }

    public RectangleRF RectangleToClient( RectangleRF rc )
    {
      rc.Offset( -( this.AbsoluteLeft + this.PadLeft ), -( this.AbsoluteTop + this.PadTop ) );
      return rc;
    }

    /// <summary>
    /// Debug text, for example "Detail (Band) T=0 B=100 L=0 R=500 (H=100, W=500) VS=Normal VSO=0
    /// HS=Normal HSO=0".
    /// </summary>
    public override string ToString()
    {
      string name = this.Name;

      if ( ! string.IsNullOrEmpty( name ) )
      {
        name += " ";
      }
      name += string.Format( "({0})", this.GetType().Name );

      return
        string.Format(
        @"{0} T={1} B={2} L={3} R={4} (H={5}, W={6}) VS={7} VSO={8} HS={9} HSO={10}",
        name, this.AbsoluteTop, this.AbsoluteBottom, this.AbsoluteLeft, this.AbsoluteRight, this.Height, this.Width, this.VerticalState, this.VerticalStateOffset, this.HorizontalState, this.HorizontalStateOffset );
    }

    /// <summary>
    /// Reserved space is stored before each page bound is recomputed, because the bound reads it.
    /// </summary>
    protected virtual void InitVerticalSpaces( double parentReservedTop, double parentReservedBottom )
    {
      this.reservedTopSpace = parentReservedTop;
      this.SetCurrentPageTopCore();

      this.reservedBottomSpace = parentReservedBottom;
      this.SetCurrentPageBottomCore();
    }

    protected virtual void InitHorizontalSpaces( double parentReservedLeft, double parentReservedRight )
    {
      this.reservedLeftSpace = parentReservedLeft;
      this.SetCurrentPageLeftCore();

      this.reservedRightSpace = parentReservedRight;
      this.SetCurrentPageRightCore();
    }

    /// <summary>
    /// Places this subtree on the current page. Invisible elements and their children are skipped.
    /// Elements off the page return early, and children are visited only between the start and end
    /// entries of an element that intersects the clip.
    /// </summary>
    public void AddToPageRecursive( RectangleRF parentClip, double parentTop, double parentLeft, double parentReservedTop, double parentReservedBottom, double parentReservedLeft, double parentReservedRight )
    {
      if ( this.Visible )
      {
        this.SetParentTopCore(parentTop);
        this.SetParentLeftCore(parentLeft);

        this.InitVerticalSpaces( parentReservedTop, parentReservedBottom );
        this.InitHorizontalSpaces( parentReservedLeft, parentReservedRight );

        // Must come after the origin and reserved spaces are set above, since it compares the
        // freshly computed bounds.
        if ( !this.OnCurrentPage() )
          return;

        parentClip = this.ClipToPage( parentClip );

        if ( this.AbsoluteBounds.IntersectsWith( parentClip ) )
        {
          ElementPageInfo pageInfo = null;

          if ( null != this.source )
          {
            RectangleRF elementClip = RectangleRF.Intersect( parentClip, this.AbsoluteBounds );
            pageInfo = this.CreatePageInfo( elementClip );

            this.composition.AddStartElementToPage( this.source, pageInfo );
          }

          // Children are clipped to this element's client area as well as to the parent clip.
          RectangleRF childrenClip = RectangleRF.Intersect( parentClip, this.RectangleToAbsolute(
              this.ClientRectangle ) );

          // An element with an error still gets its start and end entries, but none of its
          // children are added.
          if ( ! this.HasError )
          {
            this.AddChildrenToPage( childrenClip );
          }

          if ( null != this.source )
          {
            this.composition.AddEndElementToPage( this.source, pageInfo );
          }
        }
      }
    }

    private ElementPageInfo CreatePageInfo( RectangleRF clip )
    {
      ElementPageInfo rectInfo = this.CreatePageInfoCore();
      this.InitPageInfo( rectInfo, clip );

      return rectInfo;
    }

    /// <summary>
    /// Converts the element's bounds, clip, client area and border box to physical page
    /// coordinates. Only AddToPageRecursive calls it, and only when a source exists, so the cast to
    /// LayoutElement has an object to work on.
    /// </summary>
    protected virtual void InitPageInfo( ElementPageInfo pageInfo, RectangleRF clip )
    {
      pageInfo.ElementBounds = (System.Drawing.RectangleF)this.composition.RectangleToPhysicalPage( this.AbsoluteBounds );

      pageInfo.ElementClip = (System.Drawing.RectangleF)this.composition.RectangleToPhysicalPage( clip );

      pageInfo.AllowedBorders = this.GetAllowedBorders();

      RectangleRF client = this.RectangleToAbsolute( this.ClientRectangle );
      pageInfo.ClientBounds = (System.Drawing.RectangleF)this.composition.RectangleToPhysicalPage( client );

      pageInfo.ClientClip = (System.Drawing.RectangleF)this.composition.RectangleToPhysicalPage( RectangleRF.Intersect( client, clip ) );

      RectangleRF borderRect = this.AbsoluteBounds;
      Measurements measurements = ((LayoutElement)this.source).Measurements;
      // Each border is half outside the edge, so the box grows by half of each border width.
      // Example: left and right borders of 2 move X by −1 and widen it by 2.
      borderRect.X -= measurements.BorderLeft / 2;
      borderRect.Y -= measurements.BorderTop / 2;
      borderRect.Width += measurements.BorderLeft / 2;
      borderRect.Width += measurements.BorderRight / 2;
      borderRect.Height += measurements.BorderTop / 2;
      borderRect.Height += measurements.BorderBottom / 2;

      pageInfo.BorderClip = (System.Drawing.RectangleF)this.composition.RectangleToPhysicalPage( this.ClipToPage( borderRect ) );
    }

    protected virtual ElementPageInfo CreatePageInfoCore()
    {
      return new ElementPageInfo();
    }

    /// <summary>
    /// An edge is allowed only when it falls on the current page. Example: page 0–1000 and an
    /// element spanning 900–1100 allow Top but not Bottom. An element spanning pages on both sides
    /// gets neither.
    /// </summary>
    public BorderEdge GetAllowedBorders()
    {
      BorderEdge result = BorderEdge.None;

      //PageTop <= Top < PageBottom
      if ( RoundedFloat.LessOrEqual( this.CurrentPageTop, this.AbsoluteTop ) && RoundedFloat.LessThan( this.AbsoluteTop, this.CurrentPageBottom ) )
        result |= BorderEdge.Top;

      //PageTop < Bottom <= PageBottom
      if ( RoundedFloat.LessThan( this.CurrentPageTop, this.AbsoluteBottom ) && RoundedFloat.LessOrEqual( this.AbsoluteBottom, this.CurrentPageBottom ) )
        result |= BorderEdge.Bottom;

      //PageLeft <= Left < PageRight
      if ( RoundedFloat.LessOrEqual( this.CurrentPageLeft, this.AbsoluteLeft ) && RoundedFloat.LessThan( this.AbsoluteLeft, this.CurrentPageRight ) )
        result |= BorderEdge.Left;

      //PageLeft < Right <= PageRight
      if ( RoundedFloat.LessThan( this.CurrentPageLeft, this.AbsoluteRight ) && RoundedFloat.LessOrEqual( this.AbsoluteRight, this.CurrentPageRight ) )
        result |= BorderEdge.Right;

      return result;
    }

    protected virtual void AddChildrenToPage( RectangleRF clip )
    {
      foreach ( PagingElementBase childElement in this.Items )
      {
        // Children are positioned from this element's client origin and inherit its reserved
        // spaces unchanged.
        childElement.AddToPageRecursive( clip, this.AbsoluteTop + this.PadTop, this.AbsoluteLeft + this.PadLeft, this.ReservedTopSpace, this.ReservedBottomSpace, this.ReservedLeftSpace, this.ReservedRightSpace );
      }
    }

    public bool OnCurrentPage()
    {
      // Strict overlap on both axes; an element that only touches a page edge is not on the page.
      return RoundedFloat.LessThan( this.AbsoluteTop, this.CurrentPageBottom ) && RoundedFloat.LessThan( this.CurrentPageTop, this.AbsoluteBottom ) && RoundedFloat.LessThan( this.AbsoluteLeft, this.CurrentPageRight ) && RoundedFloat.LessThan( this.CurrentPageLeft, this.AbsoluteRight );
    }

    #endregion
  }
}
