using System.CodeDom.Compiler;
using Alrinor.Sprout.Configuration;


namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	[GeneratedCode("Sprout Setting Generator", "1.0-SNAPSHOT")]
	public interface IXnaGeometrySettings : IReadOnlySetting
	{

		bool ShowOctTreeGridLine
		{
			get;
		}
		
		int OctTreeMaxItems
		{
			get;
		}
		
		int OctTreeMaxDeep
		{
			get;
		}
	}
}
