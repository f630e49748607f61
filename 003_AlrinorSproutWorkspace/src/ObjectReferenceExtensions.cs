using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Workspace
{
    public static class ObjectReferenceExtensions
    {
        /// <summary>
        /// Gets the reference to the root.
        /// </summary>
        /// <param name="reference">the reference where the root shall be retrieved.</param>
        /// <returns>the reference to the root.</returns>
        public static IObjectReference ToRootReference(this IObjectReference reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }
            // A non-trivial reference points below a root, so a new reference is built from the
            // root's type and id alone.
            if (!reference.IsTrivial)
            {
                return ObjectReference.Create(reference.RootType, reference.RootId);
            }
            // A trivial reference is returned as it is, with no new instance.
            return reference;
        }

        public static bool TryGetLeafId(this IObjectReference reference, IObjectReferenceResolver resolver, out string leafId)
        {
            Identifyable root;

            if (reference == null || resolver == null)
            {
                leafId = null;
                return false;
            }
            else if (!reference.IsTrivial && typeof(Identifyable).IsAssignableFrom(reference.LeafType))
            {
                root = resolver.FindRoot<Identifyable>(reference);
            }
            else
            {
                leafId = null;
                return false;
            }

            if (root != null)
            {
                // Failures while resolving the leaf are swallowed so this try method reports false
                // instead of throwing.
                try
                {
                    var leaf = reference.GetLeaf<Identifyable>(root);

                    if (leaf != null)
                    {
                        leafId = leaf.Id;
                        return true;
                    }
                }
                catch { }
            }

            leafId = null;
            return false;
        }

        /// <summary>
        /// Tries to get the object.
        /// </summary>
        /// <param name="reference">the reference that is resolved in the active project.</param>
        /// <returns>the object if succeeded; <c>null</c> otherwise.</returns>
        public static IMetadataProvider TryGetObject(this IObjectReference reference)
        {
            // Resolves against the active project of the active session; with no session or
            // project open the result is null.
            var session = SessionManager.Instance.ActiveSession;
            var project = session != null ? session.ProjectManager.ActiveProject : null;
            if (project == null)
            {
                return null;
            }
            return reference.TryGetObject(project.Resolver);
        }

        /// <summary>
        /// Tries to get the object from the active project as <typeparamref name="T"/>.
        /// </summary>
        public static T TryGetObject<T>(this IObjectReference reference)
            where T : class, IMetadataProvider
        {
            // A type mismatch gives null, the same result as a failed lookup.
            return reference.TryGetObject() as T;
        }

        /// <summary>
        /// Tries to get the object using the specified resolver.
        /// </summary>
        /// <param name="resolver">Resolves the reference by loading the referenced data.</param>
        public static IMetadataProvider TryGetObject(this IObjectReference reference, IObjectReferenceResolver resolver)
        {
            if (reference == null)
            {
                return null;
            }
            // Transient references are never looked up and always give null.
            if (reference.IsTransient)
            {
                return null;
            }

            if (resolver == null)
            {
                return null;
            }

            // Resolver exceptions are swallowed, so a failure looks the same as not finding the
            // object.
            try
            {
                var model = resolver.Find<IMetadataProvider>(reference);
                if (model != null)
                {
                    return model;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Tries to get the object using the specified resolver as <typeparamref name="T"/>.
        /// </summary>
        public static T TryGetObject<T>(this IObjectReference reference, IObjectReferenceResolver resolver)
            where T : class, IMetadataProvider
        {
            return reference.TryGetObject(resolver) as T;
        }
    }
}
