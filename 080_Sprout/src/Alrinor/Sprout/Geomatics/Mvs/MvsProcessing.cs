using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using NLog;

namespace Alrinor.Sprout.Geomatics.Mvs
{
    // Our public wrapper for the Multi-View-Stereo implementation, which is used to perform image based (dense)
    // surface reconstruction based on photographies.
    public sealed partial class MvsProcessing : IMvsProcessing
    {
        public event EventHandler<MvsProcessingProgressEventArgs> ProcessingProgress;

        public MvsProcessing()
        {
            kernelResult         = null;
            processingStatistics = new MvsProcessingStatistics();
            progressOffset       = 0.0F;
            progressBlocks       = 0;
            // Progress from the individual steps is scaled to 95 percent of the overall range, so
            // 100 percent is never reported by the scaled steps alone; for example, a step at 50
            // percent maps to 47.5.
            overallProgressScale = 95.0F / 100.0F;
        }

        public MvsKernelResult Result
        {
            get { return kernelResult; }
        }

        public MvsProcessingStatistics Statistics
        {
            get { return processingStatistics; }
        }

        public void Process(MvsProcessingTask processingTask, MvsConfiguration configuration)
        {
            // Environment variables in the configured paths are expanded once here, before any
            // task reads them, so every task sees the same resolved directories.
            configuration.ExpandEnvironmentVariables();

            switch (processingTask)
            {
                case MvsProcessingTask.SfM:                  Sfm(configuration);                  break;
                case MvsProcessingTask.BundleAdjustment:     BundleAdjustment(configuration);     break;
                case MvsProcessingTask.DenseReconstruction:  DenseReconstruction(configuration);  break;
                case MvsProcessingTask.CreateOrthophoto:     CreateOrthophoto(configuration);     break;
                case MvsProcessingTask.FilterDensePointCloud:FilterDensePointCloud(configuration);break;
                // Only the five listed tasks are accepted; any other value, including an undefined
                // enum value cast from an integer, throws before any work is done.
                default: throw new ArgumentException("Invalid processing task", "processingTask");
            }

        }


        // The serialize & deserialize methods are used to persist some of the internal data structures, which in turn are used for 
        // imaging processing. The persisted data is used (reused) in re-processing tasks, when only certain steps of the overall 
        // imaging processing pipeline (see MvsProcessingTask) are being run.
        public static void Serialize<T>(string filename, T value, PersistenceSerializerEncoding encoding)
        {
            IPersistenceSerializer persistenceSerializer = GetPersistenceSerializer();
            byte[]                 content               = persistenceSerializer.Serialize(value, encoding);

            // An existing file is overwritten without warning, and the directory must already
            // exist, otherwise the write throws.
            File.WriteAllBytes(filename, content);
        }

        public static void Serialize<T>(string filename, T value)
        {
            Serialize(filename, value, PersistenceSerializerEncoding.None);
        }

        /// <summary>
        /// A missing file is not an error: the caller receives default(T), which is null for
        /// reference types, and must check for it.
        /// </summary>
        public static T Deserialize<T>(string filename)
        {
            T value;

            if (File.Exists(filename))
            {
                IPersistenceSerializer persistenceSerializer = GetPersistenceSerializer();
                byte[]                 content               = File.ReadAllBytes(filename);
                value = persistenceSerializer.Deserialize<T>(content);
            }
            else
            {
                value = default(T);
            }

            return value;
        }

