using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;
namespace EVRILIX.UAV.MetaData
{
    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class Latitude
    {

        private LatitudeUom uomField;

        private bool uomFieldSpecified;

        private decimal valueField;

        [XmlAttribute()]
        public LatitudeUom uom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uomField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uomField = value;
            }
        }

        [XmlIgnore()]
        public bool uomSpecified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uomFieldSpecified;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uomFieldSpecified = value;
            }
        }

        [XmlText()]
        public decimal Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.valueField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.valueField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class Longitude
    {

        private LongitudeUom uomField;

        private bool uomFieldSpecified;

        private decimal valueField;

        [XmlAttribute()]
        public LongitudeUom uom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uomField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uomField = value;
            }
        }

        [XmlIgnore()]
        public bool uomSpecified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uomFieldSpecified;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uomFieldSpecified = value;
            }
        }

        [XmlText()]
        public decimal Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.valueField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.valueField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [XmlInclude(typeof(Lever))]
    [Serializable()]
    public class LengthValue
    {

        private EnumLengthUnit uomField;

        private bool uomFieldSpecified;

        private decimal valueField;

        [XmlAttribute()]
        public EnumLengthUnit uom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uomField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uomField = value;
            }
        }

        [XmlIgnore()]
        public bool uomSpecified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uomFieldSpecified;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uomFieldSpecified = value;
            }
        }

        [XmlText()]
        public decimal Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.valueField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.valueField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class Lever : LengthValue
    {
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class GenericFrame : Frame
    {

        private TimeAndPositionAndAttitude exposurePulseField;

        private double apertureField;

        private bool apertureFieldSpecified;

        private TimeValue integrationTimeField;

        public TimeAndPositionAndAttitude ExposurePulse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.exposurePulseField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.exposurePulseField = value;
            }
        }

        public double Aperture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.apertureField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.apertureField = value;
            }
        }

        [XmlIgnore()]
        public bool ApertureSpecified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.apertureFieldSpecified;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.apertureFieldSpecified = value;
            }
        }

        public TimeValue IntegrationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.integrationTimeField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.integrationTimeField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class RCDFrame : Frame
    {

        private TimeAndPositionAndAttitude midExposurePulseField;

        private string dataUriField;

        private ByteValue sizeField;

        private double apertureField;

        private TimeValue exposureTimeField;

        private bool nIRField;

        public TimeAndPositionAndAttitude MidExposurePulse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.midExposurePulseField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.midExposurePulseField = value;
            }
        }

        public string DataUri
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.dataUriField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.dataUriField = value;
            }
        }

        public ByteValue Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.sizeField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.sizeField = value;
            }
        }

        public double Aperture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.apertureField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.apertureField = value;
            }
        }

        public TimeValue ExposureTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.exposureTimeField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.exposureTimeField = value;
            }
        }

        [XmlAttribute()]
        public bool NIR
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.nIRField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.nIRField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [XmlInclude(typeof(GenericEvent))]
    [XmlInclude(typeof(UAVSensorEvent))]
    [XmlInclude(typeof(RCDEvent))]
    [Serializable()]
    public class Event
    {

        private string nameField;

        private int numberField;

        private string idField;

        [XmlAttribute()]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.nameField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        public int Number
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.numberField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.numberField = value;
            }
        }

        [XmlAttribute()]
        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.idField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.idField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class UAVSensorEvent : Event
    {
        private UAVSensorFrame[] uAVSensorFrameField;

        [XmlElement("UAVSensorFrame")]
        public UAVSensorFrame[] UAVSensorFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uAVSensorFrameField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uAVSensorFrameField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class GenericEvent : Event
    {

        private GenericFrame[] genericFrameField;

        [XmlElement("GenericFrame")]
        public GenericFrame[] GenericFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.genericFrameField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.genericFrameField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class RCDEvent : Event
    {

        private LengthValue averageTerrainHeightField;

        private RCDFrame[] frameField;

        public LengthValue AverageTerrainHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.averageTerrainHeightField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.averageTerrainHeightField = value;
            }
        }

        [XmlElement("Frame")]
        public RCDFrame[] Frame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frameField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frameField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [XmlInclude(typeof(GenericSensorRecording))]
    [XmlInclude(typeof(UAVSensorRecording))]
    [XmlInclude(typeof(RCDSensorRecording))]
    [Serializable()]
    public abstract class SensorRecording
    {
        private TimeAndPosition startField;

        private TimeAndPosition endField;

        private SensorDataType typeField;

        private string belongsToField;

        public TimeAndPosition Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.startField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.startField = value;
            }
        }

        public TimeAndPosition End
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.endField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.endField = value;
            }
        }

        [XmlAttribute()]
        public SensorDataType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.typeField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.typeField = value;
            }
        }

        [XmlAttribute()]
        public string BelongsTo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.belongsToField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.belongsToField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class UAVSensorRecording : SensorRecording
    {

        private UAVSensorEvent[] uAVSensorEventField;

        [XmlElement("UAVSensorEvent")]
        public UAVSensorEvent[] UAVSensorEvent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uAVSensorEventField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uAVSensorEventField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class GenericSensorRecording : SensorRecording
    {

        private GenericEvent[] genericEventField;

        [XmlElement("GenericEvent")]
        public GenericEvent[] GenericEvent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.genericEventField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.genericEventField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class RCDSensorRecording : SensorRecording
    {

        private RCDEvent[] eventField;

        [XmlElement("Event")]
        public RCDEvent[] Event
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.eventField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.eventField = value;
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/Mapping/RecordedData-0.1")]
    [Serializable()]
    public class Annotation
    {

        private TimeAndPosition timeAndPositionField;

        private string annotation1Field;

        private string annotationGroupField;

        public TimeAndPosition TimeAndPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.timeAndPositionField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.timeAndPositionField = value;
            }
        }

        [XmlElement("Annotation")]
        public string Annotation1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.annotation1Field;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.annotation1Field = value;
            }
        }

        public string AnnotationGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.annotationGroupField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.annotationGroupField = value;
            }
        }
    }
}
