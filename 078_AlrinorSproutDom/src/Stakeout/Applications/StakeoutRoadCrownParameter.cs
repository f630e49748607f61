using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// class StakeoutRoadCrownParameter
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    [MetadataType(typeof(StakeoutRoadCrownParameterMetadata))]
    public sealed class StakeoutRoadCrownParameter : StakeoutRoadParameter, IStakeoutRoadCrownParameter, IEquatable<StakeoutRoadCrownParameter>
    {



        /// <summary>
        /// Default constructor. Should be used by end users only for provided properties with default initialization.
        /// </summary>
        public StakeoutRoadCrownParameter()
        {
        }

        /// <summary>
        /// Copying constructor.
        /// </summary>
        public StakeoutRoadCrownParameter(StakeoutRoadCrownParameter other)
        {
            CloneFrom(other);
        }

        [DataMemberAttribute(Name = "lsn")]
        private string leftStringlineName;

        public string LeftStringlineName { 
            get 
            {
                return leftStringlineName;
            } 
            set 
            {
                ThrowIfReadOnly();               
                leftStringlineName = value;                
            }  
        }

        

        [DataMemberAttribute(Name = "rsn")]
        private string rightStringlineName;

        public string RightStringlineName { 
            get 
            {
                return rightStringlineName;
            } 
            set 
            {
                this.ThrowIfReadOnly();               
                rightStringlineName = value;                
            }  
        }

        

        [DataMemberAttribute(Name = "msn")]
        private string middleStringlineName;

        public string MiddleStringlineName { 
            get 
            {
                return middleStringlineName;
            } 
            set 
            {
                ThrowIfReadOnly();               
                middleStringlineName = value;                
            }  
        }

        

        /// <summary>
        /// Equality implementation.
        /// </summary>
        public bool Equals(StakeoutRoadCrownParameter other)
        {
            return
                base.Equals(other) &&
                EqualsBuilder.AreEqual(this, other);

        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StakeoutRoadCrownParameter);
        }

        public bool Equals(IStakeoutRoadCrownParameter other)
        {
            return StakeoutRoadCrownParameterMetadata.AreEqual(this, other);
        }


        private static EqualsBuilder<StakeoutRoadCrownParameter> EqualsBuilder =
            new EqualsBuilder<StakeoutRoadCrownParameter>()
                .Include(obj => obj.LeftStringlineName)
                .Include(obj => obj.RightStringlineName)
                .Include(obj => obj.MiddleStringlineName)
                .Compile();

        /// <summary>
        /// Creates hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        private static HashCodeBuilder<StakeoutRoadCrownParameter> HashCodeBuilder =
            new HashCodeBuilder<StakeoutRoadCrownParameter>()
            .Include(obj => obj.LeftStringlineName)
        .Include(obj => obj.RightStringlineName)
        .Include(obj => obj.MiddleStringlineName)
           .Compile();






        /// <summary>
        /// Makes instance readonly. Blocks any operation of setters, but allows to call inner readonly domain objects.
        /// </summary>
        public StakeoutRoadCrownParameter AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes instance constant. Blocks any operation of setters.
        /// </summary>
        public StakeoutRoadCrownParameter AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates copy of this instance.
        /// </summary>
        public StakeoutRoadCrownParameter CreateWritableClone()
        {
            return new StakeoutRoadCrownParameter(this);
        }
    }
}
