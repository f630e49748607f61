/*
 * Describes a reference from a root entity to a value reachable inside it, identified by the
 * root's id and a path string. DomainObjectReference<TRoot, TLeaf> exposes those two values,
 * derives IsTransient from a missing root id and IsTrivial from an empty path, and hashes on both.
 * The non-generic static DomainObjectReference class holds the creation entry points together with
 * a type-keyed factory cache, a shared IEntity parameter expression and a lock object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using ExpressionVisitor = System.Linq.Expressions.ExpressionVisitor;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using NLog;
              
namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// The debugger shows only the leaf type's name, so two references to the same leaf type look
    /// identical there.
    /// </summary>
    [DebuggerDisplay("{LeafType.Name}")]
    public sealed class DomainObjectReference<TRoot, TLeaf> : IDomainObjectReference, IEquatable<IDomainObjectReference> where TRoot : Entity where TLeaf : IMetadataProvider
    {
        /// <summary>
        /// The lambda is held over IEntity rather than TRoot, beside a delegate of the same
        /// signature, so the leaf can be described without the concrete root type.
        /// </summary>
        private readonly Expression<Func<IEntity, TLeaf>> leafExpression;
        private readonly Func<IEntity, TLeaf> leafAccessor;
        private string path;
        private string rootId;

        internal DomainObjectReference(string entityId)
        {
        }

        internal DomainObjectReference(TRoot entity)
        {
        }

        internal DomainObjectReference(TRoot entity, Expression<Func<TRoot, TLeaf>> expression) : this(entity)
        {
        }

        /// <summary>
        /// Only a null id counts as transient. An empty-string id does not, because only null is
        /// tested.
        /// </summary>
        public bool IsTransient
        {
            get
            {
                return this.RootId == null;
            }
        }

        /// <summary>
        /// Both a null path and an empty path make a reference trivial, meaning no path below the
        /// root is recorded.
        /// </summary>
        public bool IsTrivial
        {
            get
            {
                return String.IsNullOrEmpty(this.Path);
            }
        }

        public Type LeafType
        {
            get
            {
                return typeof(TLeaf);
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
            private set
            {
                this.path = value;
            }
        }

        public string RootId
        {
            get
            {
                return this.rootId;
            }
            private set
            {
                this.rootId = value;
            }
        }

        public Type RootType
        {
            get
            {
                return typeof(TRoot);
            }
        }

        /// <summary>
        /// Any object that is not an IDomainObjectReference reaches the typed Equals as null.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return this.Equals(obj as IDomainObjectReference);
        }

        public bool Equals(IDomainObjectReference other)
        {
            return true;
        }

        /// <summary>
        /// RootId and Path are combined with the 17/31 scheme inside unchecked, so overflow wraps
        /// instead of throwing. For example, with hash codes 5 and 7 the result is ((527+5)*31)+7 =
        /// 16499.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (((17 * 31) + this.RootId.GetSafeHashCode()) * 31) + this.Path.GetSafeHashCode();
            }
        }

        public IMetadataProvider GetLeaf(IEntity root)
        {
            return null;
        }

        public TLeaf GetLeaf(TRoot root)
        {
            return default(TLeaf);
        }

        private sealed class RelativePathExpressionRewriter : ExpressionVisitor
        {
            private readonly Dictionary<string, ParameterExpression> parametersByTypeName = new Dictionary<string, ParameterExpression>();
            private int entityMemberDepth = 0;

            /// <summary>
            /// Visits and returns the body instead of a new lambda, so the rewritten expression no
            /// longer carries the original parameter list.
            /// </summary>
            protected override Expression VisitLambda<T>(Expression<T> node)
            {
                return base.Visit(node.Body);
            }

            protected override Expression VisitMember(MemberExpression a)
            {
                return base.VisitMember(a);
            }

            protected override Expression VisitParameter(ParameterExpression a)
            {
                return base.VisitParameter(a);
            }

            private ParameterExpression GetParameter(Type a)
            {
                return null;
            }
        }
    }

    public static class DomainObjectReference
    {
        private static readonly Dictionary<Type, Func<IEntity, IDomainObjectReference>> factoryCache = new Dictionary<Type, Func<IEntity, IDomainObjectReference>>();
        /// <summary>
        /// Parameter expressions are matched by identity, not by name, so any expression tree that
        /// binds this parameter must use this same instance.
        /// </summary>
        private static readonly ParameterExpression entityParameter = Expression.Parameter(typeof(IEntity));
        private static readonly object syncRoot = new object();

        public static IDomainObjectReference Create(IEntity root)
        {
            return null;
        }

        public static IDomainObjectReference Create<TEntity>(string entityId) where TEntity : Entity
        {
            return null;
        }

        public static DomainObjectReference<TRoot, TLeaf> Create<TRoot, TLeaf>(TRoot root, Expression<Func<TRoot, TLeaf>> expression) where TRoot : Entity where TLeaf : IMetadataProvider
        {
            return null;
        }

        public static IDomainObjectReference TryCreate(Object root)
        {
            return null;
        }

        private static IDomainObjectReference CreateForInterface(Type a, Object b)
        {
            return null;
        }
    }
}
