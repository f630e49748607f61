using System;
using System.ComponentModel.Composition;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// 
    /// </summary>
    public abstract class RemotingServiceProvider
    {
        /// <summary>
        /// Shared by every caller in the process; it is read only when no asset container provider
        /// has been exported yet.
        /// </summary>
        private static string m_assetRootFolder;

        /// <summary>
        /// 
        /// </summary>
        public static string AssetRootFolder
        {
            get { return m_assetRootFolder; }
            set { m_assetRootFolder = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static IAssetContainerProvider GetAssetContainerProvider()
        {
            IAssetContainerProvider containerProvider =  null;

            // GetExport throws ImportCardinalityMismatchException when there is no export or more
            // than one; both cases fall back to the default provider.
            try
            {
                containerProvider = ServiceProvider.Current.GetExport<IAssetContainerProvider>().Value;
            }
            catch (ImportCardinalityMismatchException)
            {
                // there is no hosted asset container provider, so create the default one
                if (!String.IsNullOrEmpty(AssetRootFolder))
                {
                    // The folder is created first so that the existence check below falls back to
                    // the parameterless provider only when creation did not produce it.
                    FileUtils.EnsureDirectoryExists(AssetRootFolder);
                }

                // if there is no asset root folder or it doesn't exist, create the default asset provider
                if (String.IsNullOrEmpty(AssetRootFolder) || !System.IO.Directory.Exists(AssetRootFolder))
                {
                    containerProvider = new AssetContainerProvider();
                }
                else
                {
                    containerProvider = new AssetContainerProvider(AssetRootFolder);
                }
                // The default is registered so later calls find it through GetExport rather than
                // building another instance.
                ServiceProvider.Current.RegisterExport<IAssetContainerProvider>(containerProvider, null);
            }

            return containerProvider;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static IJobWorkerFactory GetJobWorkerFactory()
        {
            IJobWorkerFactory jobWorkerFactory = null;

            try
            {
                // Same lookup-or-register pattern as the asset provider: a hosted factory wins,
                // otherwise a single default is created and registered.
                jobWorkerFactory = ServiceProvider.Current.GetExport<IJobWorkerFactory>().Value;
            }
            catch (ImportCardinalityMismatchException)
            {
                // there is no hosted job worker factory, create the default one
                jobWorkerFactory = new JobWorkerFactory();
                ServiceProvider.Current.RegisterExport<IJobWorkerFactory>(jobWorkerFactory, null);
            }

            return jobWorkerFactory;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static IRpcMessageFormatter GetMessageFormatter()
        {
            IRpcMessageFormatter messageFormatter = null;

            try
            {
                // A hosted formatter takes precedence; otherwise the default formatter is
                // registered and reused afterwards.
                messageFormatter = ServiceProvider.Current.GetExport<IRpcMessageFormatter>().Value;
            }
            catch (ImportCardinalityMismatchException)
            {
                // there is no hosted message formatter, create the default one
                messageFormatter = new RpcMessageFormatter();
                ServiceProvider.Current.RegisterExport<IRpcMessageFormatter>(messageFormatter, null);
            }

            return messageFormatter;
        }

        /// <summary>
        /// Gets the persistence provider registered in the application's service provider.
        /// </summary>
        /// <returns></returns>
        public static IPersistenceProvider GetPersistenceProvider()
        {
            // No fallback here: a missing or ambiguous export lets
            // ImportCardinalityMismatchException reach the caller.
            return ServiceProvider.Current.GetExport<IPersistenceProvider>().Value;
        }

        /// <summary>
        /// Gets the persistence serializer registered in the application's service provider if there is one; 
        /// otherwise, the persistence serializer registered by the persistence provider.
        /// </summary>
        /// <returns></returns>
        public static IPersistenceSerializer GetPersistenceSerializer()
        {
            IPersistenceSerializer serializer = null;

            try
            {
                serializer = ServiceProvider.Current.GetExport<IPersistenceSerializer>().Value;
            }
            catch (ImportCardinalityMismatchException)
            {
                // Falls back to the provider's serializer, so a missing persistence provider
                // surfaces here as the lookup exception.
                serializer = GetPersistenceProvider().GetSerializer();
            }

            // Encoders are registered only when a serializer was actually obtained; a null
            // serializer is returned unchanged.
            if (serializer != null)
            {
                Serialization.RegisterEncoders();
            }

            return serializer;
        }

        /// <summary>
        /// Gets the transport channel factory registered in the application's service provider.
        /// </summary>
        /// <returns></returns>
        public static ITransportChannelFactory GetTransportChannelFactory()
        {
            // Like the persistence provider, there is no default; lookup failures propagate.
            return ServiceProvider.Current.GetExport<ITransportChannelFactory>().Value;
        }
    }
}
