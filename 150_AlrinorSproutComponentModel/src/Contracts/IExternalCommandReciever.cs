/*
 * Contract for receiving command-line arguments as a string array.
 */
namespace Alrinor.Sprout.ComponentModel.Contracts;

public interface IExternalCommandReciever
{
    void OnRecieveCommandLine(string[] arguments);
}
