/*
 * Holds one ellipsoid for an info flyout and exposes its display name and the document's current
 * unit settings for binding. Assigning a different ellipsoid, directly or through Update,
 * refreshes every bound property.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
	public sealed class EllipsoidFlyoutViewModel : Screen, IInfoFlyoutViewModel
	{
		private readonly IDocumentContext documentContext;

		private IEllipsoid ellipsoid;

		public IEllipsoid Ellipsoid
		{
			get { return ellipsoid; }
			set
			{
				// An equal value returns early, so no refresh is raised.
				if (object.Equals((object)ellipsoid, (object)value))
				{
					return;
				}

				ellipsoid = value;
				Refresh();
			}
		}

		/// <summary>
		/// A null ellipsoid passes a null name to the display-name lookup.
		/// </summary>
		public string EllipsoidName => EllipsoidManager.Instance.GetDisplayName(Ellipsoid?.Name);

		public IUnitSettings UnitSettings
		{
			get
			{
				if (documentContext == null)
				{
					// Without a document context, each read returns a new default settings object.
					return new UnitSettings();
				}

				return documentContext.UnitSettings.Current;
			}
		}

		public EllipsoidFlyoutViewModel(IEllipsoid ellipsoid, IDocumentContext documentContext)
		{
			// Assigns the field, not the property, so construction raises no refresh.
			this.ellipsoid = ellipsoid;
			this.documentContext = documentContext;
		}

		void IInfoFlyoutViewModel.OnClose()
		{
		}

		public void Update(IEllipsoid newEllipsoid)
		{
			Ellipsoid = newEllipsoid;
		}
	}
}
