namespace Alrinor.Sprout.Dom.Gnss
{
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAntennaMetadata))]
    public sealed class GNSSAntenna : Entity, IGNSSAntenna, IMetadataProvider, IEquatable<IGNSSAntenna>, IEquatable<GNSSAntenna>
    {
        public const string SystemDefaultAntennaCalibrationAgency = "Alrinor";

        private static EqualsBuilder<GNSSAntenna> EqualsBuilder;

        private static HashCodeBuilder<GNSSAntenna> HashCodeBuilder;

        [DataMember(Name = "igsn")]
        private string iGSName;

        [DataMember(Name = "sn")]
        private string serialNumber;

        [DataMember(Name = "c")]
        private List<IGNSSAntennaCalibration> calibrations = new List<IGNSSAntennaCalibration>();

        static GNSSAntenna()
        {
            EqualsBuilder = new EqualsBuilder<GNSSAntenna>()
                .Include(x => x.IGSName)
                .Include(x => x.SerialNumber)
                .Include(x => x.Calibrations)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<GNSSAntenna>()
                .Include(x => x.IGSName)
                .Include(x => x.SerialNumber)
                .Include(x => x.Calibrations)
                .Compile();
        }

        public GNSSAntenna(string igsName)
        {
            if (string.IsNullOrEmpty(igsName))
            {
                throw new ArgumentNullException("igsName");
            }

            IGSName = NormalizeIGSName(igsName);

            return;
        }

        /// <summary>
        /// Creates a new <see cref="GNSSAntenna"/> instance from the specified <paramref name="gnssAntennaInfo"/>.
        /// </summary>
        /// <param name="gnssAntennaInfo"><see cref="IGNSSAntennaInfo"/> instance to use when creating the new instance.</param>
        /// <exception cref="ArgumentNullException">Thrown when the specified <paramref name="gnssAntennaInfo"/> is null.</exception>
        public GNSSAntenna(IGNSSAntennaInfo gnssAntennaInfo)
        {
            if (gnssAntennaInfo != null)
            {
                IGSName = gnssAntennaInfo.IGSName;
                SerialNumber = gnssAntennaInfo.SerialNumber;
            }
            else
            {
                throw new ArgumentNullException("gnssAntennaInfo");
            }
        }

        /// <summary>
        /// Creates a <see cref="Dictionary{IGNSSAntenna, List{IGNSSAntenna}}"/> instance containing key/value
        /// pairs where the key is an antenna instance used to lookup a collection of antennas in the specified
        /// <paramref name="antennas"/> collection. 
        /// </summary>
        /// <remarks>
        /// Creating the antenna lookup improves performance compared to using LINQ on <see cref="IGNSSAntenna"/>
        /// collections to find a set of antennas that match some criteria.
        /// </remarks>
        /// <param name="antennas">An <see cref="IEnumerable{IGNSSAntenna}"/> collection of <see cref="IGNSSAntenna"/>
        /// instances.
        /// </param>
        /// <returns>A <see cref="Dictionary{TKey, TValue}"/> instance containing key/value pairs where the key is
        /// an antenna instance that defines equality checks in the serial number + IGS name domain and the value
        /// is a collection of antennas.
        /// </returns>
        public static Dictionary<IGNSSAntenna, List<IGNSSAntenna>> CreateAntennaLookup(IEnumerable<IGNSSAntenna> antennas)
        {
            var result = new Dictionary<IGNSSAntenna, List<IGNSSAntenna>>(GNSSAntennaIGSNameSerialNumberComparer.Instance);

            if (antennas != null)
            {
                foreach (var antenna in antennas)
                {
                    result.Add(antenna, key => new List<IGNSSAntenna>(), antenna);
                }

                // Add anonymous (no serial number) and radome-less variations of all entries in the dictionary.
                foreach (var kvp in result.ToList())
                {
                    var anonymousKey = new GNSSAntenna(kvp.Key.IGSName);
                    if (!string.IsNullOrEmpty(kvp.Key.SerialNumber))
                    {
                        if (!result.ContainsKey(anonymousKey))
                        {
                            result.Add(anonymousKey, kvp.Value);
                        }
                    }

                    anonymousKey = new GNSSAntenna(IGSNameWithoutRadome(kvp.Key.IGSName));
                    if (!string.Equals(kvp.Key.IGSName, anonymousKey.IGSName))
                    {
                        if (!result.ContainsKey(anonymousKey))
                        {
                            result.Add(anonymousKey, kvp.Value);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the specified <paramref name="igsName"/> with the radome part removed.
        /// </summary>
        /// <param name="igsName">igs name that may contain radome part which should be removed.</param>
        /// <returns>IGS name without radome part</returns>
        public static string IGSNameWithoutRadome(string igsName)
        {
            if (!string.IsNullOrEmpty(igsName))
            {
                return igsName.Replace(" NONE", string.Empty).Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First();
            }

            return igsName;
        }

        /// <summary>
        /// Normalizes the specified <paramref name="igsName"/> by removing redundant whitespaces.
        /// </summary>
        /// <param name="igsName">igs name to normalize.</param>
        /// <returns>normalized IGS name.</returns>
        public static string NormalizeIGSName(string igsName)
        {
            if (!string.IsNullOrEmpty(igsName))
            {
                return string.Join(" ", igsName.Replace(" NONE", string.Empty).Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }

            return igsName;
        }
        
        /// <summary>
        /// Attempts to find a collection of antennas in the specified <paramref name="antennaLookup"/> collection.  When the 
        /// lookup is successful, specified <paramref name="antennas"/> paramater contains the collection of found antennas.
        /// </summary>
        /// <param name="antennaLookup">A <see cref="Dictionary{IGNSSAntenna, List{IGNSSAntenna}}"/> lookup to use when searching 
        /// for antennas.</param>
        /// <param name="antennaInfo"><see cref="IGNSSAntennaInfo"/> instance containing information on the antenna to do 
        /// the look up for in the specified <paramref name="antennaLookup"/> dictionary.</param>
        /// <param name="antennas"><see cref="List{IGNSSAntenna}"/> instance containing collection of antennas matching the
        /// specified antena info; null when the look up has failed.</param>
        /// <returns>True if the look up succeeded (the <paramref name="antennas"/> parameter contains the collection of antennas).
        /// False otherwise.</returns>
        /// <remarks>
        /// Look up is performed in several steps. 
        /// 1. An instance of <see cref="GNSSAntenna"/> is created from the <paramref name="antennaInfo"/> and used as the
        /// IGSName plus serial number key for the first look up attempt.
        /// 2. If this attempt fails and the antenna info contains a serial number, a look up using the anonymous (without serial number)
        /// antenna instance is performed.  This anonymous antenna instance is created from the <paramref name="antennaInfo"/> IGSName
        /// property.
        /// 3. If the antenna info does not contain a serial number or the second look up attempt fails, a third look up attempt is
        /// performed with the IGS name without the radome part.  This means that if the antena info instance contain IGS name
        /// ARP+P4 NONE the look up instance will use ARP+P4 as the IGS name.
        /// 4. If the third attempt fails, the antenna is considered to have no match and the method returns false.
        /// </remarks>
        /// <exception cref="ArgumentNullException">Thrown when the specified <paramref name="antennaLookup"/> is null.</exception>
        public static bool TryGetAntennas(Dictionary<IGNSSAntenna, List<IGNSSAntenna>> antennaLookup, IGNSSAntennaInfo antennaInfo, out List<IGNSSAntenna> antennas)
        {
            if (antennaLookup == null)
            {
                throw new ArgumentNullException("antennaLookup");
            }

            if (antennaInfo == null)
            {
                antennas = null;
                return false;
            }

            if (!antennaLookup.TryGetValue(new GNSSAntenna(antennaInfo), out antennas) || antennas.Count == 0)
            {
                if (string.IsNullOrEmpty(antennaInfo.SerialNumber) || !antennaLookup.TryGetValue(new GNSSAntenna(antennaInfo.IGSName), out antennas) || antennas.Count == 0)
                {
                    if (!antennaLookup.TryGetValue(new GNSSAntenna(IGSNameWithoutRadome(antennaInfo.IGSName)), out antennas) || antennas.Count == 0)
                    {
                        antennas = null;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Attempts to find a collection of antennas in the specified <paramref name="antennaLookup"/> collection.  When the 
        /// lookup is successful, specified <paramref name="antennas"/> paramater contains the collection of found antennas.
        /// </summary>
        /// <param name="antennaLookup">A <see cref="Dictionary{IGNSSAntenna, List{IGNSSAntenna}}"/> lookup to use when searching 
        /// for antennas.</param>
        /// <param name="antenna">An instance of <see cref="GNSSAntenna"/> that will be looked up in the specified 
        /// <paramref name="antennaLookup"/> collection.</param>
        /// <param name="antennas"><see cref="List{IGNSSAntenna}"/> instance containing collection of antennas matching the
        /// specified antenna.</param>
        /// <returns>True if the look up succeeded (the <paramref name="antennas"/> parameter contains the collection of antennas).
        /// False otherwise.</returns>
        /// <remarks>
        /// Look up is performed in the same steps as in
        /// <see cref="TryGetAntennas(Dictionary{IGNSSAntenna, List{IGNSSAntenna}}, IGNSSAntennaInfo, out List{IGNSSAntenna})"/>.
        /// </remarks>
        /// <exception cref="ArgumentNullException">Thrown when the specified <paramref name="antenna"/> is null.</exception>
        public static bool TryGetAntennas(Dictionary<IGNSSAntenna, List<IGNSSAntenna>> antennaLookup, GNSSAntenna antenna, out List<IGNSSAntenna> antennas)
        {
            if (antenna == null)
            {
                throw new ArgumentNullException("antenna");
            }

            return TryGetAntennas(
                antennaLookup,
                new GNSSAntennaInfo
                {
                    IGSName = antenna.IGSName,
                    SerialNumber = antenna.SerialNumber
                },
                out antennas);
        }
     
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntenna"/> class.
        /// </summary>
        public GNSSAntenna()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntenna"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public GNSSAntenna(GNSSAntenna other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets IGS name.
        /// </summary>
        public string IGSName
        {
            get
            {
                return this.iGSName;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotEmptyConstraint.ThrowIfNotSatisfied(value);
                this.iGSName = value;
            }
        }

        /// <summary>
        /// Gets or sets serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets antenna antenna calibrations.
        /// </summary>
        public List<IGNSSAntennaCalibration> Calibrations
        {
            get
            {
                return this.calibrations;
            }

            private set
            {
                this.ThrowIfReadOnly();
                this.calibrations = value;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="GNSSAntenna" /> is equal to the current <see cref="System.Object" />.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><see cref="bool" />.</returns>
        public bool Equals(GNSSAntenna other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns><see cref="bool" />.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSAntenna);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><see cref="bool" />.</returns>
        public bool Equals(IGNSSAntenna other)
        {
            return GNSSAntennaMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// As readonly.
        /// </summary>
        /// <returns>GNSSAntenna.</returns>
        public GNSSAntenna AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// As constant.
        /// </summary>
        /// <returns>GNSSAntenna.</returns>
        public GNSSAntenna AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates the writable clone.
        /// </summary>
        /// <returns>GNSSAntenna.</returns>
        public GNSSAntenna CreateWritableClone()
        {
            return new GNSSAntenna(this);
        }
    }
}
