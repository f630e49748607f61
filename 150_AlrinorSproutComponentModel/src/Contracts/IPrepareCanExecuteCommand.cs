/*
 * Contract for preparing a command's can-execute state, synchronously, asynchronously, or
 * cancelling the asynchronous preparation.
 */
namespace Alrinor.Sprout.ComponentModel.Contracts;

public interface IPrepareCanExecuteCommand
{
    void PrepareCanExecute(object parameter);

    void PrepareCanExecuteAsync(object parameter);

    void CancelPrepareCanExecuteAsync();
}
