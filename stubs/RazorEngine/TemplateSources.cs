// Stand-in for RazorEngine's template sources and template managers: a template's text, and the
// manager that finds the file of a template name in a list of folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RazorEngine.Templating
{
    public interface ITemplateSource
    {
        string Template { get; }

        string TemplateFile { get; }
    }

    public class LoadedTemplateSource : ITemplateSource
    {
        public LoadedTemplateSource(string template, string templateFile = null)
        {
            this.Template = template;
            this.TemplateFile = templateFile;
        }

        public string Template { get; }

        public string TemplateFile { get; }
    }

    public interface ITemplateManager
    {
        ITemplateSource Resolve(ITemplateKey key);

        ITemplateKey GetKey(string name, ResolveType resolveType, ITemplateKey context);

        void AddDynamic(ITemplateKey key, ITemplateSource source);
    }

    /// <summary>Finds template files in the given folders; a name that is found nowhere is an error.</summary>
    public class StrictResolvePathTemplateManager : ITemplateManager
    {
        private readonly List<string> layoutRoots;

        public StrictResolvePathTemplateManager(IEnumerable<string> layoutRoots)
        {
            this.layoutRoots = (layoutRoots ?? throw new ArgumentNullException(nameof(layoutRoots))).ToList();
        }

        public ITemplateKey GetKey(string name, ResolveType resolveType, ITemplateKey context)
        {
            return new FullPathTemplateKey(name, this.ResolveFilePath(name), resolveType, context);
        }

        public ITemplateSource Resolve(ITemplateKey key)
        {
            var path = (key as FullPathTemplateKey)?.FullPath ?? this.ResolveFilePath(key.Name);
            return new LoadedTemplateSource(File.ReadAllText(path), path);
        }

        public void AddDynamic(ITemplateKey key, ITemplateSource source)
        {
            throw new NotSupportedException();
        }

        private string ResolveFilePath(string name)
        {
            var relative = name.TrimStart('~', '/', '\\').Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            if (Path.IsPathRooted(name) && File.Exists(name))
                return name;
            foreach (var root in this.layoutRoots)
            {
                foreach (var candidate in new[] { relative, relative + ".cshtml" })
                {
                    var path = Path.Combine(root, candidate);
                    if (File.Exists(path))
                        return Path.GetFullPath(path);
                }
            }

            throw new InvalidOperationException("Could not resolve template " + name + " in " + string.Join(", ", this.layoutRoots));
        }
    }
}
