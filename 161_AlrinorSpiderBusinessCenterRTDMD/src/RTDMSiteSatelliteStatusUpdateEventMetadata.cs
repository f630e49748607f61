using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    #region Proxies

    /// <summary>
    /// Metadata class for DTO class [ RTDMSiteSatelliteStatusUpdateEvent ]. 
    /// Provides property metadata and equality comparison.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]  
    [System.Serializable]
    public sealed class RTDMSiteSatelliteStatusUpdateEventMetadata : MetadataObject
    {
        private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static Alrinor.Sprout.Utility.EqualsBuilder<IRTDMSiteSatelliteStatusUpdateEvent> EqualsBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="RTDMSiteSatelliteStatusUpdateEventMetadata" /> class.
        /// </summary>
        public RTDMSiteSatelliteStatusUpdateEventMetadata()
        {
        }

        /// <summary>
        /// Static properties initialization.
        /// </summary>
        static RTDMSiteSatelliteStatusUpdateEventMetadata()
        {
			EqualsBuilder =
				new Alrinor.Sprout.Utility.EqualsBuilder<IRTDMSiteSatelliteStatusUpdateEvent>()
					.Include(e => e.EpochTime)
					.Include(e => e.Satellites)
					.Compile();


			properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        #region Metadata

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }


        /// <summary>
        /// Gets the DOM object type for which this instance computes properties.
        /// The DOM object type follows the naming convention "classname"
        /// </summary>
        /// <value>The type of the DOM.</value>
        public override System.Type DomType
        {
            get { return typeof(RTDMSiteSatelliteStatusUpdateEvent); }
        }

        /// <summary>
        /// Gets the Interface type for this metadata
        /// </summary>
        /// <value>The type of the interface.</value>
        public override System.Type InterfaceType
        {
            get { return typeof(IRTDMSiteSatelliteStatusUpdateEvent); }
        }
        #endregion Metadata

		public static bool AreEqual(IRTDMSiteSatelliteStatusUpdateEvent a, IRTDMSiteSatelliteStatusUpdateEvent b)
        {
			return EqualsBuilder.AreInterfaceEqual(a,b);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="a">The object to compare with the current object.</param>
        /// <param name="b">The object to compare with the current object.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
        /// </returns>    
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRTDMSiteSatelliteStatusUpdateEvent, b as IRTDMSiteSatelliteStatusUpdateEvent);
        }
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var propsMetadata = new Dictionary<string, IPropertyMetadata>();


            propsMetadata.Add("EpochTime", 
                new PropertyMetadata<IRTDMSiteSatelliteStatusUpdateEvent, System.DateTime>("EpochTime", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.IsoFormatPreciseMilliSeconds),
                    CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false)
                );
            propsMetadata.Add("Satellites", 
                new PropertyMetadata<IRTDMSiteSatelliteStatusUpdateEvent, List<RTDMSatelliteStatus>>("Satellites", null,
                    CheckedConstraints<List<RTDMSatelliteStatus>>.Empty, EnforcedConstraints<List<RTDMSatelliteStatus>>.Empty, false)
                );

            return propsMetadata;    
        }
    }
    #endregion Proxies
}
