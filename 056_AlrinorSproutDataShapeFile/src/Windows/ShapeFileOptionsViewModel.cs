/*
 * Wraps shape-file options for a UI, exposing the linear unit and line color through child view
 * models: an enum selector for the unit and a color view model for the color. The property getters
 * read from those child view models, and the setters write to them. Two change handlers copy
 * values from Boxed into the children and raise change notifications. Equality and hashing compare
 * only the unit and color, using builders compiled once in the static constructor.
 */
using System;
using System.ComponentModel;

using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Data.ShapeFile.Windows
{
[global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
[Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ShapeFileOptionsMetadata))]
public class ShapeFileOptionsViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, IShapeFileOptions
	{
	private static Alrinor.Sprout.Utility.ToStringBuilder<ShapeFileOptionsViewModel> toStringBuilder;

	private static Alrinor.Sprout.Utility.EqualsBuilder<ShapeFileOptionsViewModel> equalsBuilder;

	private static Alrinor.Sprout.Utility.HashCodeBuilder<ShapeFileOptionsViewModel> hashCodeBuilder;

	private Alrinor.Sprout.Windows.EnumViewModel linearUnitViewModel;

	private Alrinor.Sprout.Math.Units.LinearUnit linearUnit;

	private Alrinor.Sprout.Windows.ViewModels.ColorViewModel lineColorViewModel;

	private Alrinor.Sprout.Media.Color lineColor;

	/// <summary>
	/// Returns true for any object passed in, so no linear unit is excluded.
	/// </summary>
	public bool FilterLinearUnit(object o)
	{
		return true;
	}

	public bool FilterAngularUnit(object o)
	{
		return true;
	}

	public ShapeFileOptionsViewModel(ShapeFileOptions boxedObject)
	{
	}

	protected ShapeFileOptionsViewModel()
	{
	}

	public Alrinor.Sprout.Windows.EnumViewModel LinearUnitViewModel
	{
		get
		{
			return linearUnitViewModel;
		}
	}

	public Alrinor.Sprout.Math.Units.LinearUnit LinearUnit
	{
		get
		{
			// The unit is read from the selector's selected value rather than a field; when the
			// selector is null, a null object is cast instead.
			return (Alrinor.Sprout.Math.Units.LinearUnit)(LinearUnitViewModel == null ? null : (object)LinearUnitViewModel.SelectedValue);
		}

		set
		{
			// Compares against the current getter result so the selector is written only on a real
			// change.
			if (LinearUnit != value) {
				LinearUnitViewModel.SelectedValue = value;
			}
		}
	}

	public Alrinor.Sprout.Windows.ViewModels.ColorViewModel LineColorViewModel
	{
		get
		{
			return lineColorViewModel;
		}
	}

	public Alrinor.Sprout.Media.Color LineColor
	{
		get
		{
			// Same pattern as LinearUnit: the color lives in the color view model, with null cast
			// when that is absent.
			return (Alrinor.Sprout.Media.Color)(LineColorViewModel == null ? null : (object)LineColorViewModel.Color);
		}

		set
		{
			if (LineColor != value) {
				LineColorViewModel.Color = value;
			}
		}
	}

	public override string ToString()
	{
		return toStringBuilder.ToString(this);
	}

	/// <inheritdoc/>
	public bool Equals(ShapeFileOptionsViewModel other)
	{
		return equalsBuilder.Equals(this, other);
	}

	/// <inheritdoc/>
	public bool Equals(IShapeFileOptions other)
	{
		// Any other implementation of the interface becomes null here and is handed to the equals
		// builder that way.
		return Equals(other as ShapeFileOptionsViewModel);
	}

	/// <inheritdoc/>
	public override bool Equals(object obj)
	{
		return Equals(obj as ShapeFileOptionsViewModel);
	}

	/// <inheritdoc/>
	public override int GetHashCode()
	{
		return hashCodeBuilder.GetHashCode(this);
	}

	/// <summary>
	/// Pushes Boxed's unit into the selector, then raises "LinearUnit" with the original sender.
	/// </summary>
	private void OnBoxedLinearUnitChanged(object a, PropertyChangedEventArgs b)
	{
		LinearUnitViewModel.SelectedValue = Boxed.LinearUnit;
		notify(a, "LinearUnit");
	}

	private void OnBoxedLineColorChanged(object a, PropertyChangedEventArgs b)
	{
		LineColorViewModel.Color = Boxed.LineColor;
		notify(a, "LineColor");
	}

	/// <summary>
	/// Runs once before any instance uses ToString, Equals or GetHashCode. Equality and hashing
	/// include the same two properties, so equal instances hash alike.
	/// </summary>
	static ShapeFileOptionsViewModel()
	{
		toStringBuilder = new Alrinor.Sprout.Utility.ToStringBuilder<ShapeFileOptionsViewModel>().IncludeAllPublic().Compile();
		equalsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<ShapeFileOptionsViewModel>()
			.Include<Alrinor.Sprout.Math.Units.LinearUnit>(x => x.LinearUnit)
			.Include<Alrinor.Sprout.Media.Color>(x => x.LineColor)
			.Compile();
		hashCodeBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<ShapeFileOptionsViewModel>()
			.Include<Alrinor.Sprout.Math.Units.LinearUnit>(x => x.LinearUnit)
			.Include<Alrinor.Sprout.Media.Color>(x => x.LineColor)
			.Compile();
	}
}
}

namespace Alrinor.Sprout.Data.ShapeFile
{
/// <summary>
/// Contract shared by the options and their view model: a read-write unit and color, plus equality
/// against other implementations.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
[Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ShapeFileOptionsMetadata))]
public interface IShapeFileOptions : Alrinor.Sprout.Model.IMetadataProvider, IEquatable<IShapeFileOptions>
	{
	Alrinor.Sprout.Math.Units.LinearUnit LinearUnit {get; set;}

	Alrinor.Sprout.Media.Color LineColor {get; set;}
	}
}
