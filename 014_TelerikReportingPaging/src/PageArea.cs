namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// The horizontal page sections.
    /// </summary>
    internal enum PageArea
    {
        /// <summary>
        /// The order runs from top to bottom: header, body, footer.
        /// </summary>
        Header = 0,
        Body = 1,
        Footer = 2
    }
}
