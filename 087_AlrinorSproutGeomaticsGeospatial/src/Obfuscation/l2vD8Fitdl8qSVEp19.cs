// Stands in for the obfuscator's hidden-string table of this assembly (not in the repository). It decodes nothing:
// every lookup returns null, so the texts it hid (the OLE DB provider and the EPSG queries, two WMTS 1.0.0 names)
// stay unknown.
internal static class l2vD8Fitdl8qSVEp19
{
    internal static class mEqmoE9UxRmX9ogcto
    {
        internal static string qZdWvqGMnV(int index)
        {
            return null;
        }
    }
}
