/*
 * Contract for a help browser that opens, closes, or opens a given topic.
 */
namespace Alrinor.Sprout.ComponentModel.Contracts
{
    public interface IHelpBrowser
    {
        void Open();

        void OpenTopic(string topicId);

        void Close();
    }
}
