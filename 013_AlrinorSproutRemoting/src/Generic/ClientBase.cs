/*
 * Base for clients of a service. It requires a non-null ClientFactory and exposes that factory,
 * along with the service instance it reads from the factory's configuration on each access.
 */
namespace Alrinor.Sprout.Remoting.Generic
{
    using System;

    internal abstract class ClientBase<TService>
        where TService : class
    {
        private readonly ClientFactory<TService> _factory;

        protected ClientBase(ClientFactory<TService> factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            this._factory = factory;
        }

        internal ClientFactory<TService> Factory
        {
            get { return this._factory; }
        }

        internal TService Service
        {
            get { return this.Factory.Service; }
        }
    }
}