        // A helper method to convert from individual StereoPair structures to a per TechnicalPoint converted structure. This 
        // makes it much easier and faster to access corresponding image observations given the position (TechnicalPoint) in the object space.
        internal static Dictionary<ITechnicalPoint, Dictionary<int, Vector2D>> ConvertStereoPairs(MvsConfiguration configuration, List<StereoPair> stereoPairs)
        {
            IdentityDictionary<ITechnicalPoint, Dictionary<int, Vector2D>> pointPairs     = new IdentityDictionary<ITechnicalPoint, Dictionary<int, Vector2D>>();
            Dictionary<Guid, int>                                          imageIndexMap  = new Dictionary<Guid, int>();

            foreach (Guid imageIdentifier in configuration.ImageIdentifiers)
            {
                // The index of each image is its position in configuration.ImageIdentifiers, so a
                // duplicate identifier makes Add throw, and the indices only stay valid while that
                // order is unchanged.
                imageIndexMap.Add(imageIdentifier, imageIndexMap.Count);
            }

            foreach (StereoPair stereoPair in stereoPairs)
            {
                // Inactive pairs, pairs without a technical point and points not in a local grid
                // are skipped, so they never appear in the result.
                if (stereoPair.IsActive == false || stereoPair.TechnicalPoint == null || stereoPair.TechnicalPoint.Position.IsLocalGrid() == false)
                {
                    continue;
                }

                Dictionary<int, Vector2D> imagePositions = new Dictionary<int, Vector2D>();

                foreach (IImageObservation imageObservation in stereoPair.ImageObservations)
                {
                    if (imageObservation.IsActive)
                    {
                        // The image id is Base85 text and must decode to a Guid, so that it
                        // matches the keys built from ImageIdentifiers.
                        Guid imageIdentifier = Base85.Decode(imageObservation.Image.Id());

                        // A entry is created, only if an image observation in the current stereo pair can be
                        // found that is configured as active too.
                        if (imageIndexMap.TryGetValue(imageIdentifier, out int imageIndex))
                        {
                            Vector2D position = imageObservation.Position;
                            // TryAdd keeps the first observation for an image, so a second
                            // observation of the same point in the same image is ignored.
                            imagePositions.TryAdd(imageIndex, position);
                        }
                    }
                }

                // Points with no usable observation are left out, so every entry in the result has
                // at least one image position.
                if (imagePositions.Count > 0)
                {
                    // The identity dictionary keys on object reference, so two distinct point
                    // objects with equal values stay separate, and a repeated reference keeps its
                    // first entry.
                    pointPairs.TryAdd(stereoPair.TechnicalPoint, imagePositions);
                }
            }

            return pointPairs;
        }

        // A helper method to convert the given list of stereo pairs into a control point file.
        internal static void WriteGcpFile(MvsConfiguration configuration, List<StereoPair> stereoPairs, double imagePositionSigma, double positionSigma2D, double positionSigma1D, string gcpFile)
        {
            WriteGcpFile(ConvertStereoPairs(configuration, stereoPairs), imagePositionSigma, positionSigma2D, positionSigma1D, gcpFile);
        }

        //
        // Helper methods
        //

        private static PointCloud EncodePointCloud(string filename)
        {
            return EncodePointCloud(filename, (string) null);
        }

        // An access helper method, to simplify our services access interface.
        private static IPersistenceSerializer GetPersistenceSerializer()
        {
            IPersistenceSerializer persistenceSerializer = null;

            try
            {
                // GetExport throws ImportCardinalityMismatchException when there is not exactly
                // one export, whether none or several, and the catch below handles both cases.
                persistenceSerializer = ServiceProvider.Current.GetExport<IPersistenceSerializer>().Value;
            }
            catch (ImportCardinalityMismatchException)
            {
                // If there is no service that directly exports a serializer, then the service might be exposed via a persistence service, 
                // which is latter unpacked into the actual serializer that can be used on behalf of the client.
                persistenceSerializer = ServiceProvider.Current.GetExport<IPersistenceProvider>().Value.GetSerializer();
            }

            return persistenceSerializer;
        }

        private static void Prepare(MvsConfiguration configuration)
        {
            FileUtils.EnsureDirectoryExists(configuration.OutputDirectory);
            string resultFilename = "KernelResult";
            // An earlier KernelResult file is deleted, so a run that fails cannot leave a stale
            // result that looks current; File.Delete does not throw when the file is absent.
            File.Delete(Path.Combine(configuration.OutputDirectory, resultFilename));
        }

        private void RaiseProcessingProgressEvent(MvsProcessingProgressEventArgs progressEvent)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            EventHandler<MvsProcessingProgressEventArgs> handler = ProcessingProgress;
            handler?.Invoke(this, progressEvent);
        }

        private static readonly Logger          Logger = LogManager.GetCurrentClassLogger();

        private          MvsKernelResult        kernelResult;
        private          MvsProcessingStatistics processingStatistics;
        private          float                  progressOffset;
        private          int                    progressBlocks;
        private          float                  overallProgressScale;
    }
}
