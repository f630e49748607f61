/*
 * Declares the read-write state of a geometric feature layer: name and description, visible and
 * read-only flags, flags for whether visibility, read-only state and deletion may change, an
 * integer draw order, a layer kind and a feature style. Its attributes reference Layer and the
 * AddHook and ProcessHook element hooks.
 */
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Defines a geometric feature layer.
    /// </summary>
    [GenerateClass, GenerateXml(addElementHook: "AddHook", processElementHook: "ProcessHook"),
     GenerateExtensions(typeof(Layer))]
    public interface ILayer
    {
        #region Properties

        string Name { get; set; }
        string Description { get; set; }

        bool Visible { get; set; }

        bool ReadOnly { get; set; }

        bool CanChangeVisibility { get; set; }

        bool CanChangeReadOnly { get; set; }
        bool CanBeDeleted { get; set; }

        int DrawOrder { get; set; }

        LayerKind LayerKind { get; set; }
        IFeatureStyle FeatureStyle { get; set; }
        #endregion
    }
}
