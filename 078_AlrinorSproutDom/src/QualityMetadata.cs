using System;

namespace Alrinor.Sprout.Dom
{
#pragma warning disable 1591
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class QualityMetadata : Alrinor.Sprout.Model.MetadataObject
    {
        private static Lazy<System.Collections.Generic.IDictionary<System.String, Alrinor.Sprout.Model.IPropertyMetadata>> properties = new Lazy<System.Collections.Generic.IDictionary<System.String, Alrinor.Sprout.Model.IPropertyMetadata>>(()=>new System.Collections.Generic.Dictionary<System.String, Alrinor.Sprout.Model.IPropertyMetadata>(){{"Q11",new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IQuality,System.Double>("Q11", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)},{"Q12",new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IQuality,System.Double>("Q12", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)},{"Q13",new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IQuality,System.Double>("Q13", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)},{"Q22",new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IQuality,System.Double>("Q22", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)},{"Q23",new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IQuality,System.Double>("Q23", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)},{"Q33",new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IQuality,System.Double>("Q33", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)},{"MeanError",new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IQuality,System.Double>("MeanError", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)}});
        private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.IQuality> EqualsBuilder =
            new Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.IQuality>().Include(a => a.MeanError)
            .Include(a => a.Q11).Include(a => a.Q12).Include(a => a.Q13).Include(a => a.Q22).Include(a => a.Q23).Include(a => a.Q33).Compile();

        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties => properties.Value;
        public override System.Type DomType => typeof(Alrinor.Sprout.Dom.Quality);
        public override System.Type InterfaceType => typeof(Alrinor.Sprout.Dom.IQuality);

        public static Boolean AreEqual(Alrinor.Sprout.Dom.IQuality a, Alrinor.Sprout.Dom.IQuality b)
        {
            return QualityMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return QualityMetadata.AreEqual(a as Alrinor.Sprout.Dom.IQuality, b as Alrinor.Sprout.Dom.IQuality);
        }
    }
#pragma warning restore 1591
}
