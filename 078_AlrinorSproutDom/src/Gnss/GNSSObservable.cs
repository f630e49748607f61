/*
 * Identifies a GNSS observable as a frequency band paired with an observable kind, parsed from or
 * printed as text of the form band/kind. The type converter calls the string constructor, so text
 * bound through component-model conversion follows the same fallback rules. Equality and hashing
 * use both enum fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [TypeConverter(typeof(GNSSObservableTypeConverter))]
    public struct GNSSObservable : IEquatable<GNSSObservable>
    {
        [DataMember(Name = "f")]
        public readonly FrequencyBand FrequencyBand;
        
        [DataMember(Name = "o")]
        public readonly ObservableKind Observable;

        public GNSSObservable(string gnssObservable)
        {
            if (string.IsNullOrEmpty(gnssObservable))
            {
                // Null and empty text both throw before any parsing takes place.
                throw new ArgumentNullException("gnssObservable");
            }

            // Only the first two segments are read, and anything after a second '/' is ignored.
            var splittedString = gnssObservable.Split('/');
            // A segment that Enum.TryParse rejects becomes Unknown instead of throwing, so text
            // with an unrecognised band still keeps a valid kind. A string with no '/' leaves
            // Observable as Unknown. TryParse also accepts numeric text.
            FrequencyBand = splittedString.Length > 0 && Enum.TryParse(splittedString[0], out FrequencyBand frequencyBand) ? frequencyBand : FrequencyBand.Unknown;
            Observable = splittedString.Length > 1 && Enum.TryParse(splittedString[1], out ObservableKind observableKind) ? observableKind : ObservableKind.Unknown;
        }

        public bool Equals(GNSSObservable other)
        {
            return FrequencyBand == other.FrequencyBand && Observable == other.Observable;
        }

        public override bool Equals(object obj)
        {
            return obj is GNSSObservable && Equals((GNSSObservable)obj);
        }
        
        [SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode", Justification = "I think ReSharper is wrong here")]
        [SuppressMessage("ReSharper", "Unity.PerformanceCriticalCodeInitializerInvocation", Justification = "This method is not intended to be used in performance-critical code")]
        public override int GetHashCode()
        {
            return FrequencyBand.GetHashCode() + 17 * Observable.GetHashCode();
        }

        public override string ToString()
        {
            // The band goes through the Enum helper, while the kind uses its default enum
            // ToString.
            return Enum<FrequencyBand>.ToString(FrequencyBand) + "/" + Observable;
        }

        public GNSSObservable(FrequencyBand frequencyBand, ObservableKind observable)
        {
            FrequencyBand = frequencyBand;
            Observable = observable;
        }
    }
}
