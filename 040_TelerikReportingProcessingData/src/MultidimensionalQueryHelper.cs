/*
 * Builds a MultidimensionalQuery for a table, chart or report. Each query starts in
 * CreateQueryForDataItem, which first runs ItemAggregatesExtractor so that the shared aggregate
 * map is filled. Every entry in the map then becomes a named measure. The item's filters are split
 * into one AND-combined filter expression and a list of rank filters. Its sortings become order-by
 * expressions, with aggregates replaced through the same map. The CreateQuery overloads then add
 * row and column axis members built from the groups. ExpressionHelper and FilterHelper turn raw
 * property strings and filters into expression trees.
 */
using System;
using System.Collections.Generic;

using Telerik.Reporting.Expressions;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing.Data
{
    static class MultidimensionalQueryHelper
    {
        public static MultidimensionalQuery CreateQueryForDataItem(IDataItem dataItem, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            ReportItemBase reportItem = dataItem as ReportItemBase;

            if (reportItem != null)
            {
                // Extraction must happen before the map is read below. Otherwise aggregates used
                // by this item would be missing from the measures.
                new ItemAggregatesExtractor(aggregatesMap).ExtractExpressions(reportItem);
            }

            MultidimensionalQuery query = new MultidimensionalQuery()
            {
                Name = dataItem.Name
            };

            // Each map value is cast to AggregateNode, so every entry in the map must hold an
            // aggregate node, or the cast throws InvalidCastException.
            foreach (KeyValuePair<string, ExpressionNode> kv in aggregatesMap)
            {
                query.Measures.Add(new MeasureDef()
                {
                    Name = kv.Key,
                    Aggregate = (AggregateNode)kv.Value
                });
            }

            // Rank filters are excluded here and handled by the next call, so each filter ends up
            // in exactly one of the two places.
            query.FilterExpression = CreateFilterExpression(dataItem.Filters, aggregatesMap);

            AddRankFilterExpressions(dataItem.Filters, query.RankFilterExpressions, aggregatesMap);

            AddOrderByExpressions(dataItem.Sortings, query.OrderByExpressions, aggregatesMap);

            return query;
        }

        /// <summary>
        /// Turns one group into an axis member carrying its own grouping keys, non-rank filter,
        /// rank filters and sort order. Children are added by the caller.
        /// </summary>
        static MemberDef NewMemberDef(IGroup group, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            MemberDef member = new MemberDef()
            {
                Name = group.Name
            };

            AddGroupingExpressions(group.Groupings, member.Expressions);
            member.FilterExpression = CreateFilterExpression(group.Filters, aggregatesMap);
            AddRankFilterExpressions(group.Filters, member.RankFilterExpressions, aggregatesMap);
            AddOrderByExpressions(group.Sortings, member.OrderByExpressions, aggregatesMap);
            return member;
        }

        public static MultidimensionalQuery CreateQuery(Table table, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            MultidimensionalQuery query = CreateQueryForDataItem(table, aggregatesMap);

            // Row groups and column groups each become a member tree on their own axis, nested to
            // the same depth as the table's groups.
            AddMembers(query.RowAxis.Members, table.RowGroups, aggregatesMap);

            AddMembers(query.ColumnAxis.Members, table.ColumnGroups, aggregatesMap);

            return query;
        }

        public static MultidimensionalQuery CreateQuery(Chart chart, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            MultidimensionalQuery query = CreateQueryForDataItem(chart, aggregatesMap);

            // A chart query gets one "Detail" member on the row axis. None of the chart's own
            // groups are added as members here.
            IList<MemberDef> parentColumn = query.RowAxis.Members;

            // Add detail/bottom group
            MemberDef detailGroup = new MemberDef()
            {
                Name = "Detail"
            };
            parentColumn.Add(detailGroup);

            return query;
        }

        /// <summary>
        /// Recursive, so a group's ChildGroups become children of its member. For example, groups
        /// Year &gt; Month produce a member Year whose Children contain Month.
        /// </summary>
        static void AddMembers(ICollection<MemberDef> memberCollection, IList<TableGroup> groups, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            for (int i = 0; i < groups.Count; i++)
            {
                TableGroup g = groups[i];

                MemberDef m = NewMemberDef(g, aggregatesMap);
                memberCollection.Add(m);
                AddMembers(m.Children, g.ChildGroups, aggregatesMap);
            }
        }

        public static MultidimensionalQuery CreateQuery(Report report, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            MultidimensionalQuery query = CreateQueryForDataItem(report, aggregatesMap);
            IList<MemberDef> parentColumn = query.RowAxis.Members;

            // Report groups form a single chain rather than siblings. Each member becomes the
            // parent of the next, so groups A, B give A > B, and a detail member goes under B.
            foreach (Group g in report.Groups)
            {
                MemberDef m = NewMemberDef(g, aggregatesMap);

                parentColumn.Add(m);
                parentColumn = m.Children;
            }
            ReportItemBase[] details = report.Items.Find(typeof(DetailSection));

            // The detail member is added only when the report contains at least one DetailSection.
            if (details.Length > 0)
            {
                // Add detail/bottom group
                MemberDef detailGroup = new MemberDef()
                {
                    Name = "Detail"
                };
                parentColumn.Add(detailGroup);
            }

            return query;
        }

        static void AddGroupingExpressions(IList<Grouping> groupings, IList<ExpressionNode> list)
        {
            // No groupings means one group over all rows. The constant "ALL" gives every row the
            // same key.
            if (IsStaticGroup(groupings))
            {
                list.Add(new ConstNode("ALL"));
                return;
            }

            // A single empty grouping marks a detail group, which gets no key expressions, so the
            // member stays at row level.
            if (IsDetailGroup(groupings))
            {
                return;
            }

            for (int i = 0; i < groupings.Count; i++)
            {
                list.Add(Expressions.ReportingExpressionParser.Parse(groupings[i].Expression));
            }
        }

        static bool IsStaticGroup(IList<Grouping> groupings)
        {
            return groupings.Count == 0;
        }

        static bool IsDetailGroup(IList<Grouping> groupings)
        {
            return groupings.Count == 1 && groupings[0].IsEmpty;
        }

        static void AddOrderByExpressions(IList<Sorting> sortings, IList<OrderByExpression> list, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            for (int i = 0; i < sortings.Count; i++)
            {
                Sorting s = sortings[i];

                // A fresh extractor is used per sorting. ReplaceAggregates uses the map filled
                // earlier by CreateQueryForDataItem.
                ExpressionNode e = new AggregateExpressionExtractor(aggregatesMap)
                    .ReplaceAggregates(Expressions.ReportingExpressionParser.Parse(s.Expression));

                // Only Desc maps to Descending. Any other direction sorts ascending.
                OrderType order = s.Direction == SortDirection.Desc ? OrderType.Descending : OrderType.Ascending;
                list.Add(new OrderByExpression(e, order));
            }
        }

        /// <summary>
        /// Adds an expression to the supplied list for each filter with operator TopN, BottomN, TopPercentage or BottomPercentage.
        /// </summary>
        /// <param name="filters">List of filters</param>
        /// <param name="list">list of rank filter expressions</param>
        /// <param name="aggregatesMap">map of named aggregates functions</param>
        static void AddRankFilterExpressions(IList<Filter> filters, IList<RankFilterExpression> list, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            if (filters.Count > 0)
            {
                for (int i = 0; i < filters.Count; i++)
                {
                    Filter f = filters[i];

                    if (FilterHelper.IsTopBottom(f))
                    {
                        list.Add(ToRankFilterExp(f, aggregatesMap));
                    }
                }
            }
        }

        static ExpressionNode CreateFilterExpression(IList<Filter> filters, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            // Folds the non-rank filters from left to right. Filters f1, f2, f3 become And(And(f1,
            // f2), f3). With no such filters, result stays null and that null is what is passed to
            // ReplaceAggregates.
            ExpressionNode result = null;

            for (int i = 0; i < filters.Count; i++)
            {
                Filter f = filters[i];
                if (!FilterHelper.IsTopBottom(f))
                {
                    ExpressionNode b = FilterHelper.ToBinaryExp(f);

                    if (null == result)
                    {
                        result = b;
                    }
                    else
                    {
                        result = new BinaryOpNode(Operator.And, result, b);
                    }
                }
            }

            return new AggregateExpressionExtractor(aggregatesMap)
                .ReplaceAggregates(result);
        }

        /// <summary>
        /// The ranked expression and the count or percentage value both pass through the same
        /// extractor. RankType is safe here because callers check IsTopBottom first.
        /// </summary>
        static RankFilterExpression ToRankFilterExp(Filter f, IDictionary<string, ExpressionNode> aggregatesMap)
        {
            AggregateExpressionExtractor aggregateExtractor = new AggregateExpressionExtractor(aggregatesMap);

            ExpressionNode exp = aggregateExtractor.ReplaceAggregates(
                FilterHelper.ExpFromFilterExpression(f));

            ExpressionNode num = aggregateExtractor.ReplaceAggregates(
                FilterHelper.ExpFromFilterValue(f));

            return new RankFilterExpression(exp, FilterHelper.RankType(f), num);
        }
    }

    static class ExpressionHelper
    {
        /// <summary>
        /// Determines if a string is an expression, i.e. starts with '='
        /// </summary>
        /// <param name="s">String</param>
        /// <returns>True if s is an expression.</returns>
        public static bool IsExpression(string s)
        {
            // A null string counts as empty, so IsExpression(null) is false.
            return (s ?? "").StartsWith("=");
        }

        /// <summary>
        /// Strings beginning with '=' are parsed as expressions, and other strings become constant
        /// nodes. For example, "=Fields.Amount" is parsed, while "Total" becomes a constant holding
        /// that text.
        /// </summary>
        public static ExpressionNode ToExpression(object value)
        {
            string v = value as string;
            if (IsExpression(v))
            {
                return Expressions.ReportingExpressionParser.Parse(v);
            }
            else
            {
                return new ConstNode(v);
            }
        }
    }

    internal static class FilterHelper
    {
        /// <summary>
        /// The four rank operators, which select rows by position or percentage rather than by
        /// comparing values.
        /// </summary>
        public static bool IsTopBottom(Filter f)
        {
            switch (f.Operator)
            {
                case FilterOperator.TopN:
                case FilterOperator.BottomN:
                case FilterOperator.TopPercentage:
                case FilterOperator.BottomPercentage:
                    return true;
                default:
                    return false;
            }
        }

        public static ExpressionNode ExpFromFilterExpression(Filter f)
        {
            return Expressions.ReportingExpressionParser.Parse(f.Expression);
        }

        /// <summary>
        /// Throws ArgumentException for any operator that IsTopBottom rejects.
        /// </summary>
        public static RankType RankType(Filter f)
        {
            switch (f.Operator)
            {
                case FilterOperator.TopN:
                    return Data.RankType.TopN;
                case FilterOperator.BottomN:
                    return Data.RankType.BottomN;
                case FilterOperator.TopPercentage:
                    return Data.RankType.TopPercentage;
                case FilterOperator.BottomPercentage:
                    return Data.RankType.BottomPercentage;
                default:
                    throw new ArgumentException("Filter op not supported: " + f.Operator);
            }
        }

        public static ExpressionNode ExpFromFilterValue(Filter f)
        {
            return ExpressionHelper.ToExpression(f.Value);
        }

        /// <summary>
        /// Like and NotLike need a LikeNode, and NotLike is wrapped in a Not. Every other operator
        /// goes through ToBinaryOperator.
        /// </summary>
        public static ExpressionNode ToBinaryExp(Filter f)
        {
            ExpressionNode left = ExpFromFilterExpression(f);
            ExpressionNode right = ExpFromFilterValue(f);

            switch (f.Operator)
            {
                case FilterOperator.Like:
                    return new LikeNode(left, right);
                case FilterOperator.NotLike:
                    LikeNode like = new LikeNode(left, right);
                    return new UnaryOpNode(Operator.Not, like);
                default:
                    return new BinaryOpNode(ToBinaryOperator(f.Operator), left, right);
            }
        }

        /// <summary>
        /// Only the seven comparison and In operators are mapped. Rank operators, or any other
        /// value, throw ArgumentOutOfRangeException.
        /// </summary>
        public static Operator ToBinaryOperator(FilterOperator op)
        {
            switch (op)
            {
                case FilterOperator.Equal:
                    return Operator.EqualTo;
                case FilterOperator.NotEqual:
                    return Operator.NotEqual;
                case FilterOperator.GreaterThan:
                    return Operator.GreaterThen;
                case FilterOperator.GreatherThanOrEqual:
                    return Operator.GreaterOrEqual;
                case FilterOperator.LessThan:
                    return Operator.LessThen;
                case FilterOperator.LessThanOrEqual:
                    return Operator.LessOrEqual;
                case FilterOperator.In:
                    return Operator.In;
                default:
                    throw new ArgumentOutOfRangeException(op.ToString());
            }
        }
    }
}
