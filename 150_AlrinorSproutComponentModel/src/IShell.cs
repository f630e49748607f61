/*
 * Contract for a shell exposing one parameterless Initialize method.
 */
namespace Alrinor.Sprout.ComponentModel;

public interface IShell
{
    void Initialize();
}
