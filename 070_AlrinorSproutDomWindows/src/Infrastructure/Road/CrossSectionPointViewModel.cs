using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

using DimensionKind = Alrinor.Sprout.Geometry.Contracts.DimensionKind;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;
using DataErrorsChangedEventArgs = System.ComponentModel.DataErrorsChangedEventArgs;
using Alrinor.Sprout.ComponentModel;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows.Infrastructure.Road {
    [Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class CrossSectionPointViewModel : Alrinor.Sprout.Geometry.Shapes.Point3, Alrinor.Sprout.Model.Windows.ISproutDomainViewModel
    	,Alrinor.Sprout.Model.IMetadataProvider	,Alrinor.Sprout.ComponentModel.Validation.IDataValidator	,Alrinor.Sprout.ComponentModel.Validation.INotifyDataErrorInfoEx	,System.ComponentModel.INotifyDataErrorInfo	,Alrinor.Sprout.ComponentModel.Validation.IValidationAggregator
    	,Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint, Alrinor.Sprout.Geometry.Contracts.IPoint3, System.IEquatable<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint>    	,System.ComponentModel.INotifyPropertyChanged	,Alrinor.Sprout.Model.Windows.IAggregatedDomainViewModel
    {
    	#region Fields
    	string name;
    	int constructionPointIndex;
    	List<ICrossSectionPointConnection> connections;
    	CrossSectionPointFlags flags;
    	readonly Alrinor.Sprout.Model.Windows.AggregatedDomainViewModel aggregatedDomainViewModel = new AggregatedDomainViewModel();
    	bool isValidating;
    	
    	#endregion	
    	/// <summary>
    	/// Basic constructor for CrossSection
    	/// </summary>
    	/// <param name="boxedObject">The domain object to add a wrapper around</param>
    	public CrossSectionPointViewModel(Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPoint boxedObject) :base(boxedObject){
    		if (boxedObject == null)
    			throw new System.ArgumentNullException("boxedObject");
    		BoxedObject = boxedObject;
    	}
    	/// <summary>
    	/// Basic constructor for CrossSection that expects BoxedObject to be set by client sometime after this calls
    	/// </summary>
    	protected CrossSectionPointViewModel(){
    	}
    	/// <summary>
    	/// Wrapea el atributo de dominio Name
    	/// </summary>
    	public  string Name{
    		get{
    			return name;
    		}
    		set{
    			if (value!=name){
    				name = value;
    				RaisePropertyChangedEvent("Name");
    			}
    		}
    	}
    	/// <summary>
    	/// Wrapea el atributo de dominio ConstructionPointIndex
    	/// </summary>
    	public  int ConstructionPointIndex{
    		get{
    			return constructionPointIndex;
    		}
    		set{
    			if (!object.Equals(value, constructionPointIndex)){
    				constructionPointIndex = value;
    				RaisePropertyChangedEvent("ConstructionPointIndex");
    			}
    		}
    	}
    	/// <summary>
    	/// Wrapea el atributo de dominio Connections
    	/// </summary>
    	public  List<ICrossSectionPointConnection> Connections{
    		get{
    			return connections;
    		}
    		set{
    			if (!object.Equals(value, connections)){
    				connections = value;
    				RaisePropertyChangedEvent("Connections");
    			}
    		}
    	}
    	/// <summary>
    	/// Wrapea el atributo de dominio Flags
    	/// </summary>
    	public  CrossSectionPointFlags Flags{
    		get{
    			return flags;
    		}
    		set{
    			if (value!=flags){
    				flags = value;
    				RaisePropertyChangedEvent("Flags");
    			}
    		}
    	}
    	#region Implementation of IEquatable<ICrossSectionPoint>
    	public bool Equals(ICrossSectionPoint other)
    	{
    		return CrossSectionPointMetadata.AreEqual(this, other);
    	}
    	#endregion
    	#region INotifyPropertyChanged
    	public event System.EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (sender, e) => { };
    	public event PropertyChangedEventHandler PropertyChanged {add {aggregatedDomainViewModel.PropertyChanged += value;} remove {aggregatedDomainViewModel.PropertyChanged -= value;}}
    	public Alrinor.Sprout.Model.IDomainObject BoxedObject{
    	get {return (Alrinor.Sprout.Model.IDomainObject)aggregatedDomainViewModel.BoxedObject;}
    	set {aggregatedDomainViewModel.BoxedObject = value;}
    	}
    	
    	public Alrinor.Sprout.Model.Windows.BoxingContext BoxingContext{
    	get {return (Alrinor.Sprout.Model.Windows.BoxingContext)aggregatedDomainViewModel.BoxingContext;}
    	set {aggregatedDomainViewModel.BoxingContext = value;}
    	}
    	
    	public bool HasErrors{
    	get {return IsValidating ? ((Alrinor.Sprout.ComponentModel.Validation.ValidationContext)this.BoxingContext.ValidationContext).HasValidationErrors(this) : default(bool);}
    	}
    	public bool IsDeepValid{
    	get {return DomainObject.IsEntityDeepValid(this);}
    	}
    	public bool IsDirty{
    	get {return !DomainObject.AreDomainObjectsDeepEqual(this,(Alrinor.Sprout.Model.IMetadataProvider)BoxedObject);}
    	}
    	public bool IsNotifying{
    	get {return ((Caliburn.Micro.PropertyChangedBase)aggregatedDomainViewModel).IsNotifying;}
    	set {((Caliburn.Micro.PropertyChangedBase)aggregatedDomainViewModel).IsNotifying = value;}
    	}
    	public bool IsValid{
    	get {return DomainObject.IsEntityDeepValid(this);}
    	}
    	
    	public bool IsValidating{
    	get {return this.isValidating;}
    	set {if(value!=this.isValidating){this.isValidating=value;	foreach (var validatedProperty in this.BoxingContext.ValidationContext.GetValidatedProperties(this))
					RaiseErrorsChanged(validatedProperty);}}
    	}
    	
    	public Alrinor.Sprout.Model.MetadataObject Metadata{
    	get {return (Alrinor.Sprout.Model.MetadataObject)aggregatedDomainViewModel.Metadata;}
    	}
    	public Alrinor.Sprout.Model.IDomainObject OriginalObject{
    	get {return (Alrinor.Sprout.Model.IDomainObject)aggregatedDomainViewModel.OriginalObject;}
    	}
    	
    	DomainViewModelBase IAggregatedDomainViewModel.DomainViewModel{
    	get {return aggregatedDomainViewModel;}
    	}
    	
    	ValidationContext IValidationAggregator.ValidationContext{
    	get {return (Alrinor.Sprout.ComponentModel.Validation.ValidationContext)this.BoxingContext.ValidationContext;}
    	}
    	public Alrinor.Sprout.Model.Windows.ISproutDomainViewModel BoxAdditional(Alrinor.Sprout.Model.IDomainObject simpleObject)
    	{
    		return (Alrinor.Sprout.Model.Windows.ISproutDomainViewModel)aggregatedDomainViewModel.BoxAdditional(simpleObject);
    	}
    	
    	void INotifyDataErrorInfoEx.NotifyOfErrorChange(string propertyName)
    	{
    		RaiseErrorsChanged(propertyName);
    	}
    	
    	public void Commit()
    	{
    		Alrinor.Sprout.Model.Windows.SproutDomainViewModel.Commit(this);
    	}
    	
    	public void Refresh()
    	{
    		aggregatedDomainViewModel.Refresh();
    	}
    	
    	public void Revert()
    	{
    		Alrinor.Sprout.Model.Windows.SproutDomainViewModel.Revert(this);
    	}
    	
    	public T TryBoxAdditional<T>(object simpleObject) where T : class
    	{
    		return aggregatedDomainViewModel.TryBoxAdditional<T>(simpleObject);
    	}
    	
    	public T TryUnbox<T>() where T : class
    	{
    		return aggregatedDomainViewModel.TryUnbox<T>();
    	}
    	
    	Alrinor.Sprout.Geometry.Contracts.IPoint3 Alrinor.Sprout.Geometry.Contracts.IPoint3.Clone(double x, double y, double z, Alrinor.Sprout.Geometry.Contracts.DimensionKind dimension)
    	{
    		return new Alrinor.Sprout.Dom.Windows.Infrastructure.Road.CrossSectionPointViewModel((Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPoint)((Alrinor.Sprout.Geometry.Contracts.IPoint3)this.BoxedObject).Clone(x, y, z, dimension));
    	}
    	
    	System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
    	{
    		if(IsValidating)
    			return ((Alrinor.Sprout.ComponentModel.Validation.ValidationContext)this.BoxingContext.ValidationContext).GetValidationErrors(this, propertyName);
    		else
    			return  Enumerable.Empty<string>();
    	}
    	
    	protected void RaiseErrorsChanged(string propertyName)
    	{
    		if(propertyName==null)
    			throw new System.ArgumentNullException("propertyName");
    		ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
    	}
    	
    	protected void RaisePropertyChangedEvent(string propertyName)
    	{
    		aggregatedDomainViewModel.RaisePropertyChangedEvent(propertyName);
    	}
    	
    	[Obsolete("Use RaisePropertyChangedEvent(string) with nameof")]
    	protected void RaisePropertyChangedEvent<TProperty>(Expression<Func<TProperty>> propertyLambda)
    	{
    		aggregatedDomainViewModel.RaisePropertyChangedEvent(propertyLambda);
    	}
    	
    	#endregion
    }
}
