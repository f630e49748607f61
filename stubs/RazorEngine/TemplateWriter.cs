// Stand-in for RazorEngine's TemplateWriter: output of an included template, written when the
// including template writes it.
using System;
using System.IO;

namespace RazorEngine.Templating
{
    public class TemplateWriter
    {
        private readonly Action<TextWriter> writerDelegate;

        public TemplateWriter(Action<TextWriter> writer)
        {
            this.writerDelegate = writer ?? throw new ArgumentNullException(nameof(writer));
        }

        public void WriteTo(TextWriter writer) => this.writerDelegate(writer);

        public override string ToString()
        {
            using (var writer = new StringWriter())
            {
                this.WriteTo(writer);
                return writer.ToString();
            }
        }
    }
}
