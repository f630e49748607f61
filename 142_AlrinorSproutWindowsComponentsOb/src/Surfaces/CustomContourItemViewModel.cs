using System;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
	/// <summary>
	/// The view model for custom contour that is opened from a surface.
	/// </summary>
	public sealed partial class CustomContourItemViewModel : DomainItemViewModel
	{
		/// <inheritdoc />
		public override IObjectReference ERef
		{
			get { return objectReference.Value; }
		}

		/// <summary>
		/// Gets or sets the major frequency of the contour.
		/// </summary>
		public Double MajorFrequency
		{
			get { return majorFrequency; }
			set
			{
				// A NaN-aware comparison keeps a NaN-to-NaN assignment from raising a
				// notification.
				if( !MathPrecision.AlmostEqualNaNAware( majorFrequency, value ) )
				{
					majorFrequency = value;
					NotifyOfPropertyChange( "MajorFrequency" );
				}
			}
		}

		/// <summary>
		/// Gets or sets the minor interval of the contour.
		/// </summary>
		public Double MinorInterval
		{
			get { return minorInterval; }
			set
			{
				if( !MathPrecision.AlmostEqualNaNAware( minorInterval, value ) )
				{
					minorInterval = value;
					NotifyOfPropertyChange( "MinorInterval" );
				}
			}
		}

		/// <summary>
		/// Gets or sets the contour number of lines.
		/// </summary>
		public Int32 NumberOfLines
		{
			get { return numberOfContourLines; }
			set
			{
				if( numberOfContourLines != value )
				{
					numberOfContourLines = value;
					NotifyOfPropertyChange( "NumberOfLines" );
				}
			}
		}

		/// <summary>
		/// Change the <see cref="CustomContourItemViewModel" /> to contour of new underlying <see cref="Surface" />
		/// </summary>
		/// <param name="newSurface">New surface.</param>
		public void UpdateContour( Surface newSurface )
		{
			surface = newSurface;
			// The lazy reference reads the surface field when first evaluated, not now, and yields
			// null when there is no surface or it has no contours.
			objectReference = new FastLazy<IObjectReference>( () =>
			{
				if( surface != null )
				{
					if( surface.HasContours() )
					{
						return new CompositeObjectReference(
							surface.Contours.Select( ( t, c ) => c ).Select( index =>
							{
								return ObjectReference.Create( surface, s => s.Contours[ index ] );
							} ) );
					}
				}
				return null;
			} );

			// With no surface or contour list, fields reset to NaN and zero and the method returns
			// before Refresh, so no change notification is raised here.
			if( surface == null || surface.Contours == null )
			{
				minorInterval = Double.NaN;
				majorFrequency = 0;
				numberOfContourLines = 0;
				return;
			}

			// Interval and frequency change only for native contours; otherwise they keep their
			// earlier values.
			if( surface.HasNativeContours() )
			{
				minorInterval = surface.MinorContourInterval;
				majorFrequency = surface.MajorContourFrequency;
			}
			numberOfContourLines = surface.NumberOfContourLines();

			// The fields above bypass the setters, so Refresh notifies the view of every property
			// at once.
			Refresh();
		}

		/// <inheritdoc />
		protected override void OnReplaceDomainObject( IDomainObject oldObject, IDomainObject newObject )
		{
			// Rebuilds the contour state from the current surface before the base handles the
			// replacement.
			UpdateContour( surface );
			base.OnReplaceDomainObject( oldObject, newObject );
		}
	}
}
