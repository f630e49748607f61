/*
 * Wraps a coordinate-system model for editing and validation, exposing its field file's corner
 * coordinates and checking its name and file name. The field file info is loaded lazily through
 * the model manager and replaced when a new file is picked. Name uniqueness is checked against the
 * other models in the perspective's query cache, collected once on first use. The validation rules
 * target the wrapped model's Name and FileName properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.CoordinateSystems;

public sealed class ExtendedCscsModel
  : ExtendedDomainObject, IValidationRuleProvider
{
    private readonly ICscsModel _cscsModel;
    /// <summary>
    /// Names of all other models, compared case-insensitively with the invariant culture, so "Grid"
    /// and "grid" collide; built once, so models added later are not seen.
    /// </summary>
    private readonly Lazy<HashSet<string>> _existingCscsModelNames;
    private Lazy<CscsFieldFileInfo> _cscsFieldFileInfo;

    public ExtendedCscsModel(ICscsModel cscsModel, IPerspective perspective)
        : base(perspective)
    {
        _cscsModel = cscsModel ?? throw new ArgumentNullException(nameof(cscsModel));
        _existingCscsModelNames = new Lazy<HashSet<string>>(() =>
                                    Perspective.QueryCache.CscsModels
                                               .Where(a => !_cscsModel.IsIdentical(a))
                                               .Select(a => a.Name)
                                               .ToHashSet(StringComparer.InvariantCultureIgnoreCase));
        // Yields null when the manager has no info for the model, which makes the corner
        // properties return NaN.
        _cscsFieldFileInfo = new Lazy<CscsFieldFileInfo>(() =>
                               {
                                   if (!((CscsModelManager)CscsModelManager.Instance).TryGetCscsFieldFileInfo(_cscsModel,
                                       out var info))
                                       return null;
                                   return info;
                               });
        TrySetValidationAggregator(_cscsModel);
    }

    public CscsFieldFileInfo CscsFieldFileInfo => _cscsFieldFileInfo?.Value;

    public string FullPath => CscsFieldFileInfo?.FullPath;

    public double NorthEastCornerX => _cscsFieldFileInfo?.Value?.NorthEastCornerX ?? double.NaN;

    public double NorthEastCornerY => _cscsFieldFileInfo?.Value?.NorthEastCornerY ?? double.NaN;

    public double SouthWestCornerX => _cscsFieldFileInfo?.Value?.SouthWestCornerX ?? double.NaN;

    public double SouthWestCornerY => _cscsFieldFileInfo?.Value?.SouthWestCornerY ?? double.NaN;


    /// <summary>
    /// Does nothing for an empty or missing path, or when the manager cannot read the file.
    /// </summary>
    public void UpdateCscsFieldFileInfo(string fileName)
    {
        if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            return;
        if (!((CscsModelManager)CscsModelManager.Instance).TryGetCscsFieldFileInfo(fileName, out var info))
            return;
        var name = Path.GetFileNameWithoutExtension(fileName);
        // With an undefined country the bare file name is used; otherwise the translated country
        // is appended, for example "Field - " plus the translation.
        _cscsModel.Name = info.Country == CscsCountryKind.Undefined || info.Country == CscsCountryKind.MaxValue
            ? name
            : string.Format(CultureInfo.InvariantCulture, "{0} - {1}", name, EnumTranslationProvider.GetTranslation(info.Country));
        _cscsModel.ModelKind = info.ModelKind;
        _cscsModel.FileName = fileName;
        // Stores the info just read, so the getters do not query the manager again.
        _cscsFieldFileInfo = new Lazy<CscsFieldFileInfo>(() => info);
        // Called after all model fields are set, so the new name, kind and corners are read
        // together.
        Refresh();
    }

    IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
    {
        var namePath = new ValidationTargetPath(ObjectPath.Create<ExtendedCscsModel, ICscsModel>(a => a._cscsModel));
        namePath.AddProperty("Name");
        yield return new ValidationRuleContainer(this, ValidateName, new[] { namePath });
        var filePath = new ValidationTargetPath(ObjectPath.Create<ExtendedCscsModel, ICscsModel>(a => a._cscsModel));
        filePath.AddProperty("FileName");
        yield return new ValidationRuleContainer(this, ValidateFileName, new[] { filePath });
    }

    private bool IsNameUnique()
    {
        if (Perspective?.QueryCache == null)
            return true;

        // True when no other model already uses this name.
        return !_existingCscsModelNames?.Value.Contains(_cscsModel.Name) ?? true;
    }

    private string ValidateFileName()
    {
        return !_cscsModel.HasFullFileName()
                   ? Resources.ToolTip_File_Name_not_defined_or_file_does_not_exist
                   : null;
    }

    private string ValidateName()
    {
        // The Resources.None check is ordinal and case-sensitive, unlike the uniqueness check.
        // Success is signalled with an empty string here, while ValidateFileName returns null.
        if (string.IsNullOrEmpty(_cscsModel.Name) || !IsNameUnique() || string.Equals(Resources.None, _cscsModel.Name))
            return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

        return string.Empty;
    }
}
