/*
 * Links an object to one client, set once through Attach, and exposes that client's service, or
 * null while unattached.
 */
namespace Alrinor.Sprout.Remoting.Generic
{
    using System;

    public abstract class ClientObjectBase<TService>
        where TService : class
    {
        /// <summary>
        /// Kept out of serialized copies, so a deserialized object starts unattached and Service
        /// returns null until Attach.
        /// </summary>
        [NonSerialized]
        private ClientBase<TService> client;

        protected ClientObjectBase()
        {
        }

        internal ClientBase<TService> Client
        {
            get
            {
                return this.client;
            }

            private set
            {
                this.client = value;
            }
        }

        internal TService Service
        {
            get
            {
                ClientBase<TService> client = this.Client;
                return (client != null) ? client.Service : null;
            }
        }

        /// <summary>
        /// Rejects null and any second attach, even with the same client; the private setter leaves
        /// this as the only way in.
        /// </summary>
        internal void Attach(ClientBase<TService> client)
        {
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            if (this.Client != null)
            {
                throw new InvalidOperationException("The client is already attached.");
            }

            this.Client = client;
        }
    }
}
