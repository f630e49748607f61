// Stand-in for HelperResult of ASP.NET Web Pages (Microsoft.AspNet.WebPages is not served here):
// a piece of template output that writes itself to a text writer.
using System.IO;

namespace System.Web.WebPages
{
    public class HelperResult : IHtmlString
    {
        private readonly Action<TextWriter> action;

        public HelperResult(Action<TextWriter> action)
        {
            this.action = action ?? throw new ArgumentNullException(nameof(action));
        }

        public void WriteTo(TextWriter writer) => this.action(writer);

        public string ToHtmlString() => this.ToString();

        public override string ToString()
        {
            using (var writer = new StringWriter())
            {
                this.action(writer);
                return writer.ToString();
            }
        }
    }
}
