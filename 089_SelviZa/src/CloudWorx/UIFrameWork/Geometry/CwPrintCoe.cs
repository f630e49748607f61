/*
 * Static pass-throughs to CoePrint: one prints a file, and the other returns the string CoePrint
 * produces for a prefix, a file name and a header-suppression flag.
 */
using SelviZa.Coexchange;

namespace SelviZa.CloudWorx.UIFrameWork.Geometry

{
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]

  public class CwPrintCoe
  {
    public static void PrintCoeFile(string fileName)
    {
      CoePrint.PrintCoeFile(fileName);
    }

    public static string PrintCoeFile(string prefix, string fileName, bool suppressHeader)
    {
      return CoePrint.PrintCoeFile(prefix, fileName, suppressHeader);
    }
  }
}
