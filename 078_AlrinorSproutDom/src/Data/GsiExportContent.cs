using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Data
{
	/// <summary>
	/// A content selection of for GSI export
	/// </summary>
	[Serializable]
	public struct GsiExportContent : IEquatable<GsiExportContent>
	{
		/// <summary>
		/// The content type
		/// </summary>
		[DataMember(Name = "ck")]
		public readonly GsiContentKind ContentKind;

		/// <summary>
		/// Indicates if this content is active.
		/// </summary>
		[DataMember(Name = "a")]
		public readonly bool IsActive;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="contentKind">The content kind.</param>
		/// <param name="isActive">Is Active flag.</param>
		public GsiExportContent(GsiContentKind contentKind, bool isActive)
		{
			ContentKind = contentKind;
			IsActive = isActive;
		}

		/// <summary>
		/// Used for obtaining equalities
		/// </summary>
		public bool Equals(GsiExportContent other)
		{
			// Both fields must match, so the same kind active and inactive are unequal.
			if (ContentKind != other.ContentKind)
				return false;

			return IsActive == other.IsActive;
		}

		/// <summary>
		/// Object implementation of IEquatable
		/// </summary>
		public override bool Equals(object obj)
		{
			// A null or boxed value of another type is never equal; the cast below unboxes a copy.
			if (!(obj is GsiExportContent))
				return false;

			var other = (GsiExportContent) obj;
			return Equals(other);
		}

		/// <summary>
		/// Returns the has code
		/// </summary>
		public override int GetHashCode()
		{
			// Equal values give equal hashes because both fields feed in; weighting IsActive by 17
			// keeps an active and an inactive entry of the same kind apart.
			return ContentKind.GetHashCode() + 17 * IsActive.GetHashCode();
		}
	}
	
}
