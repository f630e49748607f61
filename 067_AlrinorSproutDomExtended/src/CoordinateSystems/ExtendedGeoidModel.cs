/*
 * Wraps an IGeoidModel for a perspective. It exposes details read lazily from the model's geoid
 * field file: path, corner coordinates and ellipsoid. It also supplies validation rules for the
 * model's name and file name. The set of other models' names and the file info are each computed
 * on first access through Lazy fields. UpdateGeoidFieldFileInfo reads a new file, rewrites the
 * model's name, coordinate system, datum and file name from it, swaps the cached info and
 * refreshes.
 */
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.ComponentModel.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Dom.Extended.CoordinateSystems
{
    public sealed class ExtendedGeoidModel : ExtendedDomainObject, IValidationRuleProvider
    {
        public ExtendedGeoidModel(IGeoidModel geoidModel, IPerspective perspective)
            : base(perspective)
        {
            this.geoidModel = geoidModel ?? throw new ArgumentNullException(nameof(geoidModel));
            // Evaluated on the first name check, so names added to the query cache later are not
            // seen. The wrapped model itself is excluded, and case is ignored, so "Geoid" and
            // "geoid" clash.
            existingGeoidModelNames = new Lazy<HashSet<string>>(() => Perspective.QueryCache.GeoidModels.Where(a => !this.geoidModel.IsIdentical(a)).Select(a => a.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase));
            geoidFieldFileInfo = new Lazy<GeoidFieldFileInfo>(() =>
            {
                // When the manager cannot resolve the file, Value is null and every dependent
                // property yields null or NaN.
                if (!GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(this.geoidModel, out var info))
                    return null;
                return info;
            });

            TrySetValidationAggregator(this.geoidModel);
        }

        public bool CanDisplayApplyOnLocalSide
        {
            get
            {
                if (geoidModel.CoordinateSystem != CoordinateSystemKind.Local)
                    return false;
                if (GeoidFieldFileInfo?.Ellipsoid == null)
                    return false;
                // True only for local models whose file ellipsoid name equals the deprecated WGS84
                // name under a case-sensitive comparison.
                return string.Equals(GeoidFieldFileInfo.Ellipsoid.Name, Ellipsoid.WGS84EllipsoidDeprecated.Name);
            }
        }

        public string FullPath => GeoidFieldFileInfo?.FullPath;

        public GeoidFieldFileInfo GeoidFieldFileInfo => geoidFieldFileInfo?.Value;

        /// <summary>
        /// NaN stands in for a missing corner when no file info is available.
        /// </summary>
        public double NorthEastCornerX => GeoidFieldFileInfo?.NorthEastCornerX ?? double.NaN;

        public double NorthEastCornerY => GeoidFieldFileInfo?.NorthEastCornerY ?? double.NaN;

        public double SouthWestCornerX => GeoidFieldFileInfo?.SouthWestCornerX ?? double.NaN;

        public double SouthWestCornerY => GeoidFieldFileInfo?.SouthWestCornerY ?? double.NaN;

        public void UpdateGeoidFieldFileInfo(string fileName)
        {
            // An empty or missing path leaves the model and cached info untouched, as does a file
            // the manager cannot read.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return;

            if (GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(fileName, out var info))
            {
                geoidModel.Name = Path.GetFileNameWithoutExtension(fileName);
                geoidModel.CoordinateSystem = info.SystemKind;
                // Global files get the Ntv2 datum; every other system kind gets Ntv1.
                geoidModel.GeodeticDatum = (info.SystemKind == CoordinateSystemKind.Global) ? GeodeticDatumKind.Ntv2 : GeodeticDatumKind.Ntv1;
                geoidModel.FileName = fileName;
                // An evaluated Lazy cannot be reset, so a new one wrapping the already-read info
                // replaces it.
                geoidFieldFileInfo = new Lazy<GeoidFieldFileInfo>(() => info);
                this.Refresh();
            }
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            {
                // The name rule targets the wrapped model as a whole.
                var targetPath = new ValidationTargetPath(ObjectPath.Create<ExtendedGeoidModel, ExtendedGeoidModel>(arg => arg));
                // model level
                targetPath.AddProperty(() => geoidModel);
                yield return new ValidationRuleContainer(this, () => this.ValidateName(), targetPath);
            } // model level

            {// file name

                // The file rule targets the model's FileName property.
                var path = ObjectPath.Create<ExtendedGeoidModel, IGeoidModel>(arg => arg.geoidModel);
                var targetPath = new ValidationTargetPath(path);

                targetPath.AddProperty(() => geoidModel.FileName);
                yield return new ValidationRuleContainer(this, () => this.ValidateFileName(), targetPath);
            }
        }

        private bool IsNameUnique()
        {
            var query = Perspective?.QueryCache;
            // Without a query cache, uniqueness is assumed rather than checked.
            if (query == null) return true;
            if (existingGeoidModelNames == null) return true;
            return !existingGeoidModelNames.Value.Contains(geoidModel.Name);
        }

        private string ValidateFileName()
        {
            // ValidateFileName signals success with null, while ValidateName signals it with an
            // empty string.
            if (!geoidModel.HasFullFileName())
                return Resources.ToolTip_File_Name_not_defined_or_file_does_not_exist;

            return null;
        }

        private string ValidateName()
        {
            if (String.IsNullOrEmpty(geoidModel.Name) || !IsNameUnique())
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            // The localized "None" label is refused as a name, compared case-sensitively.
            if (String.Equals(Resources.None, geoidModel.Name))
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            return String.Empty;
        }

        private readonly Lazy<HashSet<string>> existingGeoidModelNames;
        private readonly IGeoidModel geoidModel;
        /// <summary>
        /// Not readonly because UpdateGeoidFieldFileInfo replaces it.
        /// </summary>
        private Lazy<GeoidFieldFileInfo> geoidFieldFileInfo;
    }
}
