// Stand-in for RazorEngine's TemplateBase<T> (RazorEngine is not served on NuGet): the base class
// of a compiled template, holding the model that the template renders.
namespace RazorEngine.Templating
{
    public class TemplateBase<T>
    {
        public T Model { get; set; }
    }
}
