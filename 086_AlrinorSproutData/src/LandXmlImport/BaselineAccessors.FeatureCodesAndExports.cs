/*
 * Turns parsed LandXML data into domain objects and writes them out. A parcel area code becomes a
 * stroke style, a code, a code group and a code instance, which are attached to a feature and the
 * code table. Lines and areas are put into a catalog operation unit. Image references are resolved
 * through a cache keyed by file name, and a file path is recorded only when it lies inside the
 * base folder. Surveys are walked so that each GPS setup is imported as a GNSS baseline.
 */
#region Using Directives


using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence;

using DocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;
using Image = Alrinor.Sprout.Dom.Imaging.Image;


#endregion


namespace LandXmlImport {



  internal sealed partial class BaselineAccessors : ImportBase.AccessorBase {


    #region Parcel Area Codes


    private void ExportFeatureCodes(IFeature feature, HexagonLandXMLParcelAreaCode hexParcelAreaCode) {

      // The factory field is assigned only once and is reused on later calls. Each call still
      // wraps it in a new Lazy, so every feature gets its own style object.
      if (parcelStyleFactory == null)
        parcelStyleFactory = new Func<FeatureStyle>(CreateDefaultFeatureStyle);

      Lazy<FeatureStyle> featureStyle = new Lazy<FeatureStyle>(parcelStyleFactory);

      CodeInstance codeInstance = null;
      CodeGroup codeGroup = null;
      Code code = null;

      if (!IsNullOrEmptyString(GetAreaCodeColor(hexParcelAreaCode))) {

        uint val;
        // Leading '0' and 'x' characters are stripped before parsing. If nothing is left, as with
        // "0x0", the string is reset to "0" so it parses as zero instead of failing.
        string hex = (string)TrimStartChars(GetAreaCodeColor(hexParcelAreaCode), new char[] { '0', 'x' });
        if (hex != null && hex.Length == 0)
          hex = "0";
        // A string that is not valid hex leaves the stroke color unset without throwing.
        if (uint.TryParse(hex, NumberStyles.HexNumber, (IFormatProvider)GetInvariantCulture(), out val)) {

          SetStrokeColor(featureStyle.Value, ColorFromRgb(val));
        }
      }

      SetStrokePattern(featureStyle.Value, ConvertLineStyleType(GetAreaCodeStyle(hexParcelAreaCode)));

      if (!IsNullOrEmptyString(GetAreaCodeValue(hexParcelAreaCode))) {

        codeInstance = new CodeInstance((string)GetAreaCodeValue(hexParcelAreaCode), DataSource);
        code = new Code((string)GetAreaCodeValue(hexParcelAreaCode), CodeKind.ParcelAreaCode);
      }

      if (!IsNullOrEmptyString(GetAreaCodeDescription(hexParcelAreaCode))) {

        // A description with no value still creates a code, built from whatever the value getter
        // returns.
        if (code == null)
          code = new Code((string)GetAreaCodeValue(hexParcelAreaCode), CodeKind.ParcelAreaCode);

        SetCodeDescription(code, GetAreaCodeDescription(hexParcelAreaCode));
      }

      if (!IsNullOrEmptyString(GetAreaCodeGroup(hexParcelAreaCode)))
        codeGroup = new CodeGroup((string)GetAreaCodeGroup(hexParcelAreaCode));

      // Attributes need both an instance and a code to hold them, so any that are missing are
      // created here. The instance created here gets the same data source as one built from a
      // value.
      if (GetAreaCodeAttribute(hexParcelAreaCode) != null) {

        if (codeInstance == null) {
          CodeInstance newInstance = new CodeInstance();
          SetCodeInstanceDataSource(newInstance, DataSource);
          codeInstance = newInstance;
        }

        if (codeInstance.Attributes == null)
          codeInstance.Attributes = new Dictionary<string, object>();

        if (code == null) {
          Code newCode = new Code();
          SetCodeKind(newCode, CodeKind.ParcelAreaCode);
          code = newCode;
        }

        AttributeType[] attrs = (AttributeType[])GetAreaCodeAttribute(hexParcelAreaCode);
        for (int x = 0; x < attrs.Length; x++) {

          AttributeType attr = attrs[x];
          // For a repeated attribute name, TryAdd keeps the first value. The code, however,
          // receives a CodeAttribute for every entry, duplicates included.
          codeInstance.Attributes.TryAdd((string)GetAttributeName(attr), GetAttributeValue(attr));
          code.Attributes.Add(new CodeAttribute((string)GetAttributeName(attr)));
        }
      }

      // A code joins a group only when both exist.
      if (code != null && codeGroup != null)
        codeGroup.Codes.Add(code);

      // The instance is attached to the feature only when it carries a non-empty value.
      if (codeInstance != null && !IsNullOrEmptyString(GetCodeInstanceValue(codeInstance)))
        GetOrAddFeatureCode(feature, codeInstance);

      // The group reaches the code table only when both the group and its code pass validation.
      if (codeGroup != null && IsDomainObjectValid(codeGroup) && code != null && IsDomainObjectValid(code))
        AddCodeGroup2(CodeTableBuilder, codeGroup);

      // An invalid style is applied to neither the feature nor the code.
      if (!IsStyleValueCreated(featureStyle) || !IsDomainObjectValid(featureStyle.Value))
        return;

      SetFeatureStyle(feature, featureStyle.Value);

      if (code != null)
        SetCodeStyle(code, featureStyle.Value);
    }

