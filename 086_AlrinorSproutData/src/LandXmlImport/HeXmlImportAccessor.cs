/*
 * Converts parsed LandXML survey data into domain objects and writes them into a catalog operation
 * unit. A parcel area code becomes a feature style, a classification code, a code group and a code
 * instance. These are attached to the feature and registered with the shared CodeTableBuilder only
 * when each passes its checks. Images are cached by file reference in Images, and their resolved
 * paths are recorded in ImageFileNames. GPS setups from every survey are fed through ImportSetup.
 * The Lines and Areas dictionaries built during import are later written out one domain object at
 * a time.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Persistence;
using LandXmlImport;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace LandXmlImport
{
    internal sealed partial class HeXmlImportAccessor :
        ImportBase.AccessorBase
    {
        // Methods

        [MethodImpl(MethodImplOptions.NoInlining)] private void ApplyParcelCodes(Alrinor.Sprout.Dom.Features.IFeature a, Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcelAreaCode b)
        {
            Lazy<FeatureStyle> lazy;
            CodeGroup group2;
            Code code;
            CodeInstance instance;
            Alrinor.Sprout.Data.LandXml.HeXml.V11.AttributeType[] typeArray;
            int num;
            uint num2;
            // The factory is created once and kept in a field for later calls. Each call still
            // wraps it in a new Lazy, so every parcel gets its own style object rather than a
            // shared one.
            if (parcelFeatureStyleFactory == null)
            {
                parcelFeatureStyleFactory = new Func<FeatureStyle>(CreateDefaultFeatureStyle);
            }
            lazy = new Lazy<FeatureStyle>(parcelFeatureStyleFactory);
            instance = null;
            group2 = null;
            code = null;
            if (!IsNullOrEmptyString(GetAreaCodeColor(b)))
            {
                // uint.TryParse with NumberStyles.HexNumber does not accept a 0x prefix, so
                // leading 0 and x characters are trimmed before parsing.
                char[] trimChars = new char[] { '0', 'x' };
                string hex = (string)TrimStartChars(GetAreaCodeColor(b), trimChars);
                // If trimming leaves an empty string, "0" is parsed instead, so the stroke color
                // is set from 0 rather than skipped. Text that still fails to parse leaves the
                // color unset and raises no error.
                if (uint.TryParse(hex.Length == 0 ? "0" : hex, NumberStyles.HexNumber, (IFormatProvider)GetInvariantCulture(), out num2))
                {
                    SetStrokeColor(lazy.Value, ColorFromRgb(num2));
                }
            }
            // The stroke pattern is set on every call, even when the style field is empty, using
            // whatever ConvertLineStyleType returns for it.
            SetStrokePattern(lazy.Value, ConvertLineStyleType(GetAreaCodeStyle(b)));
            if (!IsNullOrEmptyString(GetAreaCodeValue(b)))
            {
                // A non-empty value produces both an instance bound to this accessor's data source
                // and a classification code with the same value.
                instance = new CodeInstance((string)GetAreaCodeValue(b), (IDataSource)this.DataSource);
                code = new Code((string)GetAreaCodeValue(b), CodeKind.Classification);
            }
            if (!IsNullOrEmptyString(GetAreaCodeDescription(b)))
            {
                // A description without a value still creates a code. It is built from the value
                // getter, which here is null or empty.
                if (code == null)
                {
                    code = new Code((string)GetAreaCodeValue(b), CodeKind.Classification);
                }
                SetCodeDescription(code, GetAreaCodeDescription(b));
            }
            if (!IsNullOrEmptyString(GetAreaCodeGroup(b)))
            {
                group2 = new CodeGroup((string)GetAreaCodeGroup(b));
            }
            // Attributes force an instance and a code to exist even when the value was empty. A
            // new instance gets its data source set separately, and its Attributes dictionary is
            // created if missing.
            if (GetAreaCodeAttribute(b) != null)
            {
                if (instance == null)
                {
                    instance = new CodeInstance();
                    SetCodeInstanceDataSource(instance, this.DataSource);
                }
                if (instance.Attributes == null)
                {
                    instance.Attributes = new Dictionary<string, object>();
                }
                if (code == null)
                {
                    code = new Code();
                    SetCodeKind(code, CodeKind.Classification);
                }
                typeArray = (Alrinor.Sprout.Data.LandXml.HeXml.V11.AttributeType[])GetAreaCodeAttribute(b);
                for (num = 0; num < typeArray.Length; num++)
                {
                    Alrinor.Sprout.Data.LandXml.HeXml.V11.AttributeType type = typeArray[num];
                    Alrinor.Sprout.Extensions.DictionaryExtensions.TryAdd<string, object>(instance.Attributes, (string)GetAttributeName(type), GetAttributeValue(type));
                    // One CodeAttribute is appended to the code for every input attribute, so a
                    // repeated name appears as many times as it occurs in the input.
                    code.Attributes.Add(new CodeAttribute((string)GetAttributeName(type)));
                }
            }
            // The code joins the group only when both exist. A group with no code is later
            // rejected by the validity check below.
            if ((code != null) && (group2 != null))
            {
                group2.Codes.Add(code);
            }
            // The instance is attached to the feature only when it has a non-empty id. Otherwise
            // it is discarded, along with any attributes it collected.
            if ((instance != null) && !IsNullOrEmptyString(GetCodeInstanceId(instance)))
            {
                GetOrAddFeatureCodeInstance(a, instance);
            }
            // The group reaches the shared CodeTableBuilder only if the group and its code both
            // pass IsDomainObjectValid. Otherwise nothing from this parcel is registered there.
            if ((group2 != null) && IsDomainObjectValid(group2) && (code != null) && IsDomainObjectValid(code))
            {
                AddCodeGroupToBuilder(this.CodeTableBuilder, group2);
            }
            // A style that was not created or is invalid is applied to neither the feature nor the
            // code. Returning here skips both assignments.
            if (!IsFeatureStyleCreated(lazy) || !IsDomainObjectValid(lazy.Value))
            {
                return;
            }
            SetFeatureStyle(a, lazy.Value);
            if (code != null)
            {
                SetCodeStyle(code, lazy.Value);
            }
        }

        /// <summary>
        /// Both steps write into the same operation unit, measurements first and traverse
        /// applications second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void PutTpsData(Alrinor.Sprout.Persistence.ICatalogOperationUnit a)
        {
            this.PutTPSMeasurements(a);
            this.PutTPSTraverseApplications(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private void WriteLines(Alrinor.Sprout.Persistence.ICatalogOperationUnit a)
        {
            // A null Lines dictionary means nothing was collected, and nothing is written.
            if (this.Lines == null)
            {
                return;
            }
            // Each value goes through PutDomainObject on the given unit with this DataSource.
            // Changing Lines during this loop makes the Dictionary enumerator throw
            // InvalidOperationException.
            using (Dictionary<string, Alrinor.Sprout.Dom.Features.Line>.ValueCollection.Enumerator enumerator = this.Lines.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Alrinor.Sprout.Dom.Features.Line current = enumerator.Current;
                    Alrinor.Sprout.Data.LandXml.LandXmlFileExtensions.PutDomainObject<Alrinor.Sprout.Dom.Features.Line>(a, this.DataSource, current, false);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private void WriteAreas(Alrinor.Sprout.Persistence.ICatalogOperationUnit a)
        {
            // A null Areas dictionary writes nothing. Otherwise every collected Area is passed to
            // PutDomainObject in dictionary order, the same way as for lines.
            if (this.Areas == null)
            {
                return;
            }
            using (Dictionary<string, Alrinor.Sprout.Dom.Features.Area>.ValueCollection.Enumerator enumerator = this.Areas.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Alrinor.Sprout.Dom.Features.Area current = enumerator.Current;
                    Alrinor.Sprout.Data.LandXml.LandXmlFileExtensions.PutDomainObject<Alrinor.Sprout.Dom.Features.Area>(a, this.DataSource, current, false);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private Alrinor.Sprout.Dom.Imaging.Image LoadImage(Alrinor.Sprout.Data.LandXml.V12.DocFileRef a)
        {
            Alrinor.Sprout.Dom.Imaging.Image item;
            // A null or empty file reference returns null and adds nothing to the cache.
            if (IsNullOrEmptyString(GetFileReference(a)))
            {
                return null;
            }
            // Images is keyed by file reference. The first request creates and stores the image,
            // and later requests with the same reference return that same instance.
            item = this.GetImage((string)GetFileReference(a));
            if (item == null)
            {
                item = this.CreateImage(a);
                Alrinor.Sprout.Model.Extensions.ModelExtension.AddChecked<string, Alrinor.Sprout.Dom.Imaging.Image, Alrinor.Sprout.Dom.Imaging.Image>(this.Images, (string)GetFileReference(a), item);
            }
            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private Alrinor.Sprout.Dom.Imaging.Image CreateImage(Alrinor.Sprout.Data.LandXml.V12.DocFileRef a)
        {
            Alrinor.Sprout.Dom.Imaging.Image image;
            string format;
            string location;
            string fileName;
            image = new Alrinor.Sprout.Dom.Imaging.Image();
            // A null reference yields a new unnamed image with no file name recorded.
            if (a == null)
            {
                return image;
            }
            if (!IsNullOrEmptyString(GetFileReference(a)))
            {
                SetImageName(image, GetFileReference(a));
            }
            // Format and location start from strings returned by FeatureFlags.GetString and are
            // replaced only when the document supplies non-empty values.
            format = FeatureFlags.FeatureFlags.GetString(12528);
            if (!IsNullOrEmptyString(GetDocFileFormat(a)))
            {
                format = (string)GetDocFileFormat(a);
            }
            location = FeatureFlags.FeatureFlags.GetString(10868);
            if (!IsNullOrEmptyString(GetDocFileLocation(a)))
            {
                location = (string)GetDocFileLocation(a);
            }
            // The file name joins this.path, the location and the image name. A name that already
            // has an extension is used as it stands. Otherwise the name and the format are passed
            // through a format string from GetString using the invariant culture.
            fileName = (string)CombinePaths(this.path, location, HasFileExtension(GetImageName(image)) ? GetImageName(image) : FormatWithProvider(GetInvariantCulture(), FeatureFlags.FeatureFlags.GetString(12510), new object[] { GetImageName(image), format }));
            // The resolved file name is stored in ImageFileNames under the image name, not under
            // the original reference object.
            Alrinor.Sprout.Extensions.DictionaryExtensions.TryAdd<string, string>(this.ImageFileNames, (string)GetImageName(image), fileName);
            return image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private void ApplyGpsSetups()
        {
            Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurvey[] surveyArray;
            Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurvey survey;
            Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyGPSSetup[] setupArray;
            Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyGPSSetup setup;
            int num;
            int num2;
            // Missing survey data or a null survey array ends the import of setups without error.
            if (this.SurveyData == null)
            {
                return;
            }
            surveyArray = (Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurvey[])GetSurvey(this.SurveyData);
            if (surveyArray == null)
            {
                return;
            }
            for (num2 = 0; num2 < surveyArray.Length; num2++)
            {
                survey = surveyArray[num2];
                setupArray = (Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyGPSSetup[])GetSurveyGpsSetup(survey);
                // Surveys with no GPS setups are skipped. Setups are imported in document order,
                // survey by survey, one ImportSetup call each.
                if (setupArray != null)
                {
                    for (num = 0; num < setupArray.Length; num++)
                    {
                        setup = setupArray[num];
                        this.ImportSetup(setup);
                    }
                }
            }
        }
    }
}
