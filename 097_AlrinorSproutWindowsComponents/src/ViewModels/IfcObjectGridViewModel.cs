namespace Alrinor.Sprout.Windows.Components.ViewModels
{
   using Dom;
   using Dom.Bim;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Utility;
   using Alrinor.Sprout.Dom.Features;

   /// <summary>
   /// Represents a single object in the IfcObjectGrid.
   /// </summary>
   public class IfcObjectGridViewModel : DomainItemViewModel
   {
      /// <summary>
      /// An object reference to access the <see cref="IIfcObject"/> without loading the whole model.
      /// </summary>
      private readonly FastLazy<IObjectReference> objectReference = null;

      /// <summary>
      /// THe unique ID of this view model.
      /// </summary>
      private readonly FastLazy<string> id = null;

      /// <summary>
      /// The decsription of the <see cref="IfcObject"/>s in this view model.
      /// </summary>
      private string description = null;

      /// <summary>
      /// The <see cref="IIfcModel"/> this <see cref="IfcObjectGridViewModel"/> belongs to.
      /// </summary>
      private IIfcModel ifcModel = null;

      /// <summary>
      /// The <see cref="IIfcObject"/> this <see cref="IfcObjectGridViewModel"/> represents.
      /// </summary>
      private IIfcObject ifcObject = null;

      /// <summary>
      /// The source of the <see cref="IfcObject"/>s in this view model.
      /// </summary>
      private string source = null;

      /// <summary>
      /// The type name of the <see cref="IfcObject"/>s in this view model.
      /// </summary>
      private string typeName = null;

      /// <summary>
      /// An IFC object lives inside its model and has no object reference of its own; its id joins the
      /// model's id and the object's instance id.
      /// </summary>
      public IfcObjectGridViewModel(DomainItemViewModelContext context, IIfcObject ifcObject, EntityRepresentation entityRepresentation, IIfcModel ifcModel)
         : base(context, (IDomainObject)ifcObject, entityRepresentation)
      {
         var modelId = (ifcModel as Identifyable)?.Id;
         this.id = new FastLazy<string>(() => modelId + "/" + ifcObject.InstanceId);
         this.SetIfcModel(ifcModel);
         this.SetIfcObject(ifcObject);
      }

      /// <summary>
      /// Gets or sets the description of the <see cref="IfcObject"/> of this <see cref="IfcObjectGridViewModel"/>.
      /// </summary>
      public string Description
      {
         get
         {
            return this.description;
         }
         
         protected set
         {
            this.description = value;
         }
      }

      /// <summary>
      /// Gets projected entity reference of the represented domain object.
      /// </summary>
      public override IObjectReference ERef => this.objectReference?.Value;

      /// <summary>
      /// <see cref="IViewModel.FilterName" />
      /// </summary>
      public override string FilterName
      {
         get
         {
            // Null parts are concatenated as empty strings, so the filter text stays valid when
            // any of the three values is unset.
            return this.TypeName + this.Source + this.Description;
         }
      }

      /// <summary>
      /// Gets the unique ID of the IFC object.
      /// </summary>
      public override string Id => this.id?.Value;

      /// <summary>
      /// Gets or sets the <see cref="IIfcModel"/> this <see cref="IfcObjectGridViewModel"/> belongs to.
      /// </summary>
      public IIfcModel IfcModel
      {
         get
         {
            return this.ifcModel;
         }
         
         private set
         {
            this.ifcModel = value;
         }
      }

      /// <summary>
      /// Gets or sets the <see cref="IIfcObject"/> this <see cref="IfcObjectGridViewModel"/> represents.
      /// </summary>
      public IIfcObject IfcObject
      {
         get
         {
            return this.ifcObject;
         }
         
         private set
         {
            this.ifcObject = value;
         }
      }

      /// <summary>
      /// Gets or sets the source of the <see cref="IfcObject"/> of this <see cref="IfcObjectGridViewModel"/>.
      /// </summary>
      public string Source
      {
         get
         {
            return this.source;
         }

         protected set
         {
            this.source = value;
         }
      }

      /// <summary>
      /// Gets or sets the name that represents the <see cref="IfcModel.TypeNames"/> of this <see cref="IfcObjectGridViewModel"/>.
      /// </summary>
      public string TypeName
      {
         get
         {
            return this.typeName;
         }
         
         protected set
         {
            this.typeName = value;
         }
      }

      /// <summary>
      /// Replaces the current <see cref="IIfcObject"/>.
      /// </summary>
      /// <param name="modifiedIfcObject">The modified IfcObject.</param>
      /// <param name="entityRepresentation">The entity representation that has to be associated with the new ifc object in DTM. Could be null, then the entity will not be replaced.</param>
      public virtual void UpdateIfcObject(IfcObject modifiedIfcObject, EntityRepresentation entityRepresentation)
      {
         // Routing through ReplaceDomainObject makes the base class call OnReplaceDomainObject,
         // which refreshes the displayed name, description and type.
         this.ReplaceDomainObject(modifiedIfcObject, entityRepresentation);
      }

      /// <summary>
      /// Replaces the <see cref="IfcObjectGridViewModel.ifcObject"/> with the new <paramref name="newObject"/>.
      /// </summary>
      /// <param name="oldObject">The old domain object.</param>
      /// <param name="newObject">The new domain object.</param>
      protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
      {
         // The cached fields are refreshed before the base handler runs, so anything the base
         // raises already sees the new object's values.
         this.SetIfcObject((IIfcObject)newObject);

         base.OnReplaceDomainObject(oldObject, newObject);
      }

      /// <summary>
      /// Resets all member variables of this view model to it's initial state.
      /// </summary>
      protected void Reset()
      {
         // The model is reset before the object because the object's type name is looked up
         // through the model.
         this.ResetIfcModel();
         this.ResetIfcObject();
      }

      /// <summary>
      /// Resets the <see cref="IfcModel"/>.
      /// </summary>
      private void ResetIfcModel()
      {
         this.Source = string.Empty;
      }

      /// <summary>
      /// Resets the <see cref="IIfcObject"/>.
      /// </summary>
      private void ResetIfcObject()
      {
         this.Name = string.Empty;
         this.Description = string.Empty;
         this.TypeName = string.Empty;
      }

      /// <summary>
      /// Updatesthe <see cref="IfcObjectGridViewModel.ifcModel"/> to the given <paramref name="newIfcModel"/>.
      /// </summary>
      /// <param name="newIfcModel">The new <see cref="IIfcModel"/> to use.</param>
      private void SetIfcModel(IIfcModel newIfcModel)
      {
         // Source is cleared first, so a null model or a model without a data source leaves an
         // empty or null source rather than the previous model's.
         this.ResetIfcModel();

         this.IfcModel = newIfcModel;

         if (null == this.IfcModel)
         {
            return;
         }

         // DataSource() may return null; Source then becomes null rather than empty.
         this.Source = this.IfcModel.DataSource()?.Name;
      }

      /// <summary>
      /// Updates the <see cref="IfcObjectGridViewModel.ifcObject"/> to the given <paramref name="newIfcObject"/>.
      /// </summary>
      /// <param name="newIfcObject">The new <see cref="IIfcObject"/> to use.</param>
      private void SetIfcObject(IIfcObject newIfcObject)
      {
         // Clearing first means the previous object's name, description and type never survive
         // into a null or partially filled object.
         this.ResetIfcObject();

         this.IfcObject = newIfcObject;

         if (null == this.ifcObject)
         {
            return;
         }

         this.Name = this.IfcObject.Name;

         // An empty or null description keeps the empty string set by the reset, so Description is
         // never null after a non-null object is set.
         if (string.IsNullOrEmpty(this.ifcObject.Description) == false)
         {
            this.Description = this.IfcObject.Description;
         }

         // Without a model, the type name cannot be resolved and stays empty.
         if (null == this.IfcModel)
         {
            return;
         }

         // A negative TypeId means no type, and the type name stays empty.
         if (this.IfcObject.TypeId >= 0)
         {
            // A TypeId beyond the model's TypeNames, for example 5 when only 5 names exist, is
            // ignored rather than throwing, so TypeName stays empty.
            if (this.ifcObject.TypeId >= this.IfcModel.TypeNames.Count)
            {
               return;
            }

            this.TypeName = this.IfcModel.TypeNames[this.ifcObject.TypeId];
         }
      }
   }
}
