namespace Alrinor.Sprout.Dom.Bim
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    #region (variatoR)
    [MetadataType(typeof(IfcModelMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class IfcModel : Groupable, IIfcModel, IEquatable<IfcModel>
    {
        private static readonly EqualsBuilder<IfcModel> EqualsBuilder;

        private static readonly HashCodeBuilder<IfcModel> HashCodeBuilder;

        [DataMember(Name = "n")] private string name;

        public string Name
        {
            get { return name; }

            set
            {
                ThrowIfReadOnly();
                name = value;
            }
        }

        [DataMember(Name = "d")] private string description;

        public string Description
        {
            get { return description; }

            set
            {
                ThrowIfReadOnly();
                description = value;
            }
        }

        [DataMember(Name = "dt")] private DateTime dateTime;

        public DateTime DateTime
        {
            get { return dateTime; }

            set
            {
                ThrowIfReadOnly();
                dateTime = value;
            }
        }

        [DataMember(Name = "il")] private string implementationLevel;

        public string ImplementationLevel
        {
            get { return implementationLevel; }

            set
            {
                ThrowIfReadOnly();
                implementationLevel = value;
            }
        }

        [DataMember(Name = "ar")] private string author;

        public string Author
        {
            get { return author; }

            set
            {
                ThrowIfReadOnly();
                author = value;
            }
        }

        [DataMember(Name = "o")] private string organization;

        public string Organization
        {
            get { return organization; }

            set
            {
                ThrowIfReadOnly();
                organization = value;
            }
        }

        [DataMember(Name = "pv")] private string preprocessorVersion;

        public string PreprocessorVersion
        {
            get { return preprocessorVersion; }

            set
            {
                ThrowIfReadOnly();
                preprocessorVersion = value;
            }
        }

        [DataMember(Name = "os")] private string originatingSystem;

        public string OriginatingSystem
        {
            get { return originatingSystem; }

            set
            {
                ThrowIfReadOnly();
                originatingSystem = value;
            }
        }

        [DataMember(Name = "at")] private string authorization;

        public string Authorization
        {
            get { return authorization; }

            set
            {
                ThrowIfReadOnly();
                authorization = value;
            }
        }

        [DataMember(Name = "fsa")] private string fileSchema;

        public string FileSchema
        {
            get { return fileSchema; }

            set
            {
                ThrowIfReadOnly();
                fileSchema = value;
            }
        }

        [DataMember(Name = "P")] private IIfcObject project;

        public IIfcObject Project
        {
            get { return project; }

            set
            {
                ThrowIfReadOnly();
                project = value;
            }
        }

        [DataMember(Name = "t")] private Matrix4D transform = Matrix4D.Identity;

        public Matrix4D Transform
        {
            get { return transform; }

            set
            {
                ThrowIfReadOnly();
                transform = value;
            }
        }

        #endregion

        #region class properties

        [DataMember(Name = "tn")] private List<string> typeNames = new List<string>();

        public List<string> TypeNames
        {
            get { return typeNames; }

            private set
            {
                ThrowIfReadOnly();
                typeNames = value;
            }
        }

        [DataMember(Name = "an")] private List<string> argumentNames = new List<string>();

        public List<string> ArgumentNames
        {
            get { return argumentNames; }
        }

        [DataMember(Name = "OJ")] private List<IIfcObject> objects;

        public List<IIfcObject> Objects
        {
            get { return objects; }

            set
            {
                ThrowIfReadOnly();
                objects = value;
            }
        }

        #endregion

        public bool Equals(IfcModel other)
        {
            return base.Equals((Groupable) other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IfcModel);
        }

        public bool Equals(IIfcRoot other)
        {
            return IfcRootMetadata.AreEqual(this, other);
        }

        public bool Equals(IIfcModel other)
        {
            return IfcModelMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public IfcModel AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        public IfcModel AsConstant()
        {
            MakeConstant();

            return this;
        }

        public IfcModel CreateWritableClone()
        {
            return new IfcModel(this);
        }

        static IfcModel()
        {
            #region (constant)

            HashCodeBuilder = new HashCodeBuilder<IfcModel>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.DateTime)
                .Include(x => x.ImplementationLevel)
                .Include(x => x.Author)
                .Include(x => x.Organization)
                .Include(x => x.PreprocessorVersion)
                .Include(x => x.OriginatingSystem)
                .Include(x => x.Authorization)
                .Include(x => x.FileSchema)
                .Include(x => x.Project)
                .Include(x => x.Transform)
                .Compile();

            EqualsBuilder = new EqualsBuilder<IfcModel>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.DateTime)
                .Include(x => x.ImplementationLevel)
                .Include(x => x.Author)
                .Include(x => x.Organization)
                .Include(x => x.PreprocessorVersion)
                .Include(x => x.OriginatingSystem)
                .Include(x => x.Authorization)
                .Include(x => x.FileSchema)
                .Include(x => x.Project)
                .Include(x => x.Transform)
                .Compile();

            #endregion
        }

        public IfcModel()
        {
            #region (variatoR2)

            Initialize();

            #endregion
        }

        public IfcModel(IfcModel other)
        {
            #region (variatoR3)

            CloneFrom(other);
            Initialize();

            #endregion
        }

        #region (randomizeR)

        [NonSerialized] private FastLazy<Dictionary<string, int>> typeNameMap;
        [NonSerialized] private FastLazy<Dictionary<string, int>> argumentNameMap;

        public int GetTypeId(string typeName)
        {
            return typeNameMap.Value.GetOrAdd(typeName, tn =>
            {
                var id = typeNames.Count;
                typeNames.Add(tn);
                return id;
            });
        }

        public int GetArgumentId(string argumentName)
        {
            return argumentNameMap.Value.GetOrAdd(argumentName, an =>
            {
                var id = argumentNames.Count;
                argumentNames.Add(an);
                return id;
            });
        }

        private Dictionary<string, int> BuildTypeNameMap()
        {
            var map = new Dictionary<string, int>();
            for (var i = 0; i < typeNames.Count; i++) { map.Add(typeNames[i], i); }
            return map;
        }

        private Dictionary<string, int> BuildArgumentNameMap()
        {
            var map = new Dictionary<string, int>();
            for (var i = 0; i < argumentNames.Count; i++) { map.Add(argumentNames[i], i); }
            return map;
        }

        [OnDeserialized]
        private void Initialize(StreamingContext context = default(StreamingContext))
        {
            typeNameMap = new FastLazy<Dictionary<string, int>>(BuildTypeNameMap);
            argumentNameMap = new FastLazy<Dictionary<string, int>>(BuildArgumentNameMap);
        }

        #endregion
    }
}
