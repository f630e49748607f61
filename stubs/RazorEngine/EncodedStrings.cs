// Stand-in for RazorEngine's encoded strings: text that is written to a template's output as it
// stands (raw) or HTML-encoded.
using System.Net;

namespace RazorEngine.Text
{
    public interface IEncodedString
    {
        string ToEncodedString();
    }

    public interface IEncodedStringFactory
    {
        IEncodedString CreateEncodedString(string rawString);

        IEncodedString CreateEncodedString(object value);
    }

    public class RawString : IEncodedString
    {
        private readonly string value;

        public RawString(string value)
        {
            this.value = value;
        }

        public string ToEncodedString() => this.value ?? string.Empty;

        public override string ToString() => this.ToEncodedString();
    }

    public class HtmlEncodedString : IEncodedString
    {
        private readonly string encoded;

        public HtmlEncodedString(string value)
        {
            this.encoded = WebUtility.HtmlEncode(value ?? string.Empty);
        }

        public string ToEncodedString() => this.encoded;

        public override string ToString() => this.encoded;
    }

    public class HtmlEncodedStringFactory : IEncodedStringFactory
    {
        public IEncodedString CreateEncodedString(string rawString) => new HtmlEncodedString(rawString);

        public IEncodedString CreateEncodedString(object value) =>
            value as IEncodedString ?? new HtmlEncodedString(value?.ToString());
    }
}
