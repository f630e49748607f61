/*
 * Builds the parameter object for creating a road element surface: a document context, a required
 * road provider and a list of road element providers. Convert takes the context from slot 0 and
 * passes the remaining slots to TryConvert. TryConvert scans those slots in any order, gathers
 * element providers both from single values and from collections, and keeps the first road
 * provider it finds. If no road is found, Convert returns null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class CreateRoadElementSurfaceParameters : GenericCommandParameters
    {
        #region Static Fields

        private static readonly Lazy<object> ConverterField =
            new Lazy<object>(() => new GenericOneWayConverter(Convert));

        #endregion

        #region Fields

        private readonly List<ObjectProvider<IRoadElement>> roadElements;

        private readonly ObjectProvider<IRoad> road;

        #endregion

        #region Constructors and Destructors

        public CreateRoadElementSurfaceParameters(
            IDocumentContext documentContext, IEnumerable<ObjectProvider<IRoadElement>> roadElements, ObjectProvider<IRoad> road) : base(documentContext)
        {
            // The class owns this list and copies the argument into it, so later changes to the
            // caller's sequence do not reach RoadElements, and a null argument gives an empty
            // list.
            this.roadElements = new List<ObjectProvider<IRoadElement>>();

            if( road == null)
            {
                throw new ArgumentNullException("road");
            }
            this.road = road;

            if (roadElements != null)
            {
                this.roadElements.AddRange(roadElements);
            }
        }

        #endregion

        #region Public Properties

        public static object Converter { get; } = ConverterField.Value;
        
        public ObjectProvider<IRoad> Road
        {
            get
            {
                return this.road;
            }
        }

        public IEnumerable<ObjectProvider<IRoadElement>> RoadElements
        {
            get
            {
                return this.roadElements;
            }
        }

        #endregion

        #region Methods

        private static object Convert(object[] values)
        {
            if (values.Length == 0)
            {
                return null;
            }

            var viewModel = values[0] as IDocumentContext;
            if (viewModel == null)
            {
                return null;
            }

            ObjectProvider<IRoad> roadElementContainer;
            List<ObjectProvider<IRoadElement>> roadElements;
            // Slot 0 has already been used as the context, so only the later slots are scanned for
            // the road and the elements.
            if (!TryConvert(values.Skip(1).ToArray(), out roadElements, out roadElementContainer))
            {
                return null;
            }

            return new CreateRoadElementSurfaceParameters(viewModel, roadElements, roadElementContainer);
        }

        /// <summary>
        /// Example: the slots [ctx, {e1, null, e2}, road1, e3, road2] give the elements e1, e2, e3
        /// in that order and the road road1.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        private static bool TryConvert(
            IEnumerable<object> values, out List<ObjectProvider<IRoadElement>> roadElements,
            out ObjectProvider<IRoad> road)
        {
            roadElements = new List<ObjectProvider<IRoadElement>>();
            road = null;

            foreach (var value in values)
            {
                // Null entries inside a collection are dropped, so the list from a collection
                // holds only non-null providers.
                var roadElementCollection = value as IEnumerable<ObjectProvider<IRoadElement>>;
                if (roadElementCollection != null)
                {
                    roadElements.AddRange(roadElementCollection.Where(re => re != null));
                }

                var roadElement = value as ObjectProvider<IRoadElement>;
                if (roadElement != null)
                {
                    roadElements.Add(roadElement);
                }
                else
                {
                    // The first matching road wins, and later road providers are ignored; a null
                    // slot falls through to this branch and matches nothing.
                    if (road == null)
                    {
                        var newRoad = value as ObjectProvider<IRoad>;
                        if (newRoad != null)
                        {
                            road = newRoad;
                        }
                    }
                }
            }

            // A false result when no road is found keeps Convert from reaching the constructor,
            // which would throw on a null road.
            return road != null;
        }

        #endregion
    }
}
