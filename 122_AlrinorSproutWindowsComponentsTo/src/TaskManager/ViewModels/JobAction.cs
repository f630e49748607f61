// (namespace in no part) using Alrinor.Sprout.Windows.Utility;
// (namespace in no part) using Alrinor.Sprout.Service.Contracts.Models;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
// (namespace in no part) using Alrinor.Sprout.MVVM;
using System.Windows.Controls;
using System.Windows;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.UserControls;

namespace Alrinor.Sprout.Windows.Components.Tools.TaskManager.ViewModels
{
	/// <summary>
	/// Action applied to a background job: pause it or let it continue.
	/// </summary>
	public enum JobAction
	{
		Suspend, Resume
	}
}
