/*
 * Base for setup page view models: shares the RootViewModel and its bundle, and offers Activate
 * and Next hooks that by default do nothing and allow progress.
 */
using Alrinor.Setup.Infinity.Mba.Models;
using Alrinor.Setup.Infinity.Mba.ViewModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Alrinor.Setup.Infinity.Mba
{
	internal abstract class ViewModelBase : PropertyNotifyBase
	{
		protected ViewModelBase(InfinityBundle bundle)
		{
			// Casting this requires the instance to be a RootViewModel, which becomes its own
			// root.
			Root = (RootViewModel)this;
			Bundle = bundle;
		}

		protected ViewModelBase(RootViewModel rootViewModel)
		{
			Root = rootViewModel;
			Bundle = rootViewModel.Bundle;
		}

		public InfinityBundle Bundle { get; private set; }
		public RootViewModel Root { get; private set; }

		public virtual void Activate()
		{ }

		public virtual bool CanExecuteNext()
		{
			return true;
		}

		public virtual bool ExecuteNext()
		{
			return true;
		}
	}
}
