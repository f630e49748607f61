namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// In vertical direction
    /// </summary>
    internal enum VerticalState
    {
        /// <summary>
        /// Undefined means the state has not been decided yet.
        /// </summary>
        Undefined = -1,
        Normal = 0,             // normal handling
        MoveToTopOfNextPage = 1 // the element should be printed fully on the next page
    }
    
    /// <summary>
    /// In horizontal direction
    /// </summary>
    internal enum HorizontalState
    {
        Undefined = -1,
        Normal = 0,                   // normal handling
        MoveToLeftOfNextPage = 1      // the element should be printed fully on the next page
    }
}
