/*
 * Loads five cursors from embedded resources, resolved against the type of the view control, into
 * static fields that ViewTool.SetCursorOnAction reads through the static properties. Only the
 * first constructed instance loads them, and later instances do nothing. Until some instance has
 * been constructed, every property returns null.
 */
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    using System.Windows.Forms;

    class ViewCursors
    {
        #region members

        /// <summary>
        /// Because this flag is static, the cursors are loaded for the first view control only and
        /// then shared by all instances.
        /// </summary>
        private static bool _CursorsInitialized = false;

        static private Cursor _CycloneCursor;
        static private Cursor _ZoomCursor;
        static private Cursor _PanCursor;
        static private Cursor _RotateCursor;
        static private Cursor _TargetCursor;
        #endregion

        #region constructors

        internal ViewCursors(object viewControl)
        {
            // Can load this only once because of static initialization
            if (!_CursorsInitialized)
            {
                _CursorsInitialized = true;

                // Cursor(Type, string) looks the resource up in the assembly of that type, scoped
                // by the type's namespace, so each name must exist there.
                _CycloneCursor = new Cursor(viewControl.GetType(), "Cursors.viewman.cur");
                _ZoomCursor = new Cursor(viewControl.GetType(), "Cursors.zoom.cur");
                _PanCursor = new Cursor(viewControl.GetType(), "Cursors.pan.cur");
                _RotateCursor = new Cursor(viewControl.GetType(), "Cursors.rotate.cur");
                _TargetCursor = new Cursor(viewControl.GetType(), "Cursors.target.cur");
            }
        }

        #endregion

        #region properties

        internal static Cursor CycloneCursor
        {
            get { return _CycloneCursor; }
        }

        internal static Cursor ZoomCursor
        {
            get { return _ZoomCursor; }
        }

        internal static Cursor PanCursor
        {
            get { return _PanCursor; }
        }

        internal static Cursor RotateCursor
        {
            get { return _RotateCursor; }
        }

        internal static Cursor TargetCursor
        {
            get { return _TargetCursor; }
        }
        #endregion
    }
}
