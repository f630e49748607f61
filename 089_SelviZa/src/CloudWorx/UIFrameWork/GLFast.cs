using System;
using OpenGL;

namespace SelviZa.CloudWorx.UIFramework
{
  public static class GLFast
  {
    /// <summary>
    /// Simple and fast drawing poind cloud Points with Rgb colors
    /// </summary>
    /// <param name="nStart"></param>
    /// <param name="nPoints"></param>
    /// <param name="cPoint"></param>
    /// <param name="cColors"></param>
    public static unsafe void DrawPointsRgb(int nStart, int nPoints, double* cPoint, byte* cColors)
    {
      gl.EnableClientState(gl.VERTEX_ARRAY);
      gl.EnableClientState(gl.COLOR_ARRAY);
      gl.VertexPointer(3, gl.DOUBLE, 0, (IntPtr)cPoint);
      // Tightly packed three-byte RGB colours, one per point, matching the three doubles per
      // vertex.
      gl.ColorPointer(3, gl.UNSIGNED_BYTE, 0, (IntPtr)cColors);
      // nStart indexes into both arrays, so cPoint and cColors must both hold at least nStart +
      // nPoints entries.
      gl.DrawArrays(gl.POINTS, nStart, nPoints);
      gl.DisableClientState(gl.VERTEX_ARRAY);
      gl.DisableClientState(gl.COLOR_ARRAY);
    }

    /// <summary>
    /// Simple and fast drawing poind cloud Points with RgbA colors
    /// </summary>
    /// <param name="nStart"></param>
    /// <param name="nPoints"></param>
    /// <param name="cPoint"></param>
    /// <param name="cColors"></param>
    public static unsafe void DrawPointsRgba(int nStart, int nPoints, double* cPoint, byte* cColors)
    {
      gl.EnableClientState(gl.VERTEX_ARRAY);
      gl.EnableClientState(gl.COLOR_ARRAY);
      gl.VertexPointer(3, gl.DOUBLE, 0, (IntPtr)cPoint);
      // Only RGB is read, from a 4-byte stride, so alpha is ignored and each colour begins on a
      // 4-byte boundary.
      gl.ColorPointer(3, gl.UNSIGNED_BYTE, 4, (IntPtr)cColors);
      gl.DrawArrays(gl.POINTS, nStart, nPoints);
      gl.DisableClientState(gl.VERTEX_ARRAY);
      gl.DisableClientState(gl.COLOR_ARRAY);
    }

    #region Font

    public static int BuildFont(IntPtr hDC)                       // Build Our Bitmap Font
    {
      // 96 display lists cover the character codes 32 to 127; the base must later be passed to
      // KillFont.
      int fontbase = (int)gl.GenLists(96);                // Storage For 96 Characters
      IntPtr font = Windows.CreateFont(-24, 0, 0, 0, Windows.FW_BOLD, 0,  // Height, Width, Escapement, Orientation, Weight, Italic
                          0, 0, Windows.ANSI_CHARSET, Windows.OUT_TT_PRECIS,   // Underline, Strike Through, Character Set, Output Precision
                          Windows.CLIP_DEFAULT_PRECIS, Windows.ANTIALIASED_QUALITY, Windows.FF_DONTCARE,  // Clipping Precision, Output Quality, Family And Pitch
                          "Courier New");      // Font Name
      IntPtr oldfont = Windows.SelectObject(hDC, font);         // Selects The Font We Want
      wgl.UseFontBitmaps(hDC, 32, 96, fontbase);                 // Builds 96 Characters Starting At Character 32
      // The previous font is selected back in before the new one is deleted, so the device context
      // never holds a deleted font.
      Windows.SelectObject(hDC, oldfont);                       // Restores The Previous Font
      Windows.DeleteObject(font);                               // Delete The Font
      return fontbase;
    }

    public static void KillFont(int fontBase)
    {
      gl.DeleteLists((uint)fontBase, 96);
    }

    public static void PrintText(String textToPrint, int fontbase)
    {
      if (string.IsNullOrEmpty(textToPrint)) return;
      const int _LIST_BIT = 131072;
      // The list base is saved and restored around the call, so other list users are not affected.
      gl.PushAttrib(_LIST_BIT);
      // The base is offset by 32 so that a character code indexes its list directly. Characters
      // outside 32..127 reach lists that were not built.
      gl.ListBase(fontbase - 32);
      gl.CallLists(textToPrint.Length, gl.UNSIGNED_BYTE, textToPrint);
      gl.PopAttrib();
    }

    #endregion
  }
}
