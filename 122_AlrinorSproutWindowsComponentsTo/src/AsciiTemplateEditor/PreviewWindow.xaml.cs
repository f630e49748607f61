using System.Windows;
using System.Windows.Controls.Primitives;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.UserControls;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Geospatial.Util;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
}
