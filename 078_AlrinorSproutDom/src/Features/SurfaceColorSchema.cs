using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Features;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Features
{
	/**
	 * Surface Color Schema
	 */
		[Serializable]
		public sealed class SurfaceColorSchema : IEquatable<SurfaceColorSchema>
		{
			/// <summary>
			/// Serialized under the short name "cm"; renaming the member leaves stored data intact,
			/// but changing this name breaks reading existing data.
			/// </summary>
			[DataMember(Name = "cm")]
			private SurfaceColorMode colorMode;

			public SurfaceColorMode ColorMode
			{
				get { return colorMode; }
				set
				{
				    colorMode = value;
				}
			}
			
			public static bool AreEqual(SurfaceColorSchema a, SurfaceColorSchema b)
			{
				// Same reference, including both null, is equal; a null left side against a
				// non-null right is unequal.
				if (ReferenceEquals (a, b))
					return true;
				else if (a == null)
					return false;
				else
                    return a.Equals(b);
			}

			/// <summary>
			/// Check whether this instance equals another instance.
			/// </summary>
			public bool Equals(SurfaceColorSchema other)
			{
				if (ReferenceEquals(this, other))
					return true;
				else if (other == null)
					return false;
				else
					return colorMode == other.colorMode;
			}

			/**
			 * Check whether this instance equals another instance.
			 * @param obj
			 *    instance to compare to
			 * @return
			 *    Whether <paramref name="obj"/> is a non-null instance that equals this instance.
			 * @relates Alrinor.Sprout.Dom.Features.SurfaceColorSchema
			 */
			public override bool Equals(object obj)
			{
				// Non-schema or null objects become null and compare unequal.
				return Equals(obj as SurfaceColorSchema);
			}

			/**
			 * Get a hash code for this instance.
			 * @return
			 *    A hash code for the current Alrinor.Sprout.Dom.Features.SurfaceColorSchema.
			 */
			public override int GetHashCode()
			{
				// Hashes only the colour mode, matching Equals, so equal schemas always share a
				// hash code.
				return colorMode.GetHashCode();
			}
		}
}
