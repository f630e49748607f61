/*
 * Picks the concrete Trimble XML file object. The static New methods build export objects from a
 * name and a folder, and Open reads an existing file and wraps its deserialized root in an import
 * object. Every import and export operation here is virtual and returns null, so a subclass
 * overrides only what it supports and callers must treat null as not supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.TrimbleXml.Export;
using Alrinor.Sprout.Data.TrimbleXml.FeatureCoding;
using Alrinor.Sprout.Data.TrimbleXml.Import;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Data.TrimbleXml.Base
{
    /// <summary>
    /// Opens a Trimble JobXML or feature-coding (FXL) file for import, or creates one for export.
    /// A job or operation the file does not support gives null.
    /// </summary>
    internal abstract class TrimbleXmlFile : ITrimbleXmlFile
    {
        /// <summary>
        /// Each extension constant keeps its leading dot.
        /// </summary>
        internal const string JobXmlFileExtension = ".jxl";

        internal const string FeatureCodinglFileExtension = ".fxl";

        /// <summary>
        /// Returns a new export object; no file is read here, and the name and folder are passed on
        /// unchanged.
        /// </summary>
        public static ITrimbleXmlFile NewJobXml(string fileName, string folder)
        {
            return new TrimbleJobXmlFileExport(fileName, folder);
        }

        public static ITrimbleXmlFile NewFeatureCodingXml(string fileName, string folder)
        {
            return new TrimbleFeatureCodingXmlExport(fileName, folder);
        }

        /// <summary>
        /// Reads the file by its root element: a JOBFile or a FeatureCodingDefinitions document.
        /// Any other root gives null.
        /// </summary>
        public static ITrimbleXmlFile Open(string fileName)
        {
            // An empty name is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));

            // XmlReader.Create throws if the file cannot be opened, and malformed XML raises
            // XmlException while reading; neither is caught here, and the using block closes the
            // reader on every return path.
            using (var reader = XmlReader.Create(fileName))
            {
                // MoveToContent skips the declaration, comments and whitespace, so LocalName is
                // the root element's name and Deserialize starts on the root.
                reader.MoveToContent();
                switch (reader.LocalName)
                {
                    // The match uses the local name only, so a JOBFile root in any namespace takes
                    // this branch.
                    case nameof(JOBFile):
                        return new TrimbleJobXmlFileImport(fileName, (JOBFile)new XmlSerializer(typeof(JOBFile)).Deserialize(reader));
                    case nameof(FeatureCodingDefinitions):
                        return new TrimbleJobXmlFileImport(fileName, (FeatureCodingDefinitions)new XmlSerializer(typeof(FeatureCodingDefinitions)).Deserialize(reader));
                    default:
                        return null;
                }
            }
        }

        public virtual ImportResult Import(DataContext dataContext)
        {
            return null;
        }

        public virtual ImportResult Import(ICodeTable codeTable, DataContext dataContext)
        {
            return null;
        }

        public virtual ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets, DataContext dataContext)
        {
            return null;
        }

        public virtual ExportResult ExportTransformationSets(IList<TransformationSet> transformationSets, DataContext dataContext)
        {
            return null;
        }

        public virtual ExportResult ExportCodeTable(ICodeTable codeTable, DataContext dataContext)
        {
            return null;
        }
    }
}
