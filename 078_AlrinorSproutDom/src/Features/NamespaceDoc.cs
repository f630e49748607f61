#region

using System;

#endregion

namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// Sprout.Dom (Document Object Model) namespace holds the engineering features according to their layer (discipline)
    /// </summary>
    class NamespaceDoc {
    }
}
