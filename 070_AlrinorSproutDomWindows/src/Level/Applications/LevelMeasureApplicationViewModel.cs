using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Dom.Windows.Level.Applications
{
    /// <summary>
    /// Represents a level measure application.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelMeasureApplicationMetadata))]
    public class LevelMeasureApplicationViewModel : ApplicationEntityViewModel, ILevelMeasureApplication, IEquatable<ILevelMeasureApplication>
    {
        private String name;
        private List<ILevelMeasurement> measurements;
        /// <summary>
        /// Constructor.
        /// </summary>
        public LevelMeasureApplicationViewModel(LevelMeasureApplication boxedObject)
            : this()
        {
            if(boxedObject == null)
                throw new ArgumentNullException("value");
            BoxedObject = boxedObject;
        }
        protected LevelMeasureApplicationViewModel()
        {
            this.measurements = new List<ILevelMeasurement>();
        }
        public new String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if(Equals(value, this.name))
                    return;
                this.name = value;
                RaisePropertyChangedEvent("Name");
            }
        }
        public List<ILevelMeasurement> Measurements
        {
            get
            {
                return this.measurements;
            }
            private set
            {
                if(!Equals(value, this.measurements))
                {
                    this.measurements = value;
                    RaisePropertyChangedEvent("Measurements");
                }
            }
        }
        public Boolean Equals(ILevelMeasureApplication other)
        {
            return LevelMeasureApplicationMetadata.AreEqual(this, other);
        }
    }
}
