/*
 * Subclass of AsciiTemplate that adds only an empty parameterless constructor.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using NLog;

namespace Alrinor.Sprout.Data.Ascii
{
    public class AsciiTemplateNew : AsciiTemplate
  {
    public AsciiTemplateNew()
    {
    }
  }
}
