using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    /// <summary>
    /// Loads the cursors this part ships as resources (Resources/Cursors/NAME.cur); a cursor whose art is not shipped is the
    /// standard move cursor.
    /// </summary>
    internal static class CursorHelper
    {
        public static Cursor GetCursorFromResource(string name)
        {
            try
            {
                var uri = new Uri("pack://application:,,,/Alrinor.Sprout.Windows.Components.Geospatial;component/Resources/Cursors/" + name + ".cur");
                var info = Application.GetResourceStream(uri);
                if (info != null)
                {
                    return new Cursor(info.Stream);
                }
            }
            catch (IOException)
            {
            }
            catch (UriFormatException)
            {
            }

            return Cursors.SizeAll;
        }
    }
}
