/*
 * Pairs an entity with either a root and a domain object reference, or with an optional
 * representation used to build an image key; ToString returns "(null)" when no entity is set.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  public sealed class LabeledEntity
  {
    private readonly EntityRepresentation representation;

    public LabeledEntity(IEntity root, IDomainObjectReference domainObjectReference)
    {
      this.Root = root;
      this.Reference = domainObjectReference;
    }

    public LabeledEntity(IEntity entity)
    {
      this.Entity = entity;
    }

    public LabeledEntity(IEntity entity, EntityRepresentation representation)
    {
      this.Entity = entity;
      this.representation = representation;
    }

    public IEntity Root { get; private set; }

    public IDomainObjectReference Reference { get; private set; }

    public IMetadataProvider Entity { get; private set; }

    public string ImageKey
    {
      get
      {
        // The label is read even when no representation exists. With one, image key "A" and label
        // "B" give "A(B)". Without one, the result is null.
        var label = this.Entity.GetPropertyValue<string>(DomainConstants.EntityLabel.Identity);
        return this.representation != null ? string.Format("{0}({1})", this.representation.ImageKey, label) : null;
      }
    }

    public override string ToString()
    {
      return this.Entity == null ? "(null)" : this.Entity.ToString();
    }
  }
}
