// Stands in for the CAD host program that loads the CloudWorx plug-in: at load it creates the
// plug-in's application session, and it hands each line typed at its command line to the
// plug-in's command parser.
namespace SelviZa.CloudWorx.Host
{
    using SelviZa.CloudWorx.UIFramework.Interface;

    public class CadHost
    {
        public CadHost(string[] args)
        {
            Application = ICuApplicationSession.Create(args);
        }

        public ICuApplication Application { get; private set; }

        public void CommandLine(string line)
        {
            Application.PostCommand(line);
        }
    }
}
