/*
 * Supplies IOperationFactory instances through CreateFactory, so callers get a factory without
 * naming its concrete type.
 */
namespace Alrinor.Sprout.Operations.Contracts
{
    public interface IOperationFactoryProvider
    {
        IOperationFactory CreateFactory();
    }
}
