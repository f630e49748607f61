/*
 * Tests the image forward-intersection code in three ways: module initialisation registers the
 * TIFF service, image features are grouped into stereo pairs by key point, and observations that
 * lack an image or setup are rejected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Imaging.Tests
{
    public class ForwardIntersectionTests
    {
        /// <summary>
        /// Exposes the base's protected static CreateStereoPairsFromImageFeatures to the tests.
        /// </summary>
        private sealed class Probe : ForwardIntersectionBase
        {
            public Probe() : base(null, 1) { }

            public static List<StereoPair> Pairs(IImageGroup group) => CreateStereoPairsFromImageFeatures(group);
        }

        private static Image ImageWith(params ImageFeature[] features)
        {
            var image = new Image();
            image.ImageFeatures = features.Cast<IImageFeature>().ToList();
            return image;
        }

        [Fact]
        public void Initialize_registers_the_tiff_service()
        {
            var locator = new ServiceLocator(new CompositionContainer(new AggregateCatalog()));
            // ServiceProvider.SetProvider is a static call, so this locator replaces the current
            // one for every test that runs afterwards.
            ServiceProvider.SetProvider(() => locator);

            Assembly.Initialize();

            Assert.IsType<TiffImpl>(locator.GetExport<ITiff>().Value);
        }

        [Fact]
        public void Features_sharing_a_key_point_become_one_stereo_pair_shifted_by_half_a_pixel()
        {
            var station = new ImageStation();
            // Key 7 appears in both images and key 8 in only one, yet both yield a pair, so a pair
            // is made for each distinct key rather than only for matched keys.
            station.Images.Add(ImageWith(new ImageFeature(7, 10, 20), new ImageFeature(8, 1, 1)));
            station.Images.Add(ImageWith(new ImageFeature(7, 30, 40)));
            var group = new ImageGroup();
            group.ImageStations.Add(station);

            var pairs = Probe.Pairs(group);

            Assert.Equal(2, pairs.Count);
            var pair = pairs.Single(p => p.TechnicalPoint.AbstractPoint.PointId == "7");
            // Each image coordinate gets half a pixel added, so (10, 20) becomes (10.5, 20.5),
            // listed in image order.
            Assert.Equal(new[] { 10.5, 30.5 }, pair.ImageObservations.Select(o => o.Position.X));
            Assert.Equal(new[] { 20.5, 40.5 }, pair.ImageObservations.Select(o => o.Position.Y));
            // An empty group yields null, not an empty list.
            Assert.Null(Probe.Pairs(new ImageGroup()));
        }

        [Fact]
        public void Observations_without_image_or_setup_are_wrong_input()
        {
            using (var forwardIntersection = new ForwardIntersection(new Lazy<ITransformationSetProvider>(() => null), 1))
            {
                var observations = new IImageObservation[]
                {
                    new ImageObservation(),
                    new ImageObservation { Image = new Image() }
                };
                double accuracy;

                // One observation has no image and the other has an image but no setup, so the
                // input check fails and accuracy comes back as NaN.
                var result = forwardIntersection.TryCalculate(observations, null, new Position(), out accuracy);

                Assert.Equal(ForwardIntersectionResult.WrongInput, result);
                Assert.True(double.IsNaN(accuracy));
            }
        }
    }
}
