/*
 * Holds string constants used as shared keys; the value of each constant is identical to its own
 * name, so callers share one spelling.
 */
using System.Reflection;

namespace SelviZa.CloudWorx.UIFramework.Interface
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ICuRenderingModelNamedKeys
    {
        public const string Clipping = "Clipping";
        public const string ClipManager = "ClipManager";
        public const string ClashManager = "ClashManager";
        public const string ClusterBox = "ClusterBox";
        public const string TruSpaceState = "TruSpaceState";
    }
}
