namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ProjectMetadataMetadata))]
    public interface IProjectMetadata : IMetadataProvider, IEquatable<IProjectMetadata>
    {
        string Name { get; set; }
        string ApplicationVersion { get; set; }
        string Description { get; set; }
        byte[] PreviewImage { get; set; }
        bool IsPinned { get; set; }
        AxisAlignedBox Bounds { get; set; }
        DateTime Created { get; set; }
        DateTime LastModified { get; set; }
        string ProjectOwner { get; set; }
        string SurveyorName { get; set; }
        string SurveyorNumber { get; set; }
        string SurveyorEmail { get; set; }
        string Comments { get; set; }
        string Tags { get; set; }
        string CustomerId { get; set; }
        string CustomerContactPerson { get; set; }
        string CustomerContactNumber { get; set; }
        string CustomerEmail { get; set; }
        string CustomerSkype { get; set; }
        string CustomerWebsite { get; set; }
        IDictionary<double, double> EphemeralLeapSeconds { get; set; }
    }
}
