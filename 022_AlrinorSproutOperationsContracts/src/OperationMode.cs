/*
 * Names the direction an operation runs in: execute, undo or redo, with zero as unset.
 */
namespace Alrinor.Sprout.Operations.Contracts
{
    public enum OperationMode
    {
        Undefined = 0,
        Execute = 1,
        Undo = 2,
        Redo = 3
    }
}
