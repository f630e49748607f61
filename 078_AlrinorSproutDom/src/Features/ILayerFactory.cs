using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Feature layer access related methods.
    /// </summary>
    public interface ILayerFactory
    {
        /// <summary>
        /// Returns a layer without reporting where it was found; the overloads below that take an
        /// out LayerSource also tell the caller whether the layer came from the default, the
        /// feature's own layer or a code.
        /// </summary>
        ILayer GetDefaultLayer(IStyleable styleable);

        /// <summary>
        /// Gets the layer of an abstract point.
        /// </summary>
        /// <param name="abstractPoint">The abstract point.</param>
        /// <param name="layerSource">Where the layer was found.</param>
        /// <returns>A valid layer.</returns>
        ILayer GetLayer(IAbstractPoint abstractPoint, out LayerSource layerSource);

        /// <summary>
        /// Gets the layer of a technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="layerSource">Where the layer was found.</param>
        /// <returns>A valid layer.</returns>
        ILayer GetLayer(ITechnicalPoint technicalPoint, out LayerSource layerSource);

        /// <summary>
        /// Gets the layer of a contour.
        /// </summary>
        /// <param name="contour">The contour.</param>
        /// <param name="layerSource">Where the layer was found.</param>
        /// <returns>A valid layer.</returns>
        ILayer GetLayer(IContour contour, out LayerSource layerSource);

        /// <summary>
        /// Gets the layer of a feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="layerSource">Where the layer was found.</param>
        /// <returns>A valid layer.</returns>
        ILayer GetLayer(IFeature feature, out LayerSource layerSource);

        /// <summary>
        /// Gets the layer of a feature, including codes.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="layerSource">Where the layer was found.</param>
        /// <param name="codeInfo">The code info, which was found.</param>
        /// <returns>A valid layer.</returns>
        ILayer GetLayer(IFeature feature, out LayerSource layerSource, out CodeInfo codeInfo);

        /// <summary>
        /// Takes the source to query, such as Code or CodeGroup, and returns both where the layer
        /// was actually found and the code info that was used.
        /// </summary>
        ILayer GetLayer(IFeature feature, LayerSource queryLayerSource, out LayerSource layerSource, out CodeInfo codeInfo);
        /// <summary>
        /// Counterpart that takes code info the caller already has instead of returning it, so a
        /// repeated lookup for the same feature need not resolve the code again.
        /// </summary>
        ILayer GetLayer(IFeature feature, LayerSource queryLayerSource, CodeInfo codeInfo, out LayerSource layerSource);

        /// <summary>
        /// Gets the layer of an IFC model.
        /// </summary>
        /// <param name="ifcModel">The IFC model.</param>
        /// <param name="layerSource">Where the layer was found.</param>
        ILayer GetLayer(IIfcModel ifcModel, out LayerSource layerSource);

        /// <summary>
        /// Gets the layer of an IFC object.
        /// </summary>
        /// <param name="ifcObject">The IFC object.</param>
        /// <param name="layerSource">Where the layer was found.</param>
        ILayer GetLayer(IIfcObject ifcObject, out LayerSource layerSource);

        /// <summary>
        /// The GetDefaultLayer overloads return the fallback layer for each kind of object, with no
        /// lookup through codes; their result matches LayerSource.Default from the GetLayer
        /// overloads.
        /// </summary>
        ILayer GetDefaultLayer(IAbstractPoint abstractPoint);

        /// <summary>
        /// Gets the layer of a technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        ILayer GetDefaultLayer(ITPSMeasurement technicalPoint);

        /// <summary>
        /// Gets the layer of a contour.
        /// </summary>
        /// <param name="contour">The contour.</param>
        ILayer GetDefaultLayer(IContour contour);

        /// <summary>
        /// Gets the layer of a measurement.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        ILayer GetDefaultLayer(IMeasurement measurement);

        /// <summary>
        /// Gets the layer of a technical point.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        ILayer GetDefaultLayer(ITechnicalPoint technicalPoint);

        /// <summary>
        /// Gets the layer of a GNSS chain.
        /// </summary>
        /// <param name="gnssChain">The gnss chain.</param>
        ILayer GetDefaultLayer(IGNSSChain gnssChain);

        /// <summary>
        /// Gets the default layer by the specified image.
        /// </summary>
        /// <param name="image">The image.</param>
        ILayer GetDefaultLayer(IImage image);

        /// <summary>
        /// Gets the default layer by the specified georeferenced image.
        /// </summary>
        /// <param name="georeferencedImage">The georeferenced image.</param>
        ILayer GetDefaultLayer(IGeoreferencedImage georeferencedImage);

        /// <summary>
        /// Gets the default layer by the specified IFC model.
        /// </summary>
        /// <param name="ifcModel">The IFC model.</param>
        ILayer GetDefaultLayer(IIfcModel ifcModel);

        /// <summary>
        /// Gets the default layer by the specified IFC object.
        /// </summary>
        /// <param name="ifcObject">The IFC object.</param>
        ILayer GetDefaultLayer(IIfcObject ifcObject);

        /// <summary>
        /// Gets the default layer by the specified alignment.
        /// </summary>
        /// <param name="alignment">The alignment.</param>
        ILayer GetDefaultLayer(IAlignment alignment);

        /// <summary>
        /// Gets the default layer by the specified road element.
        /// </summary>
        /// <param name="roadElement">The road element.</param>
        ILayer GetDefaultLayer(IRoadElement roadElement);

    } // ILayerFactory
} // Alrinor.Sprout.Dom.Features
