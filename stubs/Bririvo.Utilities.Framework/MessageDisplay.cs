// Stand-in for the maker's message box. No window can be shown here: the message goes to the
// trace output instead.
using System.Diagnostics;

namespace Bririvo.Utilities.Framework
{
    public class MessageDisplay
    {
        public MessageDisplay(DisplayButtonConstants buttons, bool topMost)
        {
            this.Buttons = buttons;
            this.TopMost = topMost;
        }

        public enum DisplayButtonConstants
        {
            ButtonConstantOK
        }

        public DisplayButtonConstants Buttons { get; private set; }

        public bool TopMost { get; private set; }

        public void ShowInfo(UserMessages.InformationType information)
        {
            Trace.TraceInformation("Information: {0}", information);
        }
    }
}
