using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
}
