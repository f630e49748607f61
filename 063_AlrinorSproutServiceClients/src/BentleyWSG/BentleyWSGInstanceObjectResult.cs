/*
 * Plain data holders: one instance record with class, schema, identifier and untyped properties,
 * and a wrapper holding a list of them.
 */
namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    internal sealed class BentleyWSGInstanceObjectResult
    {
        public String ClassName { get; set; }
        public String InstanceId { get; set; }
        /// <summary>
        /// Typed as Object, so readers must cast or inspect its runtime type.
        /// </summary>
        public Object Properties { get; set; }
        public String SchemaName { get; set; }
    }

    internal sealed class BentleyWSGInstanceObjectResultList
    {
        /// <summary>
        /// Null until assigned, since no list is created here.
        /// </summary>
        public List<BentleyWSGInstanceObjectResult> Instances { get; set; }
    }
}
