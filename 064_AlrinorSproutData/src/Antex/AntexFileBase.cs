/*
 * Holds the file name and folder that an ANTEX file and its export share, and combines them into
 * FullPath each time it is read.
 */
namespace Alrinor.Sprout.Data.Antex
{
    using System;
    using System.IO;

    /// <summary>
    /// The name and folder of an ANTEX file, shared by the file and its export.
    /// </summary>
    internal class AntexFileBase : IDisposable
    {
        protected bool disposed;

        /// <summary>
        /// Copies the name and folder, so an export made from a file writes beside it; a null
        /// argument throws.
        /// </summary>
        protected AntexFileBase(AntexFileBase antexFileBase)
        {
            if (antexFileBase == null)
            {
                throw new ArgumentNullException(nameof(antexFileBase));
            }

            this.FileName = antexFileBase.FileName;
            this.Path = antexFileBase.Path;
        }

        protected AntexFileBase(string fileName, string path)
        {
            this.FileName = fileName;
            this.Path = path;
        }

        protected string FileName { get; set; }

        protected string Path { get; set; }

        protected string FullPath => System.IO.Path.Combine(this.Path, this.FileName);

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only sets the flag.
            this.disposed = true;
        }
    }
}
