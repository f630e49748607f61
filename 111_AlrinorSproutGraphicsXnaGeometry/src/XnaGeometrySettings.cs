using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using Alrinor.Sprout.Configuration;


namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	[SettingsProvider(typeof(SproutConfigurationProvider))]
	[GeneratedCode("Sprout Setting Generator", "1.0-SNAPSHOT")]
	public partial class XnaGeometrySettings : SproutApplicationSettingsBase, IXnaGeometrySettingsRW
	{
		public static IXnaGeometrySettings Default
		{
			get;
			private set;
		}

		[DebuggerNonUserCode]
		[DefaultSettingValue("false")]
		[UserScopedSetting]
		[SettingKind(SettingKind.UserSetting)]
		public virtual Boolean ShowOctTreeGridLine
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		
		[DebuggerNonUserCode]
		[DefaultSettingValue("10000")]
		[ApplicationScopedSetting]
		[SettingKind(SettingKind.ApplicationSetting)]
		public virtual System.Int32 OctTreeMaxItems
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		
		[DebuggerNonUserCode]
		[DefaultSettingValue("10")]
		[ApplicationScopedSetting]
		[SettingKind(SettingKind.ApplicationSetting)]
		public virtual System.Int32 OctTreeMaxDeep
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		void ISetting.Save(Boolean force)
		{
		}

		void IReadOnlySetting.Reload()
		{
		}
		
		
		static XnaGeometrySettings()
		{
			Default = (XnaGeometrySettings)Synchronized(new XnaGeometrySettings(true));
		}
	}
}
