using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Alrinor.Spider.SpiderBasics
{
    public sealed class SpiderRoverEventStatus : IMessage<SpiderRoverEventStatus>, IMessage, IEquatable<SpiderRoverEventStatus>, IDeepCloneable<SpiderRoverEventStatus>, IBufferMessage
    {
        private UnknownFieldSet _unknownFields;
        private static readonly MessageParser<SpiderRoverEventStatus> _parser = new MessageParser<SpiderRoverEventStatus>((Func<SpiderRoverEventStatus>)(() => new SpiderRoverEventStatus()));
        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<SpiderRoverEventStatus> Parser
        {
            get
            {
                return SpiderRoverEventStatus._parser;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get
            {
                return SpiderRoverEventStatusReflection.Descriptor.MessageTypes[0];
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get
            {
                return SpiderRoverEventStatus.Descriptor;
            }
        }

        public const int RoverStatusFieldNumber = 1;
        private SpiderRtkRoverStatus roverStatus_;

        public const int RoverCountFieldNumber = 2;
        private int roverCount_;

        public const int RejectedClientsFieldNumber = 3;
        private string rejectedClients_ = "";

        public const int TargetCoordinateSystemNameFieldNumber = 4;
        private string targetCoordinateSystemName_ = "";

        public const int TargetCoordinateSystemIdFieldNumber = 5;
        private int targetCoordinateSystemId_;

        public const int GridIdFieldNumber = 6;
        private int gridId_;

        public const int DistanceFieldNumber = 7;
        private double distance_;

        public const int DeviceTokenFieldNumber = 8;
        private string deviceToken_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SpiderRoverEventStatus()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SpiderRoverEventStatus(SpiderRoverEventStatus other)
          : this()
        {
            this.roverStatus_ = other.roverStatus_ != null ? other.roverStatus_.Clone() : (SpiderRtkRoverStatus)null;
            this.roverCount_ = other.roverCount_;
            this.rejectedClients_ = other.rejectedClients_;
            this.targetCoordinateSystemName_ = other.targetCoordinateSystemName_;
            this.targetCoordinateSystemId_ = other.targetCoordinateSystemId_;
            this.gridId_ = other.gridId_;
            this.distance_ = other.distance_;
            this.deviceToken_ = other.deviceToken_;
            this._unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SpiderRoverEventStatus Clone()
        {
            return new SpiderRoverEventStatus(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public SpiderRtkRoverStatus RoverStatus
        {
            get
            {
                return this.roverStatus_;
            }
            set
            {
                this.roverStatus_ = value;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int RoverCount
        {
            get
            {
                return this.roverCount_;
            }
            set
            {
                this.roverCount_ = value;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string RejectedClients
        {
            get
            {
                return this.rejectedClients_;
            }
            set
            {
                this.rejectedClients_ = ProtoPreconditions.CheckNotNull<string>(value, nameof(value));
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string TargetCoordinateSystemName
        {
            get
            {
                return this.targetCoordinateSystemName_;
            }
            set
            {
                this.targetCoordinateSystemName_ = ProtoPreconditions.CheckNotNull<string>(value, nameof(value));
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int TargetCoordinateSystemId
        {
            get
            {
                return this.targetCoordinateSystemId_;
            }
            set
            {
                this.targetCoordinateSystemId_ = value;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int GridId
        {
            get
            {
                return this.gridId_;
            }
            set
            {
                this.gridId_ = value;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public double Distance
        {
            get
            {
                return this.distance_;
            }
            set
            {
                this.distance_ = value;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string DeviceToken
        {
            get
            {
                return this.deviceToken_;
            }
            set
            {
                this.deviceToken_ = ProtoPreconditions.CheckNotNull<string>(value, nameof(value));
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return this.Equals(other as SpiderRoverEventStatus);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(SpiderRoverEventStatus other)
        {
            if (other == null)
                return false;
            if (object.ReferenceEquals((object)other, (object)this))
                return true;
            if (!object.Equals((object)this.RoverStatus, (object)other.RoverStatus))
                return false;
            if (this.RoverCount != other.RoverCount)
                return false;
            if (this.RejectedClients != other.RejectedClients)
                return false;
            if (this.TargetCoordinateSystemName != other.TargetCoordinateSystemName)
                return false;
            if (this.TargetCoordinateSystemId != other.TargetCoordinateSystemId)
                return false;
            if (this.GridId != other.GridId)
                return false;
            if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(this.Distance, other.Distance))
                return false;
            if (this.DeviceToken != other.DeviceToken)
                return false;
            return object.Equals((object)this._unknownFields, (object)other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int num = 1;
            if (this.roverStatus_ != null)
                num ^= this.RoverStatus.GetHashCode();
            if (this.RoverCount != 0)
                num ^= this.RoverCount.GetHashCode();
            if (this.RejectedClients.Length != 0)
                num ^= this.RejectedClients.GetHashCode();
            if (this.TargetCoordinateSystemName.Length != 0)
                num ^= this.TargetCoordinateSystemName.GetHashCode();
            if (this.TargetCoordinateSystemId != 0)
                num ^= this.TargetCoordinateSystemId.GetHashCode();
            if (this.GridId != 0)
                num ^= this.GridId.GetHashCode();
            if (this.Distance != 0.0)
                num ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(this.Distance);
            if (this.DeviceToken.Length != 0)
                num ^= this.DeviceToken.GetHashCode();
            if (this._unknownFields != null)
                num ^= this._unknownFields.GetHashCode();
            return num;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString((IMessage)this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage((IMessage)this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (this.roverStatus_ != null)
            {
                output.WriteRawTag((byte)10);
                output.WriteMessage((IMessage)this.RoverStatus);
            }
            if (this.RoverCount != 0)
            {
                output.WriteRawTag((byte)16);
                output.WriteInt32(this.RoverCount);
            }
            if (this.RejectedClients.Length != 0)
            {
                output.WriteRawTag((byte)26);
                output.WriteString(this.RejectedClients);
            }
            if (this.TargetCoordinateSystemName.Length != 0)
            {
                output.WriteRawTag((byte)34);
                output.WriteString(this.TargetCoordinateSystemName);
            }
            if (this.TargetCoordinateSystemId != 0)
            {
                output.WriteRawTag((byte)40);
                output.WriteInt32(this.TargetCoordinateSystemId);
            }
            if (this.GridId != 0)
            {
                output.WriteRawTag((byte)48);
                output.WriteInt32(this.GridId);
            }
            if (this.Distance != 0.0)
            {
                output.WriteRawTag((byte)57);
                output.WriteDouble(this.Distance);
            }
            if (this.DeviceToken.Length != 0)
            {
                output.WriteRawTag((byte)66);
                output.WriteString(this.DeviceToken);
            }
            if (this._unknownFields == null)
                return;
            this._unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int num = 0;
            if (this.roverStatus_ != null)
                num += 1 + CodedOutputStream.ComputeMessageSize((IMessage)this.RoverStatus);
            if (this.RoverCount != 0)
                num += 1 + CodedOutputStream.ComputeInt32Size(this.RoverCount);
            if (this.RejectedClients.Length != 0)
                num += 1 + CodedOutputStream.ComputeStringSize(this.RejectedClients);
            if (this.TargetCoordinateSystemName.Length != 0)
                num += 1 + CodedOutputStream.ComputeStringSize(this.TargetCoordinateSystemName);
            if (this.TargetCoordinateSystemId != 0)
                num += 1 + CodedOutputStream.ComputeInt32Size(this.TargetCoordinateSystemId);
            if (this.GridId != 0)
                num += 1 + CodedOutputStream.ComputeInt32Size(this.GridId);
            if (this.Distance != 0.0)
                num += 9;
            if (this.DeviceToken.Length != 0)
                num += 1 + CodedOutputStream.ComputeStringSize(this.DeviceToken);
            if (this._unknownFields != null)
                num += this._unknownFields.CalculateSize();
            return num;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(SpiderRoverEventStatus other)
        {
            if (other == null)
                return;
            if (other.roverStatus_ != null)
            {
                if (this.roverStatus_ == null)
                    this.RoverStatus = new SpiderRtkRoverStatus();
                this.RoverStatus.MergeFrom(other.RoverStatus);
            }
            if (other.RoverCount != 0)
                this.RoverCount = other.RoverCount;
            if (other.RejectedClients.Length != 0)
                this.RejectedClients = other.RejectedClients;
            if (other.TargetCoordinateSystemName.Length != 0)
                this.TargetCoordinateSystemName = other.TargetCoordinateSystemName;
            if (other.TargetCoordinateSystemId != 0)
                this.TargetCoordinateSystemId = other.TargetCoordinateSystemId;
            if (other.GridId != 0)
                this.GridId = other.GridId;
            if (other.Distance != 0.0)
                this.Distance = other.Distance;
            if (other.DeviceToken.Length != 0)
                this.DeviceToken = other.DeviceToken;
            this._unknownFields = UnknownFieldSet.MergeFrom(this._unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage((IMessage)this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0U)
            {
                uint num1 = tag;
                uint num2 = num1;
                switch (num2)
                {
                    case 10:
                        if (this.roverStatus_ == null)
                            this.RoverStatus = new SpiderRtkRoverStatus();
                        input.ReadMessage((IMessage)this.RoverStatus);
                        continue;
                    case 16:
                        this.RoverCount = input.ReadInt32();
                        continue;
                    case 26:
                        this.RejectedClients = input.ReadString();
                        continue;
                    case 34:
                        this.TargetCoordinateSystemName = input.ReadString();
                        continue;
                    case 40:
                        this.TargetCoordinateSystemId = input.ReadInt32();
                        continue;
                    case 48:
                        this.GridId = input.ReadInt32();
                        continue;
                    case 57:
                        this.Distance = input.ReadDouble();
                        continue;
                    case 66:
                        this.DeviceToken = input.ReadString();
                        continue;
                    default:
                        this._unknownFields = UnknownFieldSet.MergeFieldFrom(this._unknownFields, ref input);
                        continue;
                }
            }
        }
    }
}
