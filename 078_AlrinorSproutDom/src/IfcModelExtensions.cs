using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom;

/// <summary>
/// Extension Methods for <see cref="IIfcModel" />.
/// </summary>
public static class IfcModelExtensions {

	/// <summary>
	/// Gets all <see cref="IIfcObject" />s of the <see cref="IIfcModel" />.
	/// <para>
	/// That is the IfcProject, all IfcSpatialElements and all IfcProducts
	/// </para>
	/// <para>Note: do not use it for updating the structure, as IfcProject
	/// belongs in the Objects collection and the list cannot be used
	/// for removing items in the structure</para>
	/// </summary>
	public static IEnumerable<IIfcObject> Components(this IIfcModel ifcModel) {
		// A null model gives an empty list instead of throwing.
		var list = new List<IIfcObject>();

		if (ifcModel is null) {
			return list;
		}

		list.AddIfNotNull(ifcModel.Project);

		if (ifcModel.Objects is not null) {
			list.AddRange(ifcModel.Objects);
		}

		return list;
	}

	/// <summary>
	/// Transforms all the shapes of shape based objects in the given model.
	/// * If the <see cref="IIfcModel.Transform" /> is the <see cref="Matrix4D.Identity" />
	///    the objects are not cloned but passed directly.
	/// </summary>
	public static void Transform(this IIfcModel ifcModel, Action<IIfcObject> action) {
		if (ifcModel is null || action is null) {
			return;
		}

		if (ifcModel.Project is null) {
			// A null Objects collection does not return here; only an empty one does.
			if (ifcModel.Objects?.Count == 0) {
				return;
			}
		}

		// With the identity transform there is no clone or shape change, and the callback gets the
		// model's own objects.
		var transform = !ifcModel.Transform.Equals(Matrix4D.Identity);

		var ifcModelTransform = transform
			? ifcModel.Transform
			: (Matrix4D?)null;

		// ReSharper disable once InvertIf
		if (transform) {
			// The whole model is cloned first, so shapes are transformed on the copy and the
			// caller's model keeps its original geometry.
			ifcModel = ifcModel.Clone();
		}

		foreach (var component in ifcModel.Components()) {
			component.TraverseDepth(
				IfcObject.Components.IsDecomposedBy | IfcObject.Components.Contains,
				(ifcObject, i) => {
					IShape shape = ifcObject.Shape;

					if (shape is null) {
						return true;
					}

					if (ifcModelTransform.HasValue) {
						var ifcModelTransformMatrix = ifcModelTransform.Value;
						shape.Transform(ref ifcModelTransformMatrix);
					}

					action(ifcObject);
					return true;
				});
		}
	}

	/// <summary>
	/// Transforms all the shapes of shape based objects in the given model (predicate).
	/// </summary>
	public static void Transform(
		this IIfcModel ifcModel,
		Func<IIfcObject, bool> predicate,
		Action<IIfcObject> action) {
		if (ifcModel is null || action is null) {
			return;
		}

		if (ifcModel.Project is null) {
			if (ifcModel.Objects?.Count == 0) {
				return;
			}
		}

		// One cloning context for the whole walk, shared by every clone made in it.
		var cloningContext = new CloningContext();
		var transform = !ifcModel.Transform.Equals(Matrix4D.Identity);
		// A local copy, because Shape.Transform takes the matrix by ref.
		var ifcModelTransform = ifcModel.Transform;

		foreach (var component in ifcModel.Components()) {
			component.TraverseDepth(
				IfcObject.Components.IsDecomposedBy | IfcObject.Components.Contains,
				(ifcObject, i) => {
					if (ifcObject.Shape is null) {
						return true;
					}

					if (predicate is not null && !predicate(ifcObject)) {
						return true;
					}

					var resultObject = ifcObject;

					if (transform) {
						// Only the matching objects with a shape are cloned one by one, not the
						// whole model, and the clone is what goes to the action.
						resultObject = CloneFactory.Default.Clone<IfcObject>(cloningContext, ifcObject);
						resultObject.Shape.Transform(ref ifcModelTransform);
					}

					action(resultObject);
					return true;
				});
		}
	}

	/// <summary>
	/// Transform all specified <see cref="IIfcObject" />s prior to passing them to <paramref name="action"/> delegate.
	/// </summary>
	// ReSharper disable once IdentifierTypo
	public static void Transform(
		this IIfcModel ifcModel,
		IEnumerable<IIfcObject> ifcObjects,
		Action<IIfcObject> action) {
		Transform(ifcModel, ifcObjects, null, action);
	}

	/// <summary>
	/// Transform all specified <see cref="IIfcObject" />s prior to passing them to <paramref name="action"/> delegate.
	/// </summary>
	// ReSharper disable once IdentifierTypo
	public static void Transform(
		this IIfcModel ifcModel,
		IEnumerable<IIfcObject> ifcObjects,
		Func<IIfcObject, bool>? predicate,
		Action<IIfcObject> action) {

		// Unlike the model-walking overloads, a model without a Project returns at once, even when
		// objects are given.
		if (ifcModel?.Project is null
		    || ifcObjects is null
		    || action is null) {
			return;
		}

		var cloningContext = new CloningContext();
		var transform = !ifcModel.Transform.Equals(Matrix4D.Identity);
		var ifcModelTransform = ifcModel.Transform;

		foreach (var component in ifcObjects.WhereNotNull()) {
			if (component.Shape is null) {
				continue;
			}

			if (predicate is not null && !predicate(component)) {
				continue;
			}

			var resultObject = component;

			if (transform) {
				resultObject = CloneFactory.Default.Clone<IfcObject>(cloningContext, component);
				resultObject.Shape.Transform(ref ifcModelTransform);
			}

			action(resultObject);
		}
	}

	/// <summary>
	/// Transform all specified <see cref="IIfcObject" />s prior to passing them to <paramref name="action"/> delegate.
	/// </summary>
	public static void Transform(
		this IfcModel ifcModel,
		IEnumerable<IObjectReference> objectReferences,
		Action<IIfcObject> action) {
		Transform(ifcModel, objectReferences, null, action);
	}

	/// <summary>
	/// Transform all specified <see cref="IIfcObject" />s prior to passing them to <paramref name="action"/> delegate.
	/// </summary>
	public static void Transform(
		this IfcModel ifcModel,
		IEnumerable<IObjectReference> objectReferences,
		Func<IIfcObject, bool>? predicate,
		Action<IIfcObject> action) {

		if (ifcModel?.Project is null
		    || objectReferences is null
		    || action is null) {
			return;
		}

		var cloningContext = new CloningContext();
		var transform = !ifcModel.Transform.Equals(Matrix4D.Identity);
		var ifcModelTransform = ifcModel.Transform;

		foreach (var objectReference in objectReferences.WhereNotNull()) {
			// The reference is resolved against this model; the result is used without a null
			// check.
			var ifcComponent = objectReference.GetLeaf<Dom.Bim.IfcObject>(ifcModel);

			if (ifcComponent.Shape is null) {
				continue;
			}

			if (predicate is not null && !predicate(ifcComponent)) {
				continue;
			}

			var resultObject = ifcComponent;

			if (transform) {
				resultObject = CloneFactory.Default.Clone<Dom.Bim.IfcObject>(cloningContext, ifcComponent);
				resultObject.Shape.Transform(ref ifcModelTransform);
			}

			action(resultObject);
		}
	}
}
