// Stands in for the CAD host program that loads the CloudWorx plug-in: at load it creates the
// plug-in's application session and hands it the host's document, and it hands each line typed
// at its command line to the plug-in's command parser.
namespace SelviZa.CloudWorx.Host
{
    using SelviZa.CloudWorx.UIFramework.Interface;

    public class CadHost
    {
        public CadHost(string[] args)
        {
            // The plug-in is loaded once per process (its command parser keeps the commands in
            // static lists): a second host in the same process shares its session.
            Application = ICuApplicationSession.Global ?? ICuApplicationSession.Create(args);
            Application.Document = new CadDocument();
        }

        public ICuApplication Application { get; private set; }

        public void CommandLine(string line)
        {
            Application.PostCommand(line);
        }
    }
}
