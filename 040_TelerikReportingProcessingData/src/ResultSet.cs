/*
 * Builds a multidimensional result from a flat stream of data objects. The constructor turns the
 * query's axis and member definitions into member expression trees, with one slot per top-level
 * member; each axis covers a consecutive range of those slots. It also decides whether a seed
 * grouping can pre-group the data. Fill wraps the input in filtering, seeding, ranking and
 * ordering stages, then feeds every object to the root and to each top-level member expression.
 * CellAt creates cells for a member combination on first request and caches them in a tree keyed
 * by member identity.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Telerik.Reporting.Expressions;

    class ResultSet : DataMember
    {
        private readonly object expressionContext;
        private readonly MultidimensionalQuery query;
        private List<MemberExpression> memberExpressions;
        private CellDataMemberContainer cellDataMembers = new CellDataMemberContainer(null);

        public AxisCollection Axes { get; private set; }
        public Axis RowAxis
        {
            // Axes are kept in query order, so the row axis is the second and the column axis the
            // first.
            get { return this.Axes[1]; }
        }

        public Axis ColumnAxis
        {
            get { return this.Axes[0]; }
        }

        public DynamicMemberExpression SeedExpression { get; private set; }
        public DataMember SeedRoot { get; private set; }

        public ResultSet(MultidimensionalQuery query, object expressionContext)
            : base(query.Name, Key.All, new List<DataMemberSlot>())
        {
            this.query = query;
            this.expressionContext = expressionContext;
            this.Init();
        }

        private void Init()
        {
            this.memberExpressions = new List<MemberExpression>();
            this.Axes = new AxisCollection();

            // startIndex runs across all axes, so axes with 2 and 3 members cover slots 0–1 and
            // 2–4.
            int startIndex = 0;

            MemberExpression memberExpression;
            foreach (AxisDef ad in query.Axes)
            {
                this.Axes.Add(new Axis(this, ad.Name, startIndex, ad.Members.Count));

                foreach (MemberDef md in ad.Members)
                {
                    memberExpression = this.CreateMemberExpression(md);
                    this.memberExpressions.Add(memberExpression);
                    this.MemberSlots.Add(new DataMemberSlot(md.Name, memberExpression));

                    ++startIndex;
                }
            }

            bool containsDetailGroup = false;
            List<ExpressionNode> groupByExpressions = new List<ExpressionNode>();
            // Visits every member expression tree to find whether any detail member exists. It
            // also gathers each distinct non-constant grouping expression of the dynamic members,
            // stopping collection once a detail member is seen.
            VisitMemberExpressionCallback callback = delegate(MemberExpression me)
            {
                if (containsDetailGroup)
                    return;

                if (me is DetailMemberExpression)
                {
                    containsDetailGroup = true;
                    return;
                }

                DynamicMemberExpression dme = me as DynamicMemberExpression;
                if (dme != null)
                {
                    foreach (ExpressionNode exp in dme.GroupByExpressions)
                    {
                        if (!exp.IsConst && !groupByExpressions.Contains(exp))
                            groupByExpressions.Add(exp);
                    }
                }
            };

            VisitMemberExpression(this.memberExpressions, callback);

            this.Aggregates = MemberExpression.CreateAggregates(query.Measures);

            // A seed is built only with no detail members and at least one collected grouping
            // expression. It groups by all of them at once, so Fill can pass the seed root's
            // children to the member expressions instead of the raw rows.
            if (!containsDetailGroup && groupByExpressions.Count > 0)
            {
                this.SeedExpression = new DynamicMemberExpression(
                    "SEED",
                    this.expressionContext,
                    groupByExpressions)
                    {
                        Measures = query.Measures
                    };
            }
        }

        private MemberExpression CreateMemberExpression(MemberDef memberDefinition)
        {
            MemberExpression memberExpression;

            // A definition marked detail becomes a detail member even if it is also marked static;
            // any other non-static definition becomes a dynamic member grouped by its expressions.
            if (memberDefinition.IsDetail)
            {
                memberExpression = new DetailMemberExpression(memberDefinition.Name, this.expressionContext);
            }
            else if (memberDefinition.IsStatic)
            {
                memberExpression = new StaticMemberExpression(memberDefinition.Name, expressionContext);
            }
            else
            {
                memberExpression = new DynamicMemberExpression(
                    memberDefinition.Name,
                    expressionContext,
                    memberDefinition.Expressions);
            }

            memberExpression.Measures = this.query.Measures;
            memberExpression.FilterExpression = memberDefinition.FilterExpression;

            var orderByExpressions = memberDefinition.OrderByExpressions;
            if (orderByExpressions != null)
                memberExpression.OrderByExpressions.AddRange(orderByExpressions);

            var rankFilterExpressions = memberDefinition.RankFilterExpressions;
            if (rankFilterExpressions != null)
                memberExpression.RankFilterExpressions.AddRange(rankFilterExpressions);

            foreach (MemberDef memberDefintion in memberDefinition.Children)
                memberExpression.Children.Add(this.CreateMemberExpression(memberDefintion));

            return memberExpression;
        }

        private static void VisitMemberExpression(
            IEnumerable<MemberExpression> expressions,
            VisitMemberExpressionCallback visitor)
        {
            foreach (MemberExpression me in expressions)
            {
                visitor(me);
                VisitMemberExpression(me.Children, visitor);
            }
        }

        public ResultSet Fill(IEnumerable<IDataObject> data)
        {
            // Filtering wraps the raw rows first, then seeding, then each rank filter in turn on
            // the previous stage's output, and ordering last.
            if (null != this.query.FilterExpression)
                data = new FilteringDataEnumerable<IDataObject>(data, query.FilterExpression, expressionContext);

            // SeedData reads the whole filtered input right away, before the loop below starts.
            if (this.SeedExpression != null)
                data = this.SeedData(data);

            foreach (var rankFilterExpression in this.query.RankFilterExpressions)
                data = new RankingDataEnumerable<IDataObject>(data, rankFilterExpression, expressionContext);

            if (this.query.OrderByExpressions.Count > 0)
                data = new OrderedDataEnumerable<IDataObject>(data, query.OrderByExpressions, expressionContext);

            using (Timer timer = new Timer("Axes calculated in {0}."))
            {
                foreach (IDataObject dataObject in data)
                {
                    this.Accept(dataObject, this.expressionContext);

                    for (int i = 0; i < this.memberExpressions.Count; i++)
                        this.memberExpressions[i].Accept(this, i, dataObject);
                }
                // With no data accepted, the root takes one void object, and only static member
                // expressions receive it, through AcceptEmpty.
                if (this.IsEmpty)
                {
                    IDataObject voidObject = VoidDataObject.Instance;
                    this.Accept(voidObject, this.expressionContext);

                    for (int i = 0; i < this.memberExpressions.Count; i++)
                    {
                        StaticMemberExpression me = this.memberExpressions[i] as StaticMemberExpression;
                        if (me != null)
                        {
                            me.AcceptEmpty(this, i, voidObject);
                        }
                    }
                }
            }

            return this;
        }

        private delegate void VisitMemberExpressionCallback(MemberExpression memberExpression);

        private IEnumerable<IDataObject> SeedData(IEnumerable<IDataObject> rawData)
        {
            IEnumerable<IDataObject> seeds;
            using (Timer timer = new Timer("Seed calculated in {0}."))
            {
                // Each call builds a fresh seed root with one slot for the seed expression,
                // replacing any earlier one.
                this.SeedRoot = new DataMember(
                    "SEED",
                    Key.All,
                    new[] { new DataMemberSlot("SEED", this.SeedExpression) });

                foreach (IDataObject dataObject in rawData)
                    this.SeedExpression.Accept(this.SeedRoot, 0, dataObject);

                // Cast only changes the static type; an item that is not an IDataObject throws
                // InvalidCastException once enumerated.
                seeds = Cast<IDataObject>(this.SeedRoot.Children);
            }

            return seeds;
        }

        public DataMember CellAt(IList<DataMember> memberSet)
        {
            // Cells are found by the exact sequence of member references. On a miss, a cell with
            // fresh aggregates for the query's measures is stored, so later calls with the same
            // members get the same cell.
            CellDataMember cell = this.cellDataMembers.CelldataMemberAt(memberSet);
            if (cell == null)
            {
                cell = new CellDataMember(
                    memberSet,
                    MemberExpression.CreateAggregates(this.query.Measures),
                    this.expressionContext);

                this.cellDataMembers.AddCellDataMember(memberSet, cell);
            }

            return cell;
        }

        private static IEnumerable<T> Cast<T>(System.Collections.IEnumerable enumerable)
        {
            foreach (object item in enumerable)
                yield return (T)item;
        }
    }

    /// <summary>
    /// Tree node keyed by a data member reference; the path from the root spells a member sequence,
    /// and the node at its end holds that sequence's cell.
    /// </summary>
    class CellDataMemberContainer
    {
        private readonly DataMember key;
        private readonly List<CellDataMemberContainer> children;

        private CellDataMember value;

        public CellDataMemberContainer(DataMember key)
        {
            this.key = key;
            this.children = new List<CellDataMemberContainer>();
        }

        public void AddCellDataMember(IList<DataMember> memberSet, CellDataMember value)
        {
            CellDataMemberContainer child = this;
            // Missing nodes are created along the path, and the value at the last node replaces
            // any earlier cell; an empty list stores it on the root.
            for (int i = 0, n = memberSet.Count; i < n; i++)
            {
                DataMember memberKey = memberSet[i];
                CellDataMemberContainer tmp = child.children.Find(
                    delegate(CellDataMemberContainer _child)
                    {
                        // Matching is by reference, so distinct members with equal keys get
                        // separate nodes.
                        return object.ReferenceEquals(_child.key, memberKey);
                    });

                if (tmp == null)
                {
                    tmp = new CellDataMemberContainer(memberKey);
                    child.children.Add(tmp);
                }

                child = tmp;
            }

            child.value = value;
        }

        public CellDataMember CelldataMemberAt(IList<DataMember> memberSet)
        {
            CellDataMemberContainer child = this;
            // The walk stops with null at the first member that has no node; an existing path with
            // no stored cell also yields null.
            for (int i = 0, n = memberSet.Count; i < n && child != null; i++)
            {
                DataMember memberKey = memberSet[i];
                child = child.children.Find(
                    delegate(CellDataMemberContainer _child)
                    {
                        return object.ReferenceEquals(_child.key, memberKey);
                    });
            }

            if (child != null)
                return child.value;

            return null;
        }
    }
}
