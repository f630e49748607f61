namespace Alrinor.Sprout.Dom.Windows.Features {
	using System;
	using System.CodeDom.Compiler;
	using Caliburn.Micro;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Windows;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(FigureMetadata))]
	public class FigureViewModel : FeatureEntityViewModel, IFigure
	{
		public FigureViewModel(Figure boxedObject)
			: this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException("boxedObject");
			BoxedObject = boxedObject;
		}

		protected FigureViewModel()
		{
		}

		public bool Equals(IFigure other)
		{
			return FigureMetadata.AreEqual(this, other);
		}
	}
}
