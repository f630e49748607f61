namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Media;
    using Model;
    using Model.Constraints;
    using Utility;
    using System.CodeDom.Compiler;
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable()]
    public sealed class JobResultMetadata : MetadataObject {
        
        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }
        
        public override Type DomType {
            get {
                return typeof(JobResult);
            }
        }
        
        public override Type InterfaceType {
            get {
                return typeof(IJobResult);
            }
        }
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        private static EqualsBuilder<IJobResult> EqualsBuilder;
        
        public static bool AreEqual(IJobResult a, IJobResult b) {
            if ((EqualsBuilder.AreInterfaceEqual(a, b) && ResultMetadata.AreEqual(a, b))) {
                return true;
            }
            return false;
        }
        
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual((a as IJobResult), (b as IJobResult));
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IResult))) {
                    {
                        "State",
                        new PropertyMetadata<IJobResult, JobResultState>("State", null, CheckedConstraints<JobResultState>.Empty, EnforcedConstraints<JobResultState>.Empty, false)},
                    {
                        "JobId",
                        new PropertyMetadata<IJobResult, Guid>("JobId", null, CheckedConstraints<Guid>.Empty, EnforcedConstraints<Guid>.Empty, false)},
                    {
                        "AssetId",
                        new PropertyMetadata<IJobResult, Guid>("AssetId", null, CheckedConstraints<Guid>.Empty, EnforcedConstraints<Guid>.Empty, false)},
                    {
                        "JobResultKey",
                        new PropertyMetadata<IJobResult, string>("JobResultKey", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)},
                    {
                        "JobStarted",
                        new PropertyMetadata<IJobResult, DateTime>("JobStarted", new Model.Measures.DateTime(Model.Measures.DateTimeFormat.dateAndTime), CheckedConstraints<DateTime>.Empty, EnforcedConstraints<DateTime>.Empty, false)},
                    {
                        "JobDuration",
                        new PropertyMetadata<IJobResult, TimeSpan>("JobDuration", new Model.Measures.TimeSpan(Model.Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)},
                    {
                        "HostName",
                        new PropertyMetadata<IJobResult, string>("HostName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)},
                    {
                        "HostVersion",
                        new PropertyMetadata<IJobResult, VersionInfo>("HostVersion", null, CheckedConstraints<VersionInfo>.Empty, EnforcedConstraints<VersionInfo>.Empty, false)}};
        }
        
        static JobResultMetadata() {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder<IJobResult> builder = new EqualsBuilder<IJobResult>();
            ParameterExpression instance = Expression.Parameter(typeof(IJobResult), "x");
            EqualsBuilder = builder.Include(Expression.Lambda<Func<IJobResult, JobResultState>>(Expression.Property(instance, typeof(IJobResult).GetMethod("get_State")), new ParameterExpression[] {
                        instance})).Include(Expression.Lambda<Func<IJobResult, Guid>>(Expression.Property(instance, typeof(IJobResult).GetMethod("get_JobId")), new ParameterExpression[] {
                        instance})).Include(Expression.Lambda<Func<IJobResult, Guid>>(Expression.Property(instance, typeof(IJobResult).GetMethod("get_AssetId")), new ParameterExpression[] {
                        instance})).Include(Expression.Lambda<Func<IJobResult, string>>(Expression.Property(instance, typeof(IJobResult).GetMethod("get_JobResultKey")), new ParameterExpression[] {
                        instance})).Include(Expression.Lambda<Func<IJobResult, DateTime>>(Expression.Property(instance, typeof(IJobResult).GetMethod("get_JobStarted")), new ParameterExpression[] {
                        instance})).Include(Expression.Lambda<Func<IJobResult, TimeSpan>>(Expression.Property(instance, typeof(IJobResult).GetMethod("get_JobDuration")), new ParameterExpression[] {
                        instance})).Include(Expression.Lambda<Func<IJobResult, string>>(Expression.Property(instance, typeof(IJobResult).GetMethod("get_HostName")), new ParameterExpression[] {
                        instance})).Include(Expression.Lambda<Func<IJobResult, VersionInfo>>(Expression.Property(instance, typeof(IJobResult).GetMethod("get_HostVersion")), new ParameterExpression[] {
                        instance})).Compile();
        }
    }
}
