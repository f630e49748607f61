// Stand-in for RazorEngine's template keys: the name a template is looked up by, with the way it is
// resolved (a report run, an include, a layout) and the template that asks for it.
namespace RazorEngine.Templating
{
    public enum ResolveType
    {
        Global,
        Include,
        Layout
    }

    public interface ITemplateKey
    {
        string Name { get; }

        ResolveType TemplateType { get; }

        ITemplateKey Context { get; }

        string GetUniqueKeyString();
    }

    public class NameOnlyTemplateKey : ITemplateKey
    {
        public NameOnlyTemplateKey(string name, ResolveType resolveType, ITemplateKey context)
        {
            this.Name = name;
            this.TemplateType = resolveType;
            this.Context = context;
        }

        public string Name { get; }

        public ResolveType TemplateType { get; }

        public ITemplateKey Context { get; }

        public virtual string GetUniqueKeyString() => this.Name;
    }

    public class FullPathTemplateKey : NameOnlyTemplateKey
    {
        public FullPathTemplateKey(string name, string fullPath, ResolveType resolveType, ITemplateKey context)
            : base(name, resolveType, context)
        {
            this.FullPath = fullPath;
        }

        public string FullPath { get; }

        public override string GetUniqueKeyString() => this.FullPath;
    }
}
