/*
 * Walks one report item and everything beneath it, collecting the aggregate functions used in its
 * expressions so they can become measures of a query. Entry is ExtractExpressions. It records the
 * starting item, then lets the visitor dispatch to the type-specific Visit methods. Every
 * expression found is parsed and passed to an AggregateExpressionExtractor that is built over the
 * caller's aggregate map. Other data items nested below the start item, such as a table or chart,
 * are skipped because they get their own queries. Grouping expressions are only checked, and an
 * aggregate inside one throws InvalidExpressionException.
 */
using System;
using System.Collections.Generic;

using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing.Expressions;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing.Data
{
    class ItemAggregatesExtractor : ReportItemVisitor
    {
        /// <summary>
        /// Built over the map passed to the constructor. MultidimensionalQueryHelper reads that
        /// same map after extraction to build its measures.
        /// </summary>
        readonly AggregateExpressionExtractor aggregateExtractor;

        /// <summary>
        /// The item extraction began with. Visit, VisitTable and VisitChart compare against it by
        /// reference, so the root data item is processed while nested data items are not.
        /// </summary>
        ReportItemBase startItem;

        readonly GroupingExpressionValidator groupingValidator = new GroupingExpressionValidator();

        public ItemAggregatesExtractor(IDictionary<string, ExpressionNode> globalAggregateMap)
        {
            this.aggregateExtractor = new AggregateExpressionExtractor(globalAggregateMap);
        }

        public void ExtractExpressions(ReportItemBase item)
        {
            try
            {
                // Must be set before Visit runs, otherwise a starting Table or Chart would fail
                // the IDataItem check and be skipped entirely.
                this.startItem = item;
                this.Visit(item);
            }
            finally
            {
                this.startItem = item;
            }
        }

        #region Visit* Methods

        /// <summary>
        /// Gathers the expressions that every item kind shares, then hands the item to the base
        /// visitor for its type-specific parts.
        /// </summary>
        internal override void Visit(ReportItemBase item)
        {
            // exclude the items for which we generate DataItemProcessors, for example: Chart, Table.
            if (item is IDataItem && (object)item != (object)this.startItem)
            {
                return;
            }

            foreach (FormattingRule conditionalFormattingRule in item.ConditionalFormatting)
            {
                foreach (var filter in conditionalFormattingRule.Filters)
                {
                    // A filter has two sides: the left expression is always parsed, and the value
                    // is parsed only when it is a string starting with '='.
                    ExtractAggregates(FilterHelper.ExpFromFilterExpression(filter));
                    ExtractAggregates(FilterHelper.ExpFromFilterValue(filter));
                }
            }

            // Bookmark and document-map text may mix literal text with embedded expressions, so
            // they go through the embedded-expression parser rather than the plain one.
            ExtractAggregatesFromEmbeddedExp(item.BookmarkId);

            ExtractAggregatesFromEmbeddedExp(item.DocumentMapText);

            ExtractAggregatesFromAction(item.Action);

            foreach (var binding in item.Bindings)
            {
                this.ExtractAggregates(binding.Expression);
            }

            base.Visit(item);
        }

        internal override void VisitSubreport(SubReport subReport)
        {
            // The report source is read as a container of strings. Each string is parsed as an
            // expression when it starts with '=' and becomes a constant otherwise.
            IExpressionContainer expContainer = subReport.ReportSource;
            if (expContainer != null)
            {
                foreach (string e in expContainer.GetStrings())
                {
                    ExtractAggregates(ExpressionHelper.ToExpression(e));
                }
            }

            base.VisitSubreport(subReport);
        }

        internal override void VisitPictureBox(PictureBox item)
        {
            // Does not call the base method, so nothing below a picture box is visited by this
            // class.
            ExtractAggregates(ExpressionHelper.ToExpression(item.Value));
        }

        internal override void VisitCheckBox(CheckBox item)
        {
            ExtractAggregates(ExpressionHelper.ToExpression(item.FalseValue));
            ExtractAggregates(ExpressionHelper.ToExpression(item.TrueValue));
            ExtractAggregates(ExpressionHelper.ToExpression(item.IndeterminateValue));
            // All four checkbox values are scanned because any of them may carry an aggregate. The
            // caption is then read as text with embedded expressions.
            ExtractAggregates(ExpressionHelper.ToExpression(item.Value));

            ExtractAggregatesFromEmbeddedExp(item.Text);
        }

        internal override void VisitTextBox(TextBox item)
        {
            ExtractAggregatesFromEmbeddedExp(item.Value);
        }

        internal override void VisitHtmlTextBox(HtmlTextBox item)
        {
            ExtractAggregatesFromEmbeddedExp(item.Value);
        }

        internal override void VisitReportItem(ReportItem item)
        {
            base.VisitReportItem(item);
        }

        internal override void VisitDetailSection(DetailSection item)
        {
            base.VisitDetailSection(item);
        }

        internal override void VisitGroupSection(GroupSection item)
        {
            base.VisitGroupSection(item);
        }

        internal override void VisitReportSection(ReportSection item)
        {
            base.VisitReportSection(item);
        }

        internal override void VisitReportSectionBase(ReportSectionBase item)
        {
            base.VisitReportSectionBase(item);
        }

        internal override void VisitReport(Report item)
        {
            // Report groups are scanned before the base visit, so group sortings and filters are
            // collected even though groups are not items.
            foreach (Group g in item.Groups)
            {
                this.CollectAggregates(g);

                ExtractAggregatesFromEmbeddedExp(g.BookmarkId);

                ExtractAggregatesFromEmbeddedExp(g.DocumentMapText);
            }
            base.VisitReport(item);
        }

        internal override void VisitBarcode(Barcode item)
        {
            ExtractAggregates(ExpressionHelper.ToExpression(item.Value));

            base.VisitBarcode(item);
        }

        internal override void VisitTable(Table item)
        {
            // A table is only processed when it is the start item. Its column groups are collected
            // before its row groups, and then its cells are visited.
            if ((object)this.startItem == (object)item)
            {
                this.VisitTableGroups(item.ColumnGroups);

                this.VisitTableGroups(item.RowGroups);

                base.VisitTable(item);
            }
        }

        /// <summary>
        /// Depth-first recursion through ChildGroups, so every nested table group at any depth is
        /// covered.
        /// </summary>
        void VisitTableGroups(IEnumerable<TableGroup> groups)
        {
            foreach (TableGroup group in groups)
            {
                CollectAggregates(group);

                ExtractAggregatesFromEmbeddedExp(group.BookmarkId);

                ExtractAggregatesFromEmbeddedExp(group.DocumentMapText);

                this.VisitTableGroups(group.ChildGroups);
            }
        }

        /// <summary>
        /// Sortings and filters may legitimately use aggregates and are collected. Groupings are
        /// only validated, because an aggregate cannot define a group key.
        /// </summary>
        void CollectAggregates(IGroup group)
        {
            foreach (Sorting sorting in group.Sortings)
            {
                this.ExtractAggregates(sorting.Expression);
            }

            foreach (Filter filter in group.Filters)
            {
                ExtractAggregates(FilterHelper.ExpFromFilterExpression(filter));
                ExtractAggregates(FilterHelper.ExpFromFilterValue(filter));
            }

            foreach (Grouping grouping in group.Groupings)
            {
                groupingValidator.Validate(ReportingExpressionParser.Parse(grouping.Expression));
            }
        }        

        internal override void VisitShape(Shape item)
        {
            base.VisitShape(item);
        }

        internal override void VisitChart(Chart item)
        {
            // A chart nested under another item is left for its own query. It is visited here only
            // when it is the start item.
            if ((object)startItem == (object)item)
            {
                base.VisitChart(item);
            }
        }

        #endregion

        void ExtractAggregates(ExpressionNode exp)
        {
            aggregateExtractor.ExtractAndReplaceAggregates(exp);
        }

        /// <summary>
        /// For values that are a single expression, as opposed to the embedded form used for text.
        /// </summary>
        void ExtractAggregates(string expressions)
        {
            ExtractAggregates(ReportingExpressionParser.Parse(expressions));
        }

        void ExtractAggregatesFromEmbeddedExp(string expressions)
        {
            ExtractAggregates(EmbeddedExpressionsParser.Parse(expressions));
        }

        void ExtractAggregatesFromAction(IAction action)
        {
            // Actions that do not expose their strings as an expression container contribute
            // nothing.
            var container = action as IExpressionContainer;

            if (container != null)
            {
                foreach (string e in container.GetStrings())
                {
                    ExtractAggregatesFromEmbeddedExp(e);
                }
            }
        }

        /// <summary>
        /// Walks a parsed grouping expression and fails on the first aggregate node it meets. Every
        /// other node is visited through the base visitor.
        /// </summary>
        class GroupingExpressionValidator : ReportingExpressionVisitor
        {
            public void Validate(ExpressionNode node)
            {
                this.Visit(node);
            }

            protected override ExpressionNode VisitAggregateNode(AggregateNode func)
            {
                throw new InvalidExpressionException("Grouping expression should not contain aggregate functions.");
            }
        }
    }
}
