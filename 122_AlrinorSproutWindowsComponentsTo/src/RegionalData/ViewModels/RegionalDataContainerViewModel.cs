/*
 * Groups a list of content view models under one named container and keeps a combined Use flag in
 * step with them. Setting Use pushes the new value down to every child. RecalculateUse rebuilds
 * the flag from the children, and nothing here listens to the children, so it must be called after
 * a child's Use changes. Size, file count and latest modification time are computed once in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels
{
	internal sealed class RegionalDataContainerViewModel : BaseViewModel
	{
		private readonly IEnumerable<RegionalDataContentViewModel> contentViewModels;

		private bool use;

		public IDocumentContext DocumentContext { get; }

		public DateTime Modified { get; }

		public int NumberOfFiles { get; }

		public long Size { get; }

		public bool Use
		{
			get
			{
				return use;
			}
			set
			{
				if (value != use)
				{
					use = value;
					// Each child takes the container's value, so toggling the container selects or
					// clears all of its content.
					contentViewModels.ForEach(delegate(RegionalDataContentViewModel vm)
					{
						vm.Use = value;
					});
					NotifyOfPropertyChange("Use");
				}
			}
		}

		public RegionalDataContainerViewModel(IDocumentContext documentContext, string name, IEnumerable<RegionalDataContentViewModel> contentViewModels)
			: base(name)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ArgumentNullException("name");
			}
			if (contentViewModels == null)
			{
				throw new ArgumentNullException("contentViewModels");
			}
			// Copying to a list enumerates the source once, so later Use changes reach the same
			// child instances the totals were taken from.
			this.contentViewModels = contentViewModels.ToList();
			// A plain All would give true for an empty list; the Any check makes an empty
			// container start unselected.
			use = this.contentViewModels.Any() && this.contentViewModels.All((RegionalDataContentViewModel x) => x.Use);
			Size = this.contentViewModels.Sum((RegionalDataContentViewModel x) => x.FileSize);
			NumberOfFiles = this.contentViewModels.Count();
			// Max throws on an empty sequence, so an empty container falls back to the current
			// time.
			Modified = (this.contentViewModels.Any() ? this.contentViewModels.Max((RegionalDataContentViewModel x) => x.LastModified) : DateTime.Now);
			DocumentContext = documentContext;
		}

		public void RecalculateUse()
		{
			use = contentViewModels.All((RegionalDataContentViewModel x) => x.Use);
			NotifyOfPropertyChange("Use");
		}
	}
}
