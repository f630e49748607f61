using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows
{
	[GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
	[MetadataType( typeof( CoordinateReferenceSystemMetadata ) )]
	public partial class CoordinateReferenceSystemViewModel : SproutDomainViewModel, ICoordinateReferenceSystem
	{
	}

	// BoxedObject related logic.
	partial class CoordinateReferenceSystemViewModel
	{
		public CoordinateReferenceSystemViewModel( CoordinateReferenceSystem boxedObject )
			: this()
		{
			if ( boxedObject == null )
				throw new ArgumentNullException( nameof( boxedObject ) );

			BoxedObject = boxedObject;
		}
	}

	// Constructors.
	partial class CoordinateReferenceSystemViewModel
	{
		
		protected CoordinateReferenceSystemViewModel()
		{
			geodeticDatumViewModel	 = new Lazy<EnumViewModel>( CreateGeodeticDatumViewModel );
			coordinateSystemViewModel = new Lazy<EnumViewModel>( CreateCoordinateSystemViewModel );
			heightKindViewModel		 = new Lazy<EnumViewModel>( CreateHeightKindViewModel );
		}

	}

	// Properties (generated).
	partial class CoordinateReferenceSystemViewModel
	{
		readonly Lazy<EnumViewModel> geodeticDatumViewModel;

		public EnumViewModel GeodeticDatumViewModel => geodeticDatumViewModel.Value;
		
		GeodeticDatumKind geodeticDatum;
		public GeodeticDatumKind GeodeticDatum
		{
			get { return geodeticDatum; }
			set
			{
				geodeticDatum = value;
				RaisePropertyChangedEvent( "GeodeticDatum" );

				if ( geodeticDatumViewModel.IsValueCreated )
					geodeticDatumViewModel.Value.Value = geodeticDatum;
			}
		}

		readonly Lazy<EnumViewModel> coordinateSystemViewModel;

		public EnumViewModel CoordinateSystemViewModel => coordinateSystemViewModel.Value;

		CoordinateSystemKind coordinateSystem;
		public CoordinateSystemKind CoordinateSystem
		{
			get { return coordinateSystem; }
			set
			{
				coordinateSystem = value;
				RaisePropertyChangedEvent( "CoordinateSystem" );

				if ( coordinateSystemViewModel.IsValueCreated )
					coordinateSystemViewModel.Value.Value = coordinateSystem;
			}
		}

		readonly Lazy<EnumViewModel> heightKindViewModel;

		public EnumViewModel HeightKindViewModel => heightKindViewModel.Value;

		HeightKind heightKind;
		public HeightKind HeightKind
		{
			get { return heightKind; }
			set
			{
				heightKind = value;
				RaisePropertyChangedEvent( "HeightKind" );

				if ( heightKindViewModel.IsValueCreated )
					heightKindViewModel.Value.Value = heightKind;
			}
		}

	}

	partial class CoordinateReferenceSystemViewModel
	{
		public bool Equals( ICoordinateReferenceSystem other )
		{
			return CoordinateReferenceSystemMetadata.AreEqual( this, other );
		}
	}
	
	partial class CoordinateReferenceSystemViewModel
	{
		private void UpdateGeodeticDatum( object sender, PropertyChangedEventArgs e )
		{
			geodeticDatum = (GeodeticDatumKind)geodeticDatumViewModel.Value.Value;
			RaisePropertyChangedEvent( "GeodeticDatum" );
		}

		private EnumViewModel CreateGeodeticDatumViewModel()
		{
			var enumViewModel = new EnumViewModel( typeof( GeodeticDatumKind ), geodeticDatum );
			enumViewModel.PropertyChanged += UpdateGeodeticDatum;

			return enumViewModel;
		}

		private void UpdateCoordinateSystem( object sender, PropertyChangedEventArgs e )
		{
			coordinateSystem = (CoordinateSystemKind)coordinateSystemViewModel.Value.Value;
			RaisePropertyChangedEvent( "CoordinateSystem" );
		}

		private EnumViewModel CreateCoordinateSystemViewModel()
		{
			var enumViewModel = new EnumViewModel( typeof( CoordinateSystemKind ), coordinateSystem );
			enumViewModel.PropertyChanged += UpdateCoordinateSystem;

			return enumViewModel;
		}

		private void UpdateHeightKind( object sender, PropertyChangedEventArgs e )
		{
			heightKind = (HeightKind)heightKindViewModel.Value.Value;
			RaisePropertyChangedEvent( "HeightKind" );
		}

		private EnumViewModel CreateHeightKindViewModel()
		{
			var enumViewModel = new EnumViewModel( typeof( HeightKind ), heightKind );
			enumViewModel.PropertyChanged += UpdateHeightKind;

			return enumViewModel;
		}
	}
}
