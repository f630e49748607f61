/*
 * Declares, within the HeXml16FileImport partial class, a private enum naming methods for locating
 * a GPS hidden point, plus an Unknown member.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        private enum GPSHiddenPointMethodType
        {
            /// <summary>
            /// Members take implicit values 0 through 5 in declaration order, so BearingAndDistance
            /// is the enum's default value, not Unknown.
            /// </summary>
            BearingAndDistance,
            BackwardBearingAndDistance,
            DoubleBearing,
            DoubleDistance,
            ChainageAndOffset,
            Unknown
        }
    }
}
