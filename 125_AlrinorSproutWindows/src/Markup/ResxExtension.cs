namespace Alrinor.Sprout.Windows.Markup
{
    using System;
    using System.Resources;
    using System.Windows.Markup;
    using System.Xaml;

    /// <summary>
    /// Looks a text up by <see cref="Name"/> in the Properties.Resources of the assembly whose XAML uses it (the root object's
    /// assembly); the name itself stands in when that assembly has no such text.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class ResxExtension : MarkupExtension
    {
        public ResxExtension()
        {
        }

        public ResxExtension(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var root = (serviceProvider?.GetService(typeof(IRootObjectProvider)) as IRootObjectProvider)?.RootObject;
            if (root == null || string.IsNullOrEmpty(this.Name))
            {
                return this.Name;
            }

            var assembly = root.GetType().Assembly;
            var manager = new ResourceManager(assembly.GetName().Name + ".Properties.Resources", assembly);
            try
            {
                return manager.GetString(this.Name) ?? this.Name;
            }
            catch (MissingManifestResourceException)
            {
                return this.Name;
            }
        }
    }
}
