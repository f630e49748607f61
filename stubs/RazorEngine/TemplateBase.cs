// Stand-in for RazorEngine's template base classes (RazorEngine is not served on NuGet): a compiled
// template writes its literals and values to the writer it is run with, and includes other templates
// through the service that runs it.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using RazorEngine.Text;

namespace RazorEngine.Templating
{
    public abstract class TemplateBase
    {
        private TextWriter writer;
        private RazorEngineService service;
        private ITemplateKey key;

        public virtual void Execute()
        {
        }

        /// <summary>Templates compiled at run time write their output here; precompiled ones override Execute.</summary>
        public virtual Task ExecuteAsync()
        {
            this.Execute();
            return Task.CompletedTask;
        }

        public void WriteLiteral(string literal)
        {
            if (literal != null)
                this.writer.Write(literal);
        }

        public void Write(object value)
        {
            WriteValue(this.writer, value);
        }

        public IEncodedString Raw(string rawString) => new RawString(rawString);

        /// <summary>Renders the template of the given name with the given model, or with this template's model.</summary>
        public TemplateWriter Include(string name, object model = null, Type modelType = null)
        {
            var includeModel = model ?? this.ModelObject;
            var includeKey = this.service.GetKey(name, ResolveType.Include, this.key);
            return new TemplateWriter(w => this.service.Run(includeKey, w, modelType, includeModel));
        }

        internal abstract object ModelObject { get; }

        internal abstract void SetModel(object model);

        internal void Run(RazorEngineService service, ITemplateKey key, TextWriter writer)
        {
            this.service = service;
            this.key = key;
            this.writer = writer;
            this.ExecuteAsync().GetAwaiter().GetResult();
        }

        internal static void WriteValue(TextWriter writer, object value)
        {
            switch (value)
            {
                case null:
                    return;
                case TemplateWriter templateWriter:
                    templateWriter.WriteTo(writer);
                    return;
                case IEncodedString encoded:
                    writer.Write(encoded.ToEncodedString());
                    return;
                case IHtmlString html:
                    writer.Write(html.ToHtmlString());
                    return;
                default:
                    writer.Write(WebUtility.HtmlEncode(value.ToString()));
                    return;
            }
        }
    }

    public abstract class TemplateBase<T> : TemplateBase
    {
        public T Model { get; set; }

        internal override object ModelObject => this.Model;

        internal override void SetModel(object model) => this.Model = (T)model;
    }
}
