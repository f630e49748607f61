using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	[MetadataType(typeof(GNSSProcessingResultMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class GNSSProcessingResultViewModel : ResultViewModel, IGNSSProcessingResult, IResult, IMetadataProvider, IEquatable<IResult>, IEquatable<IGNSSProcessingResult>
	{
		private IGNSSProcessingParameters parameter;

		private int numberOfGNSSPositions;

		private GNSSProcessingResultFlags flags;

		public IGNSSProcessingParameters Parameter
		{
			get
			{
				return parameter;
			}
			set
			{
				if (value != parameter)
				{
					parameter = value;
					RaisePropertyChangedEvent("Parameter");
				}
			}
		}

		public int NumberOfGNSSPositions
		{
			get
			{
				return numberOfGNSSPositions;
			}
			set
			{
				if (!object.Equals(value, numberOfGNSSPositions))
				{
					numberOfGNSSPositions = value;
					RaisePropertyChangedEvent("NumberOfGNSSPositions");
				}
			}
		}

		public GNSSProcessingResultFlags Flags
		{
			get
			{
				return flags;
			}
			set
			{
				if (!object.Equals(value, flags))
				{
					flags = value;
					RaisePropertyChangedEvent("Flags");
				}
			}
		}

		public DateTime DateTime => Created;

		public GNSSProcessingResultViewModel(GNSSProcessingResult boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}
			BoxedObject = boxedObject;
		}

		protected GNSSProcessingResultViewModel()
		{
		}

		public bool Equals(IGNSSProcessingResult other)
		{
			return GNSSProcessingResultMetadata.AreEqual(this, other);
		}
	}
}
