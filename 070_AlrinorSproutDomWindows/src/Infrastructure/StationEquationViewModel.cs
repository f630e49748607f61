using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Infrastructure;
using static Alrinor.Sprout.Dom.Infrastructure.StationEquationMetadata;
namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{	
	/// <summary>
	/// Represents a station equation.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(StationEquationMetadata))]
	public partial class StationEquationViewModel : SproutDomainViewModel, IStationEquation
	{
		#region Fields
		private string description;
		private double distance;
		private double distanceAhead;
		#endregion
	
		#region Constructors
		public StationEquationViewModel(StationEquation boxedObject) : this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException(nameof(boxedObject));
			
			BoxedObject = boxedObject;
		}
		/// <summary>
		/// Required by caliburn micro conventions.
		/// </summary>
		protected StationEquationViewModel()
		{
			// This constructor is intentionally empty
		}
		#endregion
	
		#region Properties
		public string Description
		{
			get
			{
				return description;
			}
	
			set
			{
				if (Equals(value, description))
					return;
	
				description = value;
	
				RaisePropertyChangedEvent(nameof(Description));
			}
		}
		public double Distance
		{
			get
			{
				return distance;
			}
	
			set
			{
				if (Equals(value, distance))
					return;
	
				distance = value;
	
				RaisePropertyChangedEvent(nameof(Distance));
			}
		}
		public double DistanceAhead
		{
			get
			{
				return distanceAhead;
			}
	
			set
			{
				if (Equals(value, distanceAhead))
					return;
	
				distanceAhead = value;
	
				RaisePropertyChangedEvent(nameof(DistanceAhead));
			}
		} 
		#endregion
	
		#region Interface Implementation
		public bool Equals(IStationEquation other)
		{
			return AreEqual(this, other);
		} 
		#endregion
	}
}
