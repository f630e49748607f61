using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Maps schema GUIDs to serializable types.
    /// </summary>
    public interface IBinarySchemas
    {
        Type getType(Guid schema);
    }
}
