namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager
{
	/// <summary>
	/// Defines constants for the layer manager related template keys
	/// </summary>
	internal class LayerManagerTemplateKeys
	{
		#region Public Constants

		/// <summary>
		/// Defines the template key for the reference layer data template
		/// </summary>
		public const string ReferenceLayerDataTemplate = "ReferenceLayerDataTemplate";

		/// <summary>
		/// Defines the template key for the survey layer data template
		/// </summary>
		public const string SurveyLayerDataTemplate = "SurveyLayerDataTemplate";

		/// <summary>
		/// Defines the template key for the thematic layer data template
		/// </summary>
		public const string ThematicLayerDataTemplate = "ThematicLayerDataTemplate";

		#endregion
	}
}
