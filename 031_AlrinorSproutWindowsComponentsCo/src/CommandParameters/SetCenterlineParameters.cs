using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

using IRoad = Alrinor.Sprout.Dom.Infrastructure.Road.IRoad;
using IRoadElement = Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
    {
    /// <summary>
    /// Represents the command parameters for setting the active centerline.
    /// </summary>
    public sealed class SetCenterlineParameters : GenericCommandParameters
        {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCenterlineParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context this command parameter set relates to.</param>
        /// <param name="alignment">The alignment to be set as the active centerline on the document model.</param>
        /// <param name="roadElement">The road element to be set as the active centerline on the document model.</param>
        /// <param name="road"> The road to be set as the active centerline on the document model.</param>
        public SetCenterlineParameters(
            IDocumentContext documentContext,
            ObjectProvider<IAlignment> alignment,
            ObjectProvider<IRoadElement> roadElement,
            ObjectProvider<IRoad> road
            )
            : base(documentContext)
            {
            this.Alignment = alignment;
            this.RoadElement = roadElement;
            this.Road = road;
            }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCenterlineParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context this command parameter set relates to.</param>
        /// <param name="other">Original SetCenterlineParameters.</param>
        private SetCenterlineParameters(
            IDocumentContext documentContext,
            SetCenterlineParameters other)
            : base(documentContext)
            {
            // Copies the three providers themselves, so the new instance shares them with the
            // source and only the document context differs.
            this.Alignment = other.Alignment;
            this.RoadElement = other.RoadElement;
            this.Road = other.Road;
            }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the alignment to be set as the active centerline on the document model.
        /// </summary>
        public ObjectProvider<IAlignment> Alignment
            {
            get;
            private set;
            }

        /// <summary>
        /// Gets the road to be set as the active centerline on the document model.
        /// </summary>
        public ObjectProvider<IRoad> Road
            {
            get;
            private set;
            }

        /// <summary>
        /// Gets the road element to be set as the active centerline on the document model.
        /// </summary>
        public ObjectProvider<IRoadElement> RoadElement
            {
            get;
            private set;
            }

        #endregion

        #region Methods

        private static Object Convert(
            Object[] values
            )
            {
            // The document context and at least one more value are needed, so fewer than two
            // values give null.
            if (values.Length < 2)
                {
                return null;
                }

            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null)
                {
                return null;
                }

            // An already built parameter set in the second slot is rebound to the current document
            // context instead of being rebuilt from its parts.
            if (values[1] is SetCenterlineParameters)
                {
                return new SetCenterlineParameters(documentContext,
                                                   (SetCenterlineParameters)values[1]);
                }

            ObjectProvider<IAlignment> alignment;
            ObjectProvider<IRoadElement> roadElement;
            ObjectProvider<IRoad> road;

            // Everything after the document context is searched by type, so the order of
            // alignment, road element and road in the binding does not matter.
            if (!TryConvert(values.Skip(1)
                                  .ToArray(),
                            out alignment,
                            out roadElement,
                            out road))
                {
                return null;
                }

            return new SetCenterlineParameters(
                                               documentContext,
                                               alignment,
                                               roadElement,
                                               road
                                              );
            }

        /// <summary>
        /// Takes the first provider of each type; later duplicates are ignored. Unrecognized values
        /// are skipped. Returns true only when both an alignment and a road were found; the road
        /// element may remain null. For example [alignment, road] succeeds with a null road
        /// element, while [alignment, road element] fails.
        /// </summary>
        private static Boolean TryConvert(
            IEnumerable<Object> values,
            out ObjectProvider<IAlignment> alignment,
            out ObjectProvider<IRoadElement> roadElement,
            out ObjectProvider<IRoad> road
            )
            {
            alignment = null;
            roadElement = null;
            road = null;

            foreach (var value in values)
                {
                // Each slot is filled once; once it is set, a further value of the same type falls
                // through to the later checks.
                if (alignment == null)
                    {
                    var tmpAlignment = value as ObjectProvider<IAlignment>;
                    if (tmpAlignment != null)
                        {
                        alignment = tmpAlignment;
                        // A value that fills one slot is not offered to the others.
                        continue;
                        }
                    }

                if (roadElement == null)
                    {
                    var tmpRoadElement = value as ObjectProvider<IRoadElement>;
                    if (tmpRoadElement != null)
                        {
                        roadElement = tmpRoadElement;
                        continue;
                        }
                    }

                // Once a road is found, all remaining values are skipped.
                if (road != null)
                    {
                    continue;
                    }

                var tmpRoad = value as ObjectProvider<IRoad>;
                if (tmpRoad != null)
                    {
                    road = tmpRoad;
                    }
                }

            return alignment != null && road != null;
            }

        #endregion
        }
    }
