namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
	using System.CodeDom.Compiler;
	using global::Alrinor.Sprout.Dom.Cogo.Applications;
	using global::Alrinor.Sprout.Model;
	using global::Alrinor.Sprout.Model.Windows;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(CogoResultMetadata))]
	public abstract class CogoResultViewModel : SproutDomainViewModel, ICogoResult
	{
		protected CogoResultViewModel()
		{
		}
		public bool Equals(ICogoResult other)
		{
			return CogoResultMetadata.AreEqual(this, other);
		}
		public string Id
		{
			get
			{
				var identifyable = this.BoxedObject as Identifyable;

				if (identifyable == null)
				{
					return null;
				}

				return identifyable.Id;
			}
			protected set
			{
			}
		}
	}
}
