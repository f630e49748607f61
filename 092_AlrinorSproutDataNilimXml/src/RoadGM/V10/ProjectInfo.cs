using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10;

[GeneratedCode("System.Xml", "4.7.2116.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
public class ProjectInfo
{
    private string projectNameField;

    private ProjectInfoCreatorInfo creatorInfoField;

    private DateTime createDateField;

    private ProjectInfoProjectPhase projectPhaseField;

    private string noteField;

    [XmlElement(Order = 0)]
    public string ProjectName
    {
        get
        {
            return projectNameField;
        }
        set
        {
            projectNameField = value;
        }
    }

    [XmlElement(Order = 1)]
    public ProjectInfoCreatorInfo CreatorInfo
    {
        get
        {
            return creatorInfoField;
        }
        set
        {
            creatorInfoField = value;
        }
    }

    [XmlElement(DataType = "date", Order = 2)]
    public DateTime CreateDate
    {
        get
        {
            return createDateField;
        }
        set
        {
            createDateField = value;
        }
    }

    [XmlElement(Order = 3)]
    public ProjectInfoProjectPhase ProjectPhase
    {
        get
        {
            return projectPhaseField;
        }
        set
        {
            projectPhaseField = value;
        }
    }

    [XmlElement(Order = 4)]
    public string Note
    {
        get
        {
            return noteField;
        }
        set
        {
            noteField = value;
        }
    }
}
