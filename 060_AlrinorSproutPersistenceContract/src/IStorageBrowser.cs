/*
 * Declares a disposable browser, obtained from IPersistenceProvider.GetBrowser, that lists and
 * joins storage namespace names.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Persistence.Contracts
{
    public interface IStorageBrowser : IDisposable
    {
        IEnumerable<string> GetChildNamespaces(string nameSpace);

        string CombineNamespaces(string parentNamespace, string childNamespace);
    }
}
