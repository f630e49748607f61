using System;
using System.IO;
using System.Xml;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXmlFileImport : LandXmlFile
    {
        /// <summary>
        /// Determines if the unit attribute is specified in the file.
        /// </summary>
        /// <param name="stream">The xml stream.</param>
        /// <returns><c>true</c> if unit attribute is specified; otherwise <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if stream is null.</exception>
        private static bool DetermineDirectionUnitSpecified(object stream)
        {
            if (null == stream) throw new ArgumentNullException( "stream" );

            // The caller's position is saved so the finally block can restore it; the scan rewinds
            // to the start and leaves the stream where the caller had it, even on a parse error.
            long position = ((Stream)stream).Position;

            try
            {
                ((Stream)stream).Seek( 0, System.IO.SeekOrigin.Begin );

                XmlTextReader xmlReader = new XmlTextReader( (Stream)stream );
                // Null resolver stops the reader from fetching external DTDs or entities while
                // scanning an imported file.
                xmlReader.XmlResolver = null;

                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType != XmlNodeType.Element || !xmlReader.HasAttributes) continue;

                    // Only the first Metric or Imperial element that carries attributes decides
                    // the answer; later unit elements are never examined.
                    if (xmlReader.Name.Equals( Properties.Resources.Metric, StringComparison.OrdinalIgnoreCase ) ||
                        xmlReader.Name.Equals( Properties.Resources.Imperial, StringComparison.OrdinalIgnoreCase ))
                    {
                        for (int i = 0; i < xmlReader.AttributeCount; i++)
                        {
                            xmlReader.MoveToAttribute( i );

                            if (!xmlReader.Name.Equals( Properties.Resources.angularUnit, StringComparison.OrdinalIgnoreCase )) continue;

                            return true;
                        }

                        // The unit element was found without the angular unit attribute, so the
                        // scan stops here instead of searching further.
                        return false;
                    }
                }

                return false;
            }
            finally
            {
                ((Stream)stream).Seek( position, System.IO.SeekOrigin.Begin );
            }
        }

        /// <summary>
        /// Determines if the unit attribute for elevation is specified in the file.
        /// </summary>
        /// <param name="stream">The xml stream.</param>
        /// <returns><c>true</c> if unit attribute is specified; otherwise <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if stream is null.</exception>
        private static bool DetermineElevationUnitSpecified(object stream)
        {
            if (null == stream) throw new ArgumentNullException( "stream" );

            long initialPosition = ((Stream)stream).Position;

            try
            {
                ((Stream)stream).Seek( 0, System.IO.SeekOrigin.Begin );

                XmlTextReader xmlReader = new XmlTextReader( (Stream)stream );
                xmlReader.XmlResolver = null;

                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType != XmlNodeType.Element || !xmlReader.HasAttributes) continue;

                    if (xmlReader.Name.Equals( Properties.Resources.Metric, StringComparison.OrdinalIgnoreCase ) ||
                        xmlReader.Name.Equals( Properties.Resources.Imperial, StringComparison.OrdinalIgnoreCase ))
                    {
                        for (int i = 0; i < xmlReader.AttributeCount; i++)
                        {
                            xmlReader.MoveToAttribute( i );

                            // Elevation units are taken as declared when the unit element has a
                            // "elevationUnit" attribute, matched without regard to case.
                            if (!( xmlReader.Name.Equals( "elevationUnit", StringComparison.OrdinalIgnoreCase ) )) continue;

                            return true;
                        }

                        return false;
                    }
                }

                return false;
            }
            finally
            {
                ((Stream)stream).Seek( initialPosition, System.IO.SeekOrigin.Begin );
            }
        }

        private static void EnsureMeasurementIsValid(object measurement)
        {
            // Ensure the target does not share the TechnicalPoint of the setup
#if OTHER_DOMAIN_VERSION
            if (!ReferenceEquals( ((Dom.IMeasurement)measurement).SetupTechnicalPoint(), Dom.MeasurementExtensions.TargetTechnicalPoint( (Dom.IMeasurement)measurement ) )) return;
#endif

            Dom.ISetup s = ((Dom.IMeasurement)measurement).Target;

            // A measurement without a target setup is left unchanged.
            if (null != s)
            {
                // The target gets a new technical point built from the selected one, so it no
                // longer shares the setup's instance.
#if OTHER_DOMAIN_VERSION
                s.Observe( new Dom.TechnicalPoint( (Dom.ITechnicalPoint)((Dom.IMeasurement)measurement).SelectTechnicalPoint() ) );
#endif
            }
        }

#if OTHER_DOMAIN_VERSION
        private static bool TryGetMeanOrthometricHeight(object startLocalGrid, object endLocalGrid, out double orthometricHeight)
        {
            // Both grids are required; a missing one yields NaN and false rather than a
            // half-height.
            if ((null == startLocalGrid) || (null == endLocalGrid))
            {
                orthometricHeight = double.NaN;

                return false;
            }

            // Plain average, e.g. 100.0 and 102.0 give 101.0; a NaN on either side makes the
            // result NaN.
#if OTHER_DOMAIN_VERSION
            orthometricHeight = ( startLocalGrid.OrthometricHeight() + endLocalGrid.OrthometricHeight() ) / 2;
#endif

            return !double.IsNaN( orthometricHeight );
        }
#endif
    }
}
