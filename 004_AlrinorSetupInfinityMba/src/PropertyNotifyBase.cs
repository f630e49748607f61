/*
 * Base for bindable objects: the SetProperty overloads store a new value only when it differs, run
 * an optional callback, then raise PropertyChanged on the WPF dispatcher thread. Every raise also
 * asks WPF to re-query command CanExecute states, so command availability follows property
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace Alrinor.Setup.Infinity.Mba
{
	internal abstract class PropertyNotifyBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			// Off the UI thread the event is posted asynchronously with BeginInvoke; with no
			// Application it is raised directly on the current thread.
			if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
			{
				Application.Current.Dispatcher.BeginInvoke((Action<string>)RaisePropertyChanged, propertyName);
			}
			else
			{
				RaisePropertyChanged(propertyName);
			}
		}

		protected void SetProperty<T>(T value, string propertyName, ref T backingStore, Action onChanged = null)
		{
			if (EqualityComparer<T>.Default.Equals(backingStore, value))
			{
				return;
			}
			
			// The field is updated before onChanged and the notification run, so both see the new
			// value.
			backingStore = value;
			onChanged?.Invoke();
			OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Same as above, with the name taken from the calling property.
		/// </summary>
		protected void SetProperty<T>(T value, ref T backingStore, [CallerMemberName] string propertyName = null)
		{
			SetProperty(value, propertyName, ref backingStore);
		}

		protected void SetProperty<T>(T value, string propertyName, Action<T> change, Action onChanged = null)
		{
			// propertyName must name a public property of the runtime type; the current value is
			// read through its getter, so any side effects of that getter run here.
			var property = GetType().GetProperty(propertyName);
			var backingStore = (T)property.GetValue(this);
			if (EqualityComparer<T>.Default.Equals(backingStore, value))
			{
				return;
			}

			change(value);
			onChanged?.Invoke();
			OnPropertyChanged(propertyName);
		}

		[Conditional("DEBUG")]
		[DebuggerStepThrough]
		protected void VerifyCallerIsProperty(string propertyName)
		{
			string localMethodName = "set_" + propertyName;
			var frames = new StackTrace().GetFrames();
			if (frames is null)
			{
				return;
			}

			// Frame 0 is this method and frame 1 its caller, so frame 2 is the caller's caller.
			var callerFrame = frames[2];
			var callerMethodName = callerFrame.GetMethod();
			bool callerMismatch = callerMethodName.Name.Equals(localMethodName, StringComparison.InvariantCulture);
		}

		[Conditional("DEBUG")]
		[DebuggerStepThrough]
		protected void VerifyPropertyName(string propertyName)
		{
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this)[propertyName];
		}

		private void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			CommandManager.InvalidateRequerySuggested();
		}
	}
}
