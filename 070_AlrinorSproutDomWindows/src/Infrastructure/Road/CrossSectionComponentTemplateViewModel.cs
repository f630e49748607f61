/*
 * A generated view model that wraps a CrossSectionComponentTemplate and exposes its name,
 * description, material, vertical origin and point list. Each setter raises a property-changed
 * notification only when the new value differs from the stored one. Id is read from the boxed
 * object when it implements Identifyable, and is otherwise null.
 */
using System;
using System.Collections.Generic;

using Caliburn.Micro;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road
{
	[global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(CrossSectionComponentTemplateMetadata))]
	public class CrossSectionComponentTemplateViewModel : SproutDomainViewModel, ICrossSectionComponentTemplate {
		private string name;
		public new string Name {
			get { return name; }
			set {
				// The static Equals accepts nulls, so assigning null over null raises no event.
				if (!Equals(value, name))
				{
					name = value;
					RaisePropertyChangedEvent("Name");
				}
			}
		}

		private string description;
		public new string Description {
			get { return description; }
			set {
				if (!Equals(value, description))
				{
					description = value;
					RaisePropertyChangedEvent("Description");
				}
				}
		}

		private string material;
		public string Material {
			get { return material; }
			set {
				if (!Equals(value, material))
				{
					material = value;
					RaisePropertyChangedEvent("Material");
				}
			}
		}

		private double verticalOrigin;
		/// <summary>
		/// <para>Vertical coordinate of the template origin, relative to the surface alignment.</para>
		/// </summary>
		public double VerticalOrigin {
			get { return verticalOrigin; }
			set {
				// The values are boxed and compared with Double.Equals, which treats NaN as equal
				// to NaN, so resetting NaN raises no event.
				if (!Equals(value, verticalOrigin))
				{
					verticalOrigin = value;
					RaisePropertyChangedEvent("VerticalOrigin");
				}
			}
		}

		private List<ICrossSectionConstructionPoint> points;
		public List<ICrossSectionConstructionPoint> Points {
			get { return points; }
			private set {
				// List equality is by reference, so a new list with the same contents still raises
				// the event.
				if (!Equals(value, points))
				{
					points = value;
					RaisePropertyChangedEvent("Points");}
			}
		}
		public string Id {
			get {
				return (BoxedObject as Identifyable)?.Id;
			}
			protected set {
			}
		}
		/// <summary>
		/// Chains to the protected constructor first, so the defaults exist before BoxedObject is
		/// assigned.
		/// </summary>
		public CrossSectionComponentTemplateViewModel(CrossSectionComponentTemplate boxedObject) : this() {
			if(boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}
			BoxedObject = boxedObject;
		}


		protected CrossSectionComponentTemplateViewModel() {
			// The origin starts as NaN, so an origin that was never set is not read as zero.
			verticalOrigin = Double.NaN;
			points =
new List<ICrossSectionConstructionPoint>();
		}
		public bool Equals(ICrossSectionComponentTemplate other) {
			return CrossSectionComponentTemplateMetadata.AreEqual(this, other);
		}
	}
}
