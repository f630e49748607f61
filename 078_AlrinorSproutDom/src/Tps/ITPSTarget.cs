/*
 * A TPS target setup that pairs an ITPSReflector with a ReflectorHeight.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(TPSTargetMetadata))]
    public interface ITPSTarget : ISetup, IMetadataProvider, IEquatable<ITPSTarget>
    {
        /// <summary>
        /// A reference, so several targets can share one reflector object.
        /// </summary>
        ITPSReflector Reflector { get; set; }
        double ReflectorHeight { get; set; }
    }
}
