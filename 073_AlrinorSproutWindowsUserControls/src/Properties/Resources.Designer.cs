using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.UserControls.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	public  class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Alrinor.Sprout.Windows.UserControls.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		public static string ColorPickerPlus_HideCustomColor => (string)ResourceManager.GetString("ColorPickerPlus_HideCustomColor", resourceCulture);

		public static string ColorPickerPlus_ShowCustomColor => (string)ResourceManager.GetString("ColorPickerPlus_ShowCustomColor", resourceCulture);

		public static string ColorRampSelector_BlueScale => ResourceManager.GetString("ColorRampSelector_BlueScale", resourceCulture);

		public static string ColorRampSelector_GrayScale => (string)ResourceManager.GetString("ColorRampSelector_GrayScale", resourceCulture);

		public static string ColorRampSelector_GreenScale => (string)ResourceManager.GetString("ColorRampSelector_GreenScale", resourceCulture);

		public static string ColorRampSelector_MultiHue => (string)ResourceManager.GetString("ColorRampSelector_MultiHue", resourceCulture);

		public static string ColorRampSelector_RedScale => (string)ResourceManager.GetString("ColorRampSelector_RedScale", resourceCulture);

		public static string ColorSelector_Color_None => (string)ResourceManager.GetString("ColorSelector_Color_None", resourceCulture);

		public static string ColorSelector_ToolTipCurrentColor => (string)ResourceManager.GetString("ColorSelector_ToolTipCurrentColor", resourceCulture);

		public static string ColorSelector_ToolTipPreviousColor => (string)ResourceManager.GetString("ColorSelector_ToolTipPreviousColor", resourceCulture);

		public static string ContextAwareSelector_ByFeature => (string)ResourceManager.GetString("ContextAwareSelector_ByFeature", resourceCulture);

		public static string ContextAwareSelector_ByLayer => (string)ResourceManager.GetString("ContextAwareSelector_ByLayer", resourceCulture);

		public static string ContextAwareSelector_ByPoint => (string)ResourceManager.GetString("ContextAwareSelector_ByPoint", resourceCulture);

		public static string ContextAwareSelector_ByPointCode => ResourceManager.GetString("ContextAwareSelector_ByPointCode", resourceCulture);

		public static string DocumentIconBar_Load => (string)ResourceManager.GetString("DocumentIconBar_Load", resourceCulture);

		public static string DocumentIconBar_Project => (string)ResourceManager.GetString("DocumentIconBar_Project", resourceCulture);

		public static string DocumentIconBar_SendTo => (string)ResourceManager.GetString("DocumentIconBar_SendTo", resourceCulture);

		public static string DocumentIconBar_Share => ResourceManager.GetString("DocumentIconBar_Share", resourceCulture);

		public static string DocumentIconBar_View => (string)ResourceManager.GetString("DocumentIconBar_View", resourceCulture);

		public static string FeatureColorSelector_FeatureColorSelector_By_layer => (string)ResourceManager.GetString("FeatureColorSelector_FeatureColorSelector_By_layer", resourceCulture);

		public static string InformationAreaGroupHeader => (string)ResourceManager.GetString("InformationAreaGroupHeader", resourceCulture);

		public static string PaletteDesigner_Alpha => (string)ResourceManager.GetString("PaletteDesigner_Alpha", resourceCulture);

		public static string PaletteDesigner_Blue => (string)ResourceManager.GetString("PaletteDesigner_Blue", resourceCulture);

		public static string PaletteDesigner_Brightness => (string)ResourceManager.GetString("PaletteDesigner_Brightness", resourceCulture);

		public static string PaletteDesigner_Green => ResourceManager.GetString("PaletteDesigner_Green", resourceCulture);

		public static string PaletteDesigner_Hue => (string)ResourceManager.GetString("PaletteDesigner_Hue", resourceCulture);

		public static string PaletteDesigner_Id => ResourceManager.GetString("PaletteDesigner_Id", resourceCulture);

		public static string PaletteDesigner_Red => (string)ResourceManager.GetString("PaletteDesigner_Red", resourceCulture);

		public static string PaletteDesigner_Saturation => (string)ResourceManager.GetString("PaletteDesigner_Saturation", resourceCulture);

		public static string PanZoomImage_NoDataToDisplay => ResourceManager.GetString("PanZoomImage_NoDataToDisplay", resourceCulture);

		public static string TaskDialog_Cancel => (string)ResourceManager.GetString("TaskDialog_Cancel", resourceCulture);

		public static string TaskDialog_Close => ResourceManager.GetString("TaskDialog_Close", resourceCulture);

		public static string TaskDialog_DisplayName_Error => (string)ResourceManager.GetString("TaskDialog_DisplayName_Error", resourceCulture);

		public static string TaskDialog_DisplayName_Info => (string)ResourceManager.GetString("TaskDialog_DisplayName_Info", resourceCulture);

		public static string TaskDialog_DisplayName_Warning => (string)ResourceManager.GetString("TaskDialog_DisplayName_Warning", resourceCulture);

		public static string TaskDialog_Error => (string)ResourceManager.GetString("TaskDialog_Error", resourceCulture);

		public static string TaskDialog_HideDetails => (string)ResourceManager.GetString("TaskDialog_HideDetails", resourceCulture);

		public static string TaskDialog_Info => (string)ResourceManager.GetString("TaskDialog_Info", resourceCulture);

		public static string TaskDialog_No => ResourceManager.GetString("TaskDialog_No", resourceCulture);

		public static string TaskDialog_Ok => (string)ResourceManager.GetString("TaskDialog_Ok", resourceCulture);

		public static string TaskDialog_Question => (string)ResourceManager.GetString("TaskDialog_Question", resourceCulture);

		public static string TaskDialog_Reminder => (string)ResourceManager.GetString("TaskDialog_Reminder", resourceCulture);

		public static string TaskDialog_Retry => (string)ResourceManager.GetString("TaskDialog_Retry", resourceCulture);

		public static string TaskDialog_ShowDetails => (string)ResourceManager.GetString("TaskDialog_ShowDetails", resourceCulture);

		public static string TaskDialog_Warning => (string)ResourceManager.GetString("TaskDialog_Warning", resourceCulture);

		public static string TaskDialog_Yes => (string)ResourceManager.GetString("TaskDialog_Yes", resourceCulture);

		public static string Undefined_Value => (string)ResourceManager.GetString("Undefined_Value", resourceCulture);

		public static string Wizard_Back => (string)ResourceManager.GetString("Wizard_Back", resourceCulture);

		public static string Wizard_Cancel => (string)ResourceManager.GetString("Wizard_Cancel", resourceCulture);

		public static string Wizard_Finish => (string)ResourceManager.GetString("Wizard_Finish", resourceCulture);

		public static string Wizard_NextStep => (string)ResourceManager.GetString("Wizard_NextStep", resourceCulture);

		public static string Wizard_with_no_pages_are_not_supported_ => (string)ResourceManager.GetString("Wizard_with_no_pages_are_not_supported_", resourceCulture);
	}
}
