using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road
{
    /// <summary>
    /// This class has been auto generated from <see cref="Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionGroup" />.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionGroupMetadata))]
    public class CrossSectionGroupViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionGroup, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionGroup>
    {
        public CrossSectionGroupViewModel(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionGroup boxedObject): this()
        {
            if (boxedObject == null) 
                throw new ArgumentNullException(nameof(boxedObject));
            
            
            this.BoxedObject = boxedObject;
        }
        protected CrossSectionGroupViewModel()
        {
            this.crossSections = new List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection>();
        }
        private string name;
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (!object.Equals(value, this.name))
                {
                    

                    name = value;
                    RaisePropertyChangedEvent(nameof(Name));
                }
            }
        }
        
        private string description;
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (!object.Equals(value, this.description))
                {
                    

                    description = value;
                    RaisePropertyChangedEvent(nameof(Description));
                }
            }
        }
        
        private System.DateTime dateTime;
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }

            set
            {
                if (!object.Equals(value, this.dateTime))
                {
                    

                    dateTime = value;
                    RaisePropertyChangedEvent(nameof(DateTime));
                }
            }
        }
        
        /// <summary>
        ///  The CrossSections property represents the CrossSections associated with this group. 
        /// </summary>
        private List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection> crossSections;
        public List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection> CrossSections 
        { 
            get
            {  
                return this.crossSections;
            }
            private set
            {
                if (!object.Equals(value, this.crossSections))
                {
                    this.crossSections = value;
                    RaisePropertyChangedEvent(nameof(CrossSections));
                }
            }
        }
        
        public bool Equals(Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionGroup other)
        {
            return Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionGroupMetadata.AreEqual(this, other);
        }
    }
} // end of generated code
