/*
 * Groups a list of operations into one operation that drives each child, in list order, through
 * the prepare, execute, finalize and reset stages, sharing one operation unit. The constructor
 * drops null entries, makes itself the owner of every child, copies each child's prefetch data
 * into its own context and links the child's context to it. Undo and redo are allowed only when
 * every child allows them. Audit kinds and live update flags are merged from the children lazily
 * on first read. Feedback and embedding settings are pushed down to all children.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Operations.Contracts;

    using NLog;

    [Serializable]
    public sealed class CompositeOperation : Operation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// These lazy fields are not serialized, so on a deserialized instance they can be null;
        /// the getters of AuditLogEntryKind and LiveUpdateFlags then return null and None.
        /// </summary>
        [NonSerialized]
        private readonly Lazy<string> auditLogEntryKind;

        [DataMember(Name = "cr")]
        private readonly bool canRedo;

        [DataMember(Name = "cu")]
        private readonly bool canUndo;

        [NonSerialized]
        private readonly Lazy<OperationLiveUpdateFlags> liveUpdateFlags;

        /// <summary>
        /// Children in execution order; null entries were removed at construction, and each child's
        /// Owner is this composite.
        /// </summary>
        [DataMember(Name = "o")]
        private readonly List<Operation> operations;

        internal CompositeOperation(IEnumerable<Operation> operations)
            : this(operations, null)
        {
        }

        internal CompositeOperation(IEnumerable<Operation> operations, OperationContext operationContext)
            : base(operationContext)
        {
            // Both flags start true and are only cleared by a refusing child, so an empty list
            // gives a composite that can undo and redo.
            this.canRedo = true;
            this.canUndo = true;

            if (operations == null)
            {
                throw new ArgumentNullException(@"operations");
            }

            // Prefetch data from every child context is gathered into the composite's own context.
            var prefetch = this.Context.Prefetch;

            this.operations = operations.WhereNotNull().ToList();
            foreach (var operation in this.operations)
            {
                operation.Owner = this;
                if (!operation.CanUndo)
                {
                    this.canUndo = false;
                }

                if (!operation.CanRedo)
                {
                    this.canRedo = false;
                }

                var operationContext1 = operation.Context;
                if (operationContext1 != null)
                {
                    prefetch.AddFrom(operationContext1);

                    // Runs after the prefetch copy, so each child context is linked to the
                    // composite context only once its data has been taken.
                    operationContext1.SetSharedOperationContext(this.Context);
                }
            }

            // Joins distinct, non-empty child kinds; for example, children with kinds "Move",
            // null, "Move" and "Rename" give "Move, Rename", and an empty list gives an empty
            // string.
            this.auditLogEntryKind = new Lazy<string>(
                () => string.Join(@", ", this.operations.Select((Operation op) => op.AuditLogEntryKind).WhereNotNullOrEmpty().Distinct()));

            // Bitwise OR of all child flags, starting from None, so an empty list yields None.
            this.liveUpdateFlags = new Lazy<OperationLiveUpdateFlags>(
                () => this.operations.Aggregate(
                    OperationLiveUpdateFlags.None,
                    (OperationLiveUpdateFlags current, Operation o) => current | o.LiveUpdateFlags));
        }

        public override string AuditLogEntryKind
        {
            get { return this.auditLogEntryKind != null ? this.auditLogEntryKind.Value : null; }
        }

        public override bool CanRedo
        {
            get { return this.canRedo; }
        }

        public override bool CanUndo
        {
            get { return this.canUndo; }
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return this.liveUpdateFlags != null ? this.liveUpdateFlags.Value : OperationLiveUpdateFlags.None; }
        }

        public ReadOnlyCollection<Operation> Operations
        {
            // Wraps the live list without copying, so callers see the current children but cannot
            // change them.
            get { return new ReadOnlyCollection<Operation>(this.operations); }
        }

        public override bool SuppressAuditLogEntry
        {
            // All is true on an empty list, so a composite without children suppresses its audit
            // entry and feedback.
            get { return this.operations.All(o => o.SuppressAuditLogEntry); }
        }

        public override bool SuppressFeedback
        {
            get { return this.operations.All(o => o.SuppressFeedback); }

            set { this.operations.ForEach(o => o.SuppressFeedback = value); }
        }

        internal override bool IsEmbedded
        {
            // True as soon as one child is embedded; the setter overwrites the flag on every
            // child.
            get { return this.operations.Any(o => o.IsEmbedded); }

            set
            {
                this.operations.ForEach(o => o.IsEmbedded = value);
            }
        }

        public override AuditLogEntry ToAuditLogEntry()
        {
            return this.CreateAuditLogEntry();
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(this.GetType());
            if (this.operations != null)
            {
                if (this.operations.Count > 0)
                {
                    sb.Append(@": ");
                    this.operations.ForEach(o => sb.Append(o).Append(@", "));
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append(@"");
                }
            }

            return sb.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (this.operations != null)
            {
                if (this.operations.Count > 0)
                {
                    // Each child is disposed in list order before the base disposal, whatever the
                    // value of disposing.
                    foreach (var operation in this.operations)
                    {
                        operation.Dispose();
                    }
                }
            }

            base.Dispose(disposing);
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            // Unlike Prepare and Reset, execution does not check child state, so every child runs.
            this.operations.ForEach(o => o.DoExecute(operationUnit));
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
            this.operations.ForEach(o => o.DoFinalize(operationUnit));
        }

        /// <summary>
        /// Preparation stops at the first child left canceled: with three children and the second
        /// canceling, the third is never prepared and the composite cancels itself.
        /// </summary>
        protected override void Prepare(OperationUnit operationUnit)
        {
            foreach (var operation in this.operations)
            {
                operation.DoPrepare(operationUnit);

                if (operation.State == OperationState.Canceled)
                {
                    this.Cancel();

                    break;
                }
            }
        }

        /// <summary>
        /// Same stop rule as Prepare: children after the first canceled one are not reset.
        /// </summary>
        protected override void Reset(OperationUnit operationUnit)
        {
            foreach (var operation in this.operations)
            {
                operation.DoReset(operationUnit);

                if (operation.State == OperationState.Canceled)
                {
                    this.Cancel();

                    break;
                }
            }
        }
    }
}
