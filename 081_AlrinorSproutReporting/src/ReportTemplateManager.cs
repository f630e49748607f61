using System;
using System.Collections.Generic;
using RazorEngine.Templating;

namespace Alrinor.Sprout.Reporting
{
  /// <summary>
  /// Handles loading and resolving for templates.
  /// </summary>
  internal sealed class ReportTemplateManager : ITemplateManager
  {
    /// <summary>
    /// List of precompiled <see cref="ITemplate"/>s.
    /// </summary>
    private readonly HashSet<string> precompiledNames;
    /// <summary>
    /// Resolves names to filename
    /// </summary>
    private readonly Func<string, string> templateNameToFilenameResolver;
    /// <summary>
    /// The resolve path template manager
    /// </summary>
    private readonly StrictResolvePathTemplateManager resolvePathTemplateManager;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReportTemplateManager" /> class.
    /// </summary>
    /// <param name="paths">The paths.</param>
    /// <param name="templateNameToFilenameResolver">my template name to filename resolver.</param>
    public ReportTemplateManager(IEnumerable<string> paths, Func<string, string> templateNameToFilenameResolver)
    {
      this.resolvePathTemplateManager = new StrictResolvePathTemplateManager(paths);
      // This starts empty. The HashSet ignores duplicate registrations and compares names
      // case-sensitively.
      this.precompiledNames = new HashSet<string>();
      this.templateNameToFilenameResolver = templateNameToFilenameResolver;
    }

    /// <summary>
    /// The path
    /// </summary>
    public StrictResolvePathTemplateManager ResolvePathTemplateManager
    {
      get
      {
        return this.resolvePathTemplateManager;
      }
    }

    /// <summary>
    /// Adding dynamic templates is not supported.
    /// </summary>
    /// <param name="key"> The (non-null) key used to store the template.</param>
    /// <param name="source">The (non-null) compilation source for the template.</param>
    public void AddDynamic(ITemplateKey key, ITemplateSource source)
    {
      // Templates come only from the configured paths or precompiled names, so dynamic sources are
      // refused.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Removes all precompiled template references.
    /// </summary>
    public void ClearPrecompiledNames()
    {
      // After clearing, formerly precompiled names go through path resolution with the caller's
      // resolve type and context.
      this.precompiledNames.Clear();
    }

    /// <summary>
    /// Gets the key for the specified name and resolve type.
    /// </summary>
    /// <param name="name">The name to generate a key for.</param>
    /// <param name="resolveType">The resolve type.</param>
    /// <param name="context">The optional context under which the key should be generated. Can be null.</param>
    /// <returns>The <see cref="ITemplateKey" />.</returns>
    public ITemplateKey GetKey(string name, ResolveType resolveType, ITemplateKey context)
    {
      // Registered precompiled names ignore the caller's resolveType and context and always get a
      // global name-only key. Resolve turns that key back into a file later.
      if (this.precompiledNames.Contains(name))
      {
        return new NameOnlyTemplateKey(name, ResolveType.Global, null);
      }

      // An include by file path under a folder ("Parts/CollectedPoint.cshtml") runs the precompiled template of that
      // file's name.
      var fileName = System.IO.Path.GetFileNameWithoutExtension(name);
      if (resolveType == ResolveType.Include && name.IndexOf('/') >= 0 && this.precompiledNames.Contains(fileName))
      {
        return new NameOnlyTemplateKey(fileName, ResolveType.Global, null);
      }

      return resolvePathTemplateManager.GetKey(name, resolveType, context);
    }

    /// <summary>
    /// Registers a precompiled template by name.
    /// </summary>
    /// <param name="name"> The name of the template to register.</param>
    public void RegisterPrecompiledName(string name)
    {
      this.precompiledNames.Add(name);
    }

    /// <summary>
    /// Resolves the specified key.
    /// </summary>
    /// <param name="key">The key to resolve.</param>
    /// <returns>The <see cref="ITemplateSource" />.</returns>
    public ITemplateSource Resolve(ITemplateKey key)
    {
      var nameOnlyKey = key as NameOnlyTemplateKey;
      if (nameOnlyKey != null)
      {
        // A name-only key is mapped to a file through the resolver. If there is no resolver, or it
        // returns null, the name itself is used.
        key = resolvePathTemplateManager.GetKey(templateNameToFilenameResolver?.Invoke(nameOnlyKey.Name) ?? nameOnlyKey.Name, ResolveType.Global, null);
      }
      return resolvePathTemplateManager.Resolve(key);
    }
  }
}
