/*
 * Wraps one transformation set as a grid row and classifies it as Master, InUse or NotInUse, with
 * a translated name for that class. The constructor and domain-object replacement both derive the
 * class through SetTransformationSet. The Usage setter instead stores a given value directly and
 * raises change notifications for both properties.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.CoordinateSystems
{
	internal sealed class CoordinateSystemViewModel : TransformationSetGridViewModel
	{
		private Alrinor.Sprout.Windows.Components.ObjectInspector.CoordinateSystems.CoordinateSystemUsage usage;
		/// <summary>
		/// Lazy translation of the current usage; the text is resolved only when UsageName is first
		/// read.
		/// </summary>
		private FastLazy<string> usageName;

		public CoordinateSystemViewModel(DomainItemViewModelContext context, ITransformationSet transformationSet)
			: base(context, transformationSet)
		{
			// The base constructor has already received the set by this point; this check only
			// guards the usage classification below.
			if(transformationSet == null)
			{
				throw new System.ArgumentNullException("transformationSet");
			}
			SetTransformationSet(transformationSet);
		}

		public CoordinateSystemUsage Usage
		{
			get
			{
				return usage;
			}
			set
			{
				// Equal values skip re-translation and the two change notifications.
				if (!object.Equals(usage, value))
				{
					usage = value;
					usageName = EnumTranslationProvider.GetLazyTranslation(usage);
					NotifyOfPropertyChange(() => Usage);
					NotifyOfPropertyChange(() => UsageName);
				}
			}
		}

		public string UsageName => usageName.Value;

		protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
		{
			base.OnReplaceDomainObject(oldObject, newObject);
			// Recomputes usage for the replacement object; an object that is not a
			// TransformationSet throws InvalidCastException here.
			SetTransformationSet((TransformationSet)(object)newObject);
		}

		private void SetTransformationSet(ITransformationSet newTransformationSet)
		{
			// Master takes precedence over ownership, so a master set that also has owners is
			// Master, and only a set with neither is NotInUse.
			usage = TransformationSetExtensions.IsMaster(newTransformationSet) ? CoordinateSystemUsage.Master : (TransformationSetExtensions.HasOwners(newTransformationSet) ? CoordinateSystemUsage.InUse : CoordinateSystemUsage.NotInUse);
			usageName = EnumTranslationProvider.GetLazyTranslation(usage);
		}
	}
}
