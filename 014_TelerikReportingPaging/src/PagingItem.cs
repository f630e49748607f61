/*
 * Abstract PagingElement that takes a ProcessingElement as its source and only forwards
 * construction to its base.
 */
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Paging
{
  abstract class PagingItem : PagingElement
  {
    #region C'tor
    public PagingItem( ProcessingElement source, PagingElementBase parent, IComposition composition )
      : base( source, parent, composition )
    {
    }
    #endregion
  }
}
