using System.Reflection;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.CoClass;

namespace SelviZa.CloudWorx.Utils
{
    /// <summary>
    /// CyUtils::CwStorageUtils
    /// </summary>
    [global::System.Reflection.ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    public static class CwStorageUtils
    {
        /// <summary>
        /// creates a new tree node which references the objects of the input node.
        /// </summary>
        /// <param name="node">
        /// node reference which content shall be referenced.
        /// </param>
        /// <returns>
        /// a newly created tree node or null
        /// </returns>
        public static ICwNode CreateShortcut(ICwNode node)
        {
            // The cast throws InvalidCastException for an ICwNode that is not a CwNode.
            CmDbRef destRef = ((CwNode)node).NodeRef;
            if (destRef.IsNull)
                return null;

            CmDbRef shortcutref;
            if (!CmHierModel.CreateShortcut(destRef, out shortcutref))
                return null;

            // The new node has the same owner as the source node.
            return new CwNode(((CwNode)node).Owner, shortcutref);
        }

        /// <summary>
        /// creates a tree node which references the objects of the input node.
        /// <br/>The difference to a shortcut to this clone is that there are
        /// <br/>individual viewpoint settings. This action is only defined for
        /// <br/>modelspaces.
        /// </summary>
        /// <param name="node">
        /// node reference which modelspace content shall be cloned.
        /// </param>
        /// <returns>
        /// a newly created tree node or null
        /// </returns>
        public static ICwNode CreateModelspaceView(ICwNode node)
        {
            // The cast throws InvalidCastException for an ICwNode that is not a CwNode.
            CmDbRef destRef = ((CwNode)node).NodeRef;
            if (destRef.IsNull)
                return null;

            CmDbRef shortcutref;
            if (!CmHierModel.CreateModelSpaceView(destRef, out shortcutref))
                return null;

            return new CwNode(((CwNode)node).Owner, shortcutref);
        }

        /// <summary>
        /// renames the object to which the input node refers.
        /// </summary>
        /// <param name="node">
        /// node to rename.
        /// </param>
        /// <param name="name">
        /// new name.
        /// </param>
        public static void Rename(ICwNode node, string name)
        {
            // A node with a null reference is skipped without an error, and the result of
            // RenameObject is not checked, so callers get no sign of failure.
            CmDbRef oldRef = ((CwNode)node).NodeRef;
            if (!oldRef.IsNull)
                CmHierModel.RenameObject(oldRef, name);
        }
    } // CwStorageUtils
} // SelviZa.CloudWorx.Utils
