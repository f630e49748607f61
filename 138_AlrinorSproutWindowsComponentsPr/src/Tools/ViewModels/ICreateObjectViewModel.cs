/*
 * Contract for a create-object view model: Initialize receives an object, Create and Cancel act on
 * it, UnInitialize releases it, with availability flags and title alongside.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
	public interface ICreateObjectViewModel
	{
		string CreateButtonText { get; }

		bool CanCreate { get; }

		bool CanCancel { get; }

		bool HasErrors { get; }

		string Title { get; }

		void Create();

		void Initialize(object o);

		void Cancel();

		void UnInitialize();
	}
}
