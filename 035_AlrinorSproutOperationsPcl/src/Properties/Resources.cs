namespace Alrinor.Sprout.Operations.Pcl.Properties
{
	/// <summary>
	/// The part's message texts (RemoveSurfaceVerticesOperation, RemoveContoursOperation).
	/// </summary>
	internal static class Resources
	{
		internal static string DiagnosticsMessage_SurfaceIsNotPersistent => "The surface is not persistent.";

		internal static string DiagnosticsMessage_Unexpected_StaleObject => "The object '{0}' does not exist any more.";
	}
}
