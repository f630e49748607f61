/*
 * Holds the document context shared by command parameter types. A null context is rejected at
 * construction, and the context is hidden once its perspective reports being disposed.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public abstract class BaseCommandParameters
    {
        private readonly IDocumentContext documentContext;

        protected BaseCommandParameters(IDocumentContext documentContext)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            this.documentContext = documentContext;
        }

        public IDocumentContext DocumentContext
        {
            // Returns null only when Perspective.IsDisposed is true; a null Perspective still
            // returns the stored context.
            get { return documentContext?.Perspective?.IsDisposed == true ? null : documentContext; }
        }
    }
}
