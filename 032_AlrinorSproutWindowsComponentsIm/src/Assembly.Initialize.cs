namespace Alrinor.Sprout.Windows.Components.Imaging
{
    using System;

    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Windows.Components.Contracts;

    using NLog;

    public abstract partial class Assembly
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Resolved on first use, once the shell has registered the document context manager.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager =
            new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        /// <summary>
        /// Registers the imaging commands; the shell calls it when it composes its modules.
        /// </summary>
        public static void Initialize()
        {
            RegisterCommands();
        }
    }
}