    #endregion // Parcel Area Codes


    #region TPS

    /// <summary>
    /// Measurements are put before traverse applications.
    /// </summary>
    private void ExportTpsData(ICatalogOperationUnit operationUnit) {

      PutTPSMeasurements(operationUnit);
      PutTPSTraverseApplications(operationUnit);
    }

    #endregion // TPS


    #region Lines


    /// <summary>
    /// A null line dictionary means there is nothing to export.
    /// </summary>
    private void ExportLines(ICatalogOperationUnit operationUnit) {

      if (Lines == null)
        return;

      foreach (var line in Lines.Values) {
        LandXmlFileExtensions.PutFeature(operationUnit, DataSource, line, false);
      }
    }

    #endregion // Lines


    #region Area

    private void ExportAreas(ICatalogOperationUnit operationUnit) {

      if (Areas == null)
        return;

      foreach (var area in Areas.Values) {
        LandXmlFileExtensions.PutFeature(operationUnit, DataSource, area, false);
      }
    }


    #endregion // Area


    #region ImageFiles

    /// <summary>
    /// The image is looked up by file name first. On a miss it is loaded, and AddChecked stores it
    /// under that name.
    /// </summary>
    private Image ResolveImage(DocFileRef docFileRef) {

      if (IsNullOrEmptyString(GetDocFileName(docFileRef)))
        return null;

      Image image = GetImage((string)GetDocFileName(docFileRef));

      if (image != null)
        return image;

      image = LoadImage(docFileRef);
      Images.AddChecked((string)GetDocFileName(docFileRef), image);

      return image;
    }


    /// <summary>
    /// A null reference yields an empty Image. Otherwise a missing format or folder falls back to
    /// the export resource defaults.
    /// </summary>
    private Image LoadImage(DocFileRef docFileRef) {

      Image image = new Image();

      if (docFileRef == null)
        return image;

      if (!IsNullOrEmptyString(GetDocFileName(docFileRef)))
        SetImageName(image, GetDocFileName(docFileRef));

      string imageFormat = ExportResource.ImageExportFormat;
      if (!IsNullOrEmptyString(GetDocFileFormat(docFileRef)))
        imageFormat = (string)GetDocFileFormat(docFileRef);

      string imageFolder = ExportResource.ImageExportPathName;
      if (!IsNullOrEmptyString(GetDocFileLocation(docFileRef)))
        imageFolder = (string)GetDocFileLocation(docFileRef);

      // A name that already has an extension is used as is. Otherwise the file name is formatted
      // from the name and the format.
      string imagePath = (string)CombinePaths(path, imageFolder, HasPathExtension(GetImageName(image)) ? GetImageName(image) : FormatWithCulture(GetInvariantCulture(), ExportResource.ImageExportFileName, new object[] { GetImageName(image), imageFormat }));

      // A path outside the base folder is not recorded, although the image is still returned.
      if (IsWithinFolder(path, imagePath))
        ImageFileNames.TryAdd((string)GetImageName(image), imagePath);

      return image;
    }


    /// <summary>
    /// A separator is appended to the root so that "C:\data" does not match "C:\database\x". The
    /// comparison ignores case. When the base is empty, the current directory is used and the
    /// candidate is resolved against it.
    /// </summary>
    private static bool IsWithinFolder(string baseFolder, string candidatePath) {

      string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
      if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        root += Path.DirectorySeparatorChar;

      string fullPath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? Path.Combine(".", candidatePath) : candidatePath);
      return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    #endregion // ImageFiles


    #region Surveys

    /// <summary>
    /// A null survey list or a null setup list is skipped. Each remaining setup is imported in
    /// array order.
    /// </summary>
    private void ExportSurveys() {

      if (surveySource == null)
        return;

      HexagonLandXMLSurvey[] hexSurvey = (HexagonLandXMLSurvey[])GetSurvey(surveySource);
      if (hexSurvey == null)
        return;

      for (int i = 0; i < hexSurvey.Length; i++) {

        HexagonLandXMLSurvey survey = hexSurvey[i];
        HexagonLandXMLSurveyGPSSetup[] gpsSetup = (HexagonLandXMLSurveyGPSSetup[])GetSurveyGpsSetup(survey);

        if (gpsSetup != null) {
          for (int j = 0; j < gpsSetup.Length; j++) {

            HexagonLandXMLSurveyGPSSetup s = gpsSetup[j];
            ImportGnssBaseline(s);
          }
        }
      }
    }

    #endregion // Surveys
  }
}
