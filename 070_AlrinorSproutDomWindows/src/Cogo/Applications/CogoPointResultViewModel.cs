namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
	using System;
	using System.CodeDom.Compiler;
	using global::Alrinor.Sprout.Geometry.Contracts;
	using global::Alrinor.Sprout.Dom.Cogo.Applications;
	using global::Alrinor.Sprout.Model;
	using global::Alrinor.Sprout.Model.Windows;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(CogoPointResultMetadata))]
	public class CogoPointResultViewModel : CogoResultViewModel, ICogoPointResult
	{
		private ITechnicalPoint technicalPoint;

		public CogoPointResultViewModel(CogoPointResult boxedObject) : this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}

			this.BoxedObject = boxedObject;
		}

		protected CogoPointResultViewModel()
		{
		}

		public ITechnicalPoint TechnicalPoint
		{
			get
			{
				return this.technicalPoint;
			}

			set
			{
				if (value == this.technicalPoint)
				{
					return;
				}

				this.technicalPoint = value;

				this.RaisePropertyChangedEvent("TechnicalPoint");
			}
		}

		public bool Equals(ICogoPointResult other)
		{
			return CogoPointResultMetadata.AreEqual(this, other);
		}
	}
}
