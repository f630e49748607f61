/*
 * Contract for a tool that exposes a name, title, text and icon, and that can be run and closed.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IBackstageTool
    {
        string Name { get; }

        string Title { get; }

        string Text { get; }

        string Icon { get; }

        void Run();

        void Close();
    }
}
