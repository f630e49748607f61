using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import {
    internal partial class LandXmlFileImport : LandXmlFile {

        protected internal partial struct CurveInfo {
#if OTHER_DOMAIN_VERSION
            public override string ToString() {
                // Curve may be null, in which case the text starts with the localized label.
#if OTHER_DOMAIN_VERSION
                return this.Curve?.GetType().ToString() + ReadOnlyLocalizables.MiriNorResources.Alignment_Start + FastConvert.ToString(this.StartDistanceAlong, 4);
#endif
            }
#endif
        }

        protected struct CrossSectionDetail {
            public IEnumerable<CrossSectionVertexConnection> CrossSectionVertexConnections { get; set; }

            public string Layer {
                get { return this.layer; }
                set { this.layer = value; }
            }

            private string layer;
        }

        /// <summary>
        /// Collects the point connections read from cross-section header rows, together with how
        /// those rows are linked.
        /// </summary>
        protected class CrossSectionVertexConnection {
            public CrossSectionPointConnectionKind ConnectionKind {
                get { return this.crossSectionPointConnectionKind; }
                set { this.crossSectionPointConnectionKind = value; }
            }

            public void AddRange(string value, CrossSectionPointConnectionKind crossSectionPointConnectionKind) {
                // The set is created on first use, so GetVertexConnections returns null until
                // AddRange has run.
                if (this.vertexConnections == null)
                    this.vertexConnections = new HashSet<Pair<string>>();

                // Duplicate pairs from repeated header rows collapse in the set, as far as Pair
                // equality compares its two names.
                this.vertexConnections.AddRange(GetVertexConnections(value, crossSectionPointConnectionKind));
            }

            public IEnumerable<Pair<string>> GetVertexConnections() {
                return this.vertexConnections;
            }

            /// <summary>
            /// Anders als in Section 5.9.4.2 beschrieben werden hier nur benachbarte Punkte aus einer Headerzeile
            /// gelesen.
            /// Durch das Flag CrossSectionPointConnectionKind ist gewährleistet, dass die Punkte der gesamten Headerzeile
            /// mit den Punkten aller weiteren Headerzeilen verbunden sind. 
            /// 
            /// Falls in der LandXml-Datei die Punkte einer Headerzeile auch untereinander verbunden sind, gäbe es also zwei
            /// unterschiedliche Repräsentationen des gleichen Querprofils.
            /// Das könnte beim Matching der Punkte einer Kopfzeile mit den Punkten einer anderen Zeile zu Problemen führen.
            /// In der Praxis verwendet keine Software Punkt-Verbindungen in der Headerzeile, das Problem besteht also höchstwahrscheinlich nicht.
            /// </summary>
            private static IEnumerable<Pair<string>> GetVertexConnections(object value, CrossSectionPointConnectionKind crossSectionPointConnectionKind) {
                var pairs = new List<Pair<string>>();

                // Throws if value is not a string; a null value makes Split throw as well.
                var vertexNames = ((string)value).Split(',').ToList();

                // Split always returns at least one element, so this holds even for an empty
                // input, which yields one empty name.
                if (vertexNames.Count > 0) {
                    // Any other connection kind falls through and yields no pairs.
                    switch (crossSectionPointConnectionKind) {
                        case CrossSectionPointConnectionKind.Rows:
                            // Only whole pairs are read: an odd trailing name is dropped, so
                            // "A,B,C" gives (A,B) and "A,B,C,D" gives (A,B),(C,D). The loop body
                            // advances i a second time.
                            for (var i = 0; i < vertexNames.Count - vertexNames.Count % 2; i++)
                                pairs.Add(new Pair<string>(vertexNames[i], vertexNames[++i]));

                            break;
 
                        case CrossSectionPointConnectionKind.OneRow:
                            // Each name is paired with an empty string, so points in one header
                            // row are never linked to each other here; the kind flag carries the
                            // link to other rows.
                            vertexNames.ForEach(v => pairs.Add(new Pair<string>(v, string.Empty)));
                            break;
                    }
                }

                return pairs;
            }

            private HashSet<Pair<string>> vertexConnections;
            private CrossSectionPointConnectionKind crossSectionPointConnectionKind;
        }

        /// <summary>
        /// Value type: copies made by assignment carry their own settings, so changes to a copy are
        /// not seen by the original.
        /// </summary>
        protected internal struct LevelInstrumentDetail {
            public bool ApplyEarthCurvature {
                get { return this.applyEarthCurvature; }
                set { this.applyEarthCurvature = value; }
            }

            public ILevelInstrumentInfo LevelInstrumentInfo {
                get { return this.levelInstrumentInfo; }
                set { this.levelInstrumentInfo = value; }
            }

            public ILevelStaffCorrection LevelStaffCorrection {
                get { return this.levelStaffCorrection; }
                set { this.levelStaffCorrection = value; }
            }

            private bool applyEarthCurvature;
            private ILevelInstrumentInfo levelInstrumentInfo;
            private ILevelStaffCorrection levelStaffCorrection;
        }

        protected struct TPSInstrumentDetail {
            public TPSCalibration TPSCalibration {
                get { return this.tpsCalibration; }
                set { this.tpsCalibration = value; }
            }

            public TPSCorrection TPSCorrection {
                get { return this.tpsCorrection; }
                set { this.tpsCorrection = value; }
            }

            public TPSInstrumentInfo TPSInstrumentInfo {
                get { return this.tpsInstrumentInfo; }
                set { this.tpsInstrumentInfo = value; }
            }

            private TPSCalibration tpsCalibration;
            private TPSCorrection tpsCorrection;
            private TPSInstrumentInfo tpsInstrumentInfo;
        }
    }
}
