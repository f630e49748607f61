/*
 * Declares two private value types for GeometryEditor's shape splitting: one bundles the inputs
 * (an anchor point, a document context and a feature), and the other carries the outcome as a
 * validity flag plus two features.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Interactivity
{
	public sealed partial class GeometryEditor
	{
		private struct ShapeSplitContext
		{
			public TechnicalPoint Anchor;

			public IDocumentContext DocumentContext;

			public FeatureEntity Feature;
		}
		private struct ShapeSplitResult
		{
			public bool IsValid;

			public FeatureEntity ModifiedFeature;

			public FeatureEntity NewFeature;

			/// <summary>
			/// Never assigned, so it holds the struct's default value: IsValid is false and both
			/// feature fields are null.
			/// </summary>
			public static readonly ShapeSplitResult Invalid;
		}
	}
}
