using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
	/// <summary>
	/// The properties of a code table.
	/// </summary>
	internal class CodeTableProperties : PropertyChangedBase
	{
		/// <summary>
		/// Gets or sets the created date.
		/// </summary>
		/// <value>The created date.</value>
		public string CreatedDate { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the creator.
		/// </summary>
		/// <value>The name of the creator.</value>
		public string CreatorName { get; set; }
		
		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; set; }
	}
}
