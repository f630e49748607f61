/*
 * Groups shapes by style: a dictionary maps each IShapeStyle, matched through ShapeStyleComparer,
 * to the list of shapes drawn with it. Add flattens nested style containers by default, so their
 * members are merged into these lists. Counts, vertices, bounding boxes and transforms walk every
 * list in turn. RemovePoint builds a new composite and leaves this one unchanged, while Replace
 * and Restyle re-key the groups in place.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Utility;

using NLog;

#endregion

[Serializable]
public class CompositeShape : Shape, IContainsVertices, IStyledShapeCollection, IContainsStyledShapes
{
    /// <summary>
    /// Styles that ShapeStyleComparer treats as equal share one list, so StyleCount is the number
    /// of distinct styles, not the number of Add calls.
    /// </summary>
    [DataMember(Name = "s")]
    private readonly Dictionary<IShapeStyle, List<IShape>> styledShapes;

    public CompositeShape(DimensionKind dimension)
        : base(dimension)
    {
        this.styledShapes = new Dictionary<IShapeStyle, List<IShape>>(ShapeStyleComparer.Instance);
    }

    public CompositeShape()
        : base(DimensionKind.XYZ)
    {
        this.styledShapes = new Dictionary<IShapeStyle, List<IShape>>(ShapeStyleComparer.Instance);
    }

    /// <summary>
    /// A composite holding one shape drawn with the given style.
    /// </summary>
    public CompositeShape(IShape shape, IShapeStyle shapeStyle)
        : this()
    {
        Add(new StyledShape(shape, shapeStyle));
    }

    #region Properties

    /// <summary>
    /// Equals compares this kind, so composites with identical members but different kinds are
    /// unequal.
    /// </summary>
    [DataMember(Name = "k")]
    private CompositeShapeKind compositeShapeKind;

    public CompositeShapeKind CompositeShapeKind
    {
        get => this.compositeShapeKind;
        set => this.compositeShapeKind = value;
    }

    /// <summary>
    /// Sums the lengths of all lists: two styles holding 3 and 2 shapes give 5 here and 2 for
    /// StyleCount.
    /// </summary>
    public int ShapeCount => this.styledShapes.Sum(kv => kv.Value.Count);

    public int StyleCount => this.styledShapes.Count;

    #endregion

    /// <summary>
    /// With flattenHierarchy set, a shape that exposes its own styled shapes is not stored. Each of
    /// its members is added instead, and the recursive call flattens again at every depth. With it
    /// cleared, the container is kept as one shape under the given style.
    /// </summary>
    public void Add(StyledShape styledShape, bool flattenHierarchy = true)
    {
        if (styledShape == null) throw new ArgumentNullException(nameof(styledShape));
        if (styledShape.Shape == null) throw new ArgumentException("Cannot add null shape.", nameof(styledShape));
        if (styledShape.ShapeStyle == null) throw new ArgumentException("Cannot determine Style, as styled shape has no ShapeStyle defined.", nameof(styledShape));

        if (flattenHierarchy && styledShape.Shape is IContainsStyledShapes containsStyledShapes)
        {
            foreach (StyledShape subStyledShape in containsStyledShapes.GetStyledShapes())
                Add(subStyledShape);
        }
        else
            this.styledShapes.GetOrAdd(styledShape.ShapeStyle, _ => new List<IShape>()).Add(styledShape.Shape);
    }

    public override bool Equals(IShape other)
    {
        if (ReferenceEquals(this, other))
            return true;
        // Requires the exact same runtime type, kind and both counts before any member is
        // compared.
        if (other is CompositeShape cs && this.GetType() == other.GetType() &&
            this.CompositeShapeKind == cs.CompositeShapeKind &&
            this.StyleCount == cs.StyleCount && ShapeCount == cs.ShapeCount)
        {
            foreach (var thisPair in this.styledShapes)
            {
                // Styles are looked up by key, so their order does not matter. Within a style,
                // shapes are compared by position, so the same shapes in a different order make
                // the composites unequal.
                if (!cs.styledShapes.TryGetValue(thisPair.Key, out var otherShapes) || thisPair.Value.Count != otherShapes.Count ||
                    // check if some positions are not equal
                    thisPair.Value.Where((t, i) => !t.Equals(otherShapes[i])).Any())
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
        foreach (var subShape in this.styledShapes.SelectMany(kv => kv.Value))
            subShape.ExtendBoundingBox(ref existingBoundingBox);
    }

    public override IEnumerable<IPoint3> GetConstructionVertices() =>
        GetSequenceWithoutDuplicates(this.GetShapes().SelectMany(s => s.GetConstructionVertices()));

    public IEnumerable<IShape> GetShapes() => this.styledShapes.Values.SelectMany(s => s);

    public IEnumerable<StyledShape> GetStyledShapes() =>
        this.styledShapes.SelectMany(kv => kv.Value.Select(s => new StyledShape(s, kv.Key)));

    public IEnumerable<IShapeStyle> GetStyles() => this.styledShapes.Keys;

    /// <summary>
    /// Uses a member's own GetVertices when it has one and otherwise falls back to its construction
    /// vertices. Unlike GetConstructionVertices, the result is not passed through
    /// GetSequenceWithoutDuplicates.
    /// </summary>
    public IEnumerable<IPoint3> GetVertices() =>
        this.GetShapes().SelectMany(s => (s as IContainsVertices)?.GetVertices() ?? s.GetConstructionVertices());

    public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
        // A null point, or a point matching no construction vertex, returns this same instance
        // unchanged.
        if (point == null) return this;
        // ReSharper disable HeuristicUnreachableCode
        if (equalityComparer == null) throw new ArgumentNullException(nameof(equalityComparer));
        // ReSharper restore HeuristicUnreachableCode

        var removed = this.GetConstructionVertices().Contains(point, equalityComparer);
        if (!removed) return this;

        var newShape = new CompositeShape(this.Dimension);
        foreach (var styledShape in this.GetStyledShapes())
        {
            var modified = styledShape.Shape.RemovePoint(point, equalityComparer);
            // Members whose RemovePoint returns null are dropped. Add flattens any composite a
            // member returns into the new lists.
            if (modified != null) newShape.Add(new StyledShape(modified, styledShape.ShapeStyle));
        }

        return newShape;
    }

    /// <summary>
    /// Returns false when the old style has no group. Returns true without change when the two
    /// styles are equal. Otherwise it moves the group under the new style.
    /// </summary>
    public bool Replace(IShapeStyle existingShapeStyle, IShapeStyle newShapeStyle)
    {
        if (existingShapeStyle == null) throw new ArgumentNullException(nameof(existingShapeStyle));
        if (newShapeStyle == null) throw new ArgumentNullException(nameof(newShapeStyle));

        if (!this.styledShapes.TryGetValue(existingShapeStyle, out var sameStyleShapes))
            return false;

        if (existingShapeStyle.Equals(newShapeStyle))
            return true;

        // Appends to any group already held under the new style before the old key is removed, so
        // the two groups merge.
        this.styledShapes.GetOrAdd(newShapeStyle, _ => new List<IShape>()).AddRange(sameStyleShapes);
        this.styledShapes.Remove(existingShapeStyle);

        // Nested composites kept through Add with flattenHierarchy false get the same style swap.
        sameStyleShapes.OfType<CompositeShape>().ForEach(compositeShape => compositeShape.Replace(existingShapeStyle, newShapeStyle));
        
        return true;
    }

    public void Restyle(Func<StyledShape, IShapeStyle> styleFactory)
    {
        if (styleFactory == null) throw new ArgumentNullException(nameof(styleFactory));

        // Snapshots every shape with its current style before Clear, because Add writes back into
        // the same dictionary.
        var styledShapesCopy = this.styledShapes.SelectMany(kv => kv.Value.Select(s => new StyledShape(s, kv.Key))).ToList();
        this.styledShapes.Clear();

        foreach (var styledShape in styledShapesCopy)
            this.Add(new StyledShape(styledShape.Shape, styleFactory(styledShape)));
    }

    /// <summary>
    /// When context.Add(this) returns false, the members are skipped, so a composite reached again
    /// through the same context is not transformed twice.
    /// </summary>
    public override void Transform(ref Matrix4D transform, TransformationContext context)
    {
        if (context == null || context.Add(this))
        {
            foreach (var shape in this.styledShapes.SelectMany(kv => kv.Value))
                shape.Transform(ref transform, context);
        }
    }

    public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
    {
        if (context != null && !context.Add(this))
            return true;

        foreach (var shape in this.styledShapes.SelectMany(kv => kv.Value))
        {
            // Stops at the first member that reports failure. Members transformed before it keep
            // their changes.
            if (!shape.Transform(shapeTransform, context))
                return false;
        }

        return true;
    }

    #region TemplateMethod implementations

    protected internal override Shape Accept(ShapeVisitor visitor) => visitor.VisitCompositeShape(this);

    protected override DimensionKind DimensionChanging(DimensionKind oldDimension, DimensionKind newDimension)
    {
        // Only members deriving from Shape receive the new dimension.
        this.GetShapes().OfType<Shape>().ForEach(s => s.Dimension = newDimension);
        return newDimension;
    }

    #endregion
}
}
