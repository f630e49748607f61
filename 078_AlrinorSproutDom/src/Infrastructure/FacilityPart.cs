namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.Runtime.Serialization;
    

    
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model;
    
    using System.CodeDom.Compiler;


    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(FacilityPartMetadata))]
    public abstract class FacilityPart : Groupable, IFacilityPart, IEquatable<FacilityPart>
    {

        

        [DataMember(Name = "n")]
        private string name;

                
        [DataMember(Name = "d")]
        private string description;

                
        [DataMember(Name = "dt")]
        private DateTime dateTime;


        #region constructors


        protected FacilityPart ()
        {
        
        }


        protected FacilityPart (FacilityPart other)
        {
			
            this.CloneFrom (other);
        }




        #endregion


        #region properties


        public string Name
        {
            get
            {
                // getter
                return this.name;
            }

            set
            {
                // setter
                this.ThrowIfReadOnly ();
                this.name = value;
            }
        }

        public string Description
        {
            get
            {
                // getter
                return this.description;
            }

            set
            {
                // setter
                this.ThrowIfReadOnly ();
                this.description = value;
            }
        }

        public DateTime DateTime
        {
            get
            {
                // getter
                return this.dateTime;
            }

            set
            {
                // setter
                this.ThrowIfReadOnly ();
                this.dateTime = value;
            }
        }



        #endregion



        #region methods

        public bool Equals (FacilityPart other)
        {
            if ( base.Equals (other) )
            {
                return EqualsBuilder.AreEqual (this, other);
            }

            return false;
        }

        public override bool Equals (object obj)
        {
            return this.Equals (obj as FacilityPart);
        }


        public bool Equals (IFacilityPart other)
        {
            return FacilityPartMetadata.AreEqual (this, other);
        }


        public override int GetHashCode ()
        {
            return HashCodeBuilder.ComputeHashCode (this, base.GetHashCode ());
        }

        #endregion

        private static readonly EqualsBuilder<FacilityPart> EqualsBuilder =
            new EqualsBuilder<FacilityPart> ().
            
            Include (x => x.Name).
            
            Include (x => x.Description).
            
            Include (x => x.DateTime).
            Compile ();


        private static readonly HashCodeBuilder<FacilityPart> HashCodeBuilder =
            new HashCodeBuilder<FacilityPart> ().
            
            Include (x => x.Name).
            
            Include (x => x.Description).
            
            Include (x => x.DateTime).
            Compile ();
    }
}
