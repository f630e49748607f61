using System.CodeDom.Compiler;
using Alrinor.Sprout.Configuration;


namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	[GeneratedCode("Sprout Setting Generator", "1.0-SNAPSHOT")]
	public interface IXnaGeometrySettingsRW : IXnaGeometrySettings, ISetting, IReadOnlySetting
	{

		new bool ShowOctTreeGridLine
		{
			get;
			set;
		}
		
		new int OctTreeMaxItems
		{
			get;
			set;
		}
		
		new int OctTreeMaxDeep
		{
			get;
			set;
		}
	}
}
