/*
 * Removes the traces of GNSS post-processing from the model held in an operation's query cache.
 * ClearResult builds lazy filters over technical points, instrument setups and baselines that
 * carry a non-empty processing result, and narrows them to one given result and, if given, to a
 * set of position ids. Chains lose the matching positions or are deleted, setups are reverted, and
 * baselines with an RTK original are restored while the rest are deleted. Every change ends up
 * embedded in the caller's operation unit, and Execute runs ClearResult with this instance's
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Operations.Gnss
{
    [Serializable]
    public sealed class ClearGNSSProcessingResultOperation : Operation
    {
        /// <summary>
        /// Only the two-argument constructor sets this. It is non-serialized, so a deserialized
        /// instance has null here, which ClearResult treats as "no position filter".
        /// </summary>
        [NonSerialized]
        private readonly HashSet<int> gnssPositionIds;
        
        /// <summary>
        /// When null, ClearResult does not match by result: it deletes every non-RTK, non-navigated
        /// chain and clears all processed points, setups and baselines.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ar")]
        private GNSSProcessingResult gnssProcessingResult;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ClearGNSSProcessingResultOperation"/>.
        /// </summary>
        public ClearGNSSProcessingResultOperation()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ClearGNSSProcessingResultOperation"/>.
        /// </summary>
        /// <param name="gnssProcessingResult">Результат спутниковой обработки.</param>
        public ClearGNSSProcessingResultOperation(GNSSProcessingResult gnssProcessingResult)
        {
            this.gnssProcessingResult = gnssProcessingResult;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ClearGNSSProcessingResultOperation"/>.
        /// </summary>
        /// <param name="gnssProcessingResult">Результат спутниковой обработки.</param>
        /// <param name="gnssPositions">
        /// Последовательность объектов типа <see cref="GNSSPosition"/>.
        /// Если null, то отбор по позициям для <paramref name="gnssProcessingResult"/> не будет выполняться.
        /// </param>
        public ClearGNSSProcessingResultOperation(GNSSProcessingResult gnssProcessingResult, IEnumerable<GNSSPosition> gnssPositions)
            : this(gnssProcessingResult)
        {
            // Position groups are skipped, so only individual position ids are kept, and
            // duplicates collapse in the set. For example, positions 3 and 5 plus one group give
            // {3, 5}. A null sequence leaves the set null.
            this.gnssPositionIds = gnssPositions?.Where(p => !p.IsPositionGroup()).Select(p => p.PositionId).ToHashSet();
        }

        /// <inheritdoc />
        public override string AuditLogEntryKind { get { return Texts.Get("_109189"); } }

        /// <summary>
        /// This method is internal and static, so other operations can embed the same clearing into
        /// their own unit. It needs the operation only for its QueryCache and for Embed.
        /// </summary>
        internal static void ClearResult(
            OperationUnit operationUnit,
            Operation operation,
            GNSSProcessingResult gnssProcessingResult,
            HashSet<int> gnssPositionIds)
        {
            // Only operation is checked; operationUnit is used without a null check.
            if (operation == null)
                throw new ArgumentNullException("operation");

            // The three Where queries below are deferred. They are evaluated only when they are
            // enumerated further down, after every narrowing filter has been added.
            var queryCache = operation.QueryCache;

            // Точки
            var points = queryCache.TechnicalPoints.Where(tp => tp.PointRole == PointRole.GNSSMeasuredPP && tp.GNSSProcessingResult != null && !string.IsNullOrEmpty(tp.GNSSProcessingResult.Result));

            // Базовые станции
            var setups = queryCache.GNSSInstrumentSetups.Where(s => s.TechnicalPoint != null && !s.TechnicalPoint.IsEntity() && s.TechnicalPoint.PointRole == PointRole.GNSSMeasuredPP && !string.IsNullOrEmpty(s.TechnicalPoint.GNSSProcessingResult?.Result));

            // Базовые линии
            var baselines = queryCache.GNSSBaselines.Where(bl => bl.GNSSProcessingResult != null && !string.IsNullOrEmpty(bl.GNSSProcessingResult.Result));

            // Цепочки, которые нужно удалить (все измерения)
            var chainsToDelete = new List<GNSSChain>();

            if (gnssProcessingResult != null)
            {
                // Выборка с учетом заданных условий
                points = points.Where(tp => gnssProcessingResult.IsIdentical(tp.GNSSProcessingResult.Result));
                // The base filter already ensured that TechnicalPoint.GNSSProcessingResult is
                // non-null, so no null check is needed here.
                setups = setups.Where(s => gnssProcessingResult.IsIdentical(s.TechnicalPoint.GNSSProcessingResult.Result));
                baselines = baselines.Where(bl => gnssProcessingResult.IsIdentical(bl.GNSSProcessingResult?.Result));

                // Если gnssPositionIds != null => от точек, базовых станций и базовых линий удаляются
                // метаданные, ссылающиеся на c позициями из gnssPositionIds.
                if (gnssPositionIds != null)
                {
                    // These filters stack on the identity filters above, so an item must match the
                    // result and also carry one of the listed position ids.
                    points = points.Where(tp => gnssPositionIds.Contains(tp.GNSSProcessingResult.PositionId));
                    setups = setups.Where(s => gnssPositionIds.Contains(s.TechnicalPoint.GNSSProcessingResult.PositionId));
                    baselines = baselines.Where(bl => bl.GNSSProcessingResult != null && gnssPositionIds.Contains(bl.GNSSProcessingResult.PositionId));
                }

                // Удаляем цепочки в случае присутствия в их положениях пункта с идентификатором,
                // соответствующим идентификатору результата обработки, проведенного на этих измерениях
                foreach (var chain in queryCache.GNSSChains.Where(c => c.ChainKind != GNSSChainKind.RTK && c.ChainKind != GNSSChainKind.Navigated))
                {
                    // RemoveAll changes each chain's position list in place and returns how many
                    // positions it removed.
                    bool areAnyPositionRemoved;
                    if (gnssPositionIds == null)
                    {
                        areAnyPositionRemoved = chain.Positions.RemoveAll(p => gnssProcessingResult.IsIdentical(p.GNSSProcessingResult?.Result)) > 0;
                    }
                    else
                    {
                        // Because && short-circuits, PositionId is read only for positions whose
                        // result matched.
                        areAnyPositionRemoved = chain.Positions.RemoveAll(p => gnssProcessingResult.IsIdentical(p.GNSSProcessingResult?.Result) && gnssPositionIds.Contains(p.GNSSProcessingResult.PositionId)) > 0;
                    }

                    if (areAnyPositionRemoved)
                    {
                        // A chain with no positions left is deleted. A chain that still has
                        // positions is put into the unit as modified.
                        if (chain.Positions.Count == 0)
                        {
                            chainsToDelete.Add(chain);
                        }
                        else
                        {
                            operationUnit.Put(chain);
                        }
                    }
                }
            }
            else
            {
                // Without a specific result, whole chains are deleted, except RTK and navigated
                // ones, and their positions are not inspected.
                chainsToDelete.AddRange(queryCache.GNSSChains.Where(c => c.ChainKind != GNSSChainKind.RTK && c.ChainKind != GNSSChainKind.Navigated));
            }

            // Для установок выполняем обратное преобразование и добавляем в группу операций
            foreach (var s in setups)
            {
                // Reverting a writable clone leaves the cached setup unchanged. The copy is put
                // into the unit only when RevertToSource reports true.
                var copy = s.CreateWritableClone();
                if (copy.RevertToSource())
                    operationUnit.Put(copy);
            }

            // Проверка базовых линий. RTK baseline нужно изменить. Остальные просто удалить.
            var rtkBaselines = new List<GNSSBaseline>();
            var otherBaselines = new List<GNSSBaseline>();

            foreach (var bl in baselines)
            {
                // Baselines that keep an RTK original are restored from it; all others are
                // deleted.
                if (bl.GNSSProcessingResult?.RtkBaseline != null)
                {
                    rtkBaselines.Add(bl);
                }
                else
                {
                    otherBaselines.Add(bl);
                }
            }

            // The delete operations come first, in the order chains, points, other baselines. Each
            // RTK restore adds a modify operation after them.
            var operations = new List<Operation>
            {
                Operation.Factory.NewDeleteOperation(chainsToDelete),
                Operation.Factory.NewDeleteOperation(points),
                Operation.Factory.NewDeleteOperation(otherBaselines)
            };

            foreach (var cloned in rtkBaselines)
            {
                // Despite its name, cloned is the cached baseline itself; the two clones are made
                // from it below.
                var rtkBaseline = cloned.GNSSProcessingResult.RtkBaseline;
                // previous is a clone overwritten with the RTK baseline's data. current stays the
                // processed baseline but takes the four antenna fields from the RTK baseline's
                // target and source setups.
                var previous = cloned.Clone();
                GNSSBaseline.Copy(rtkBaseline, previous);
                var current = cloned.Clone();
                var targetSetup = current.TargetGNSSInstrumentSetup();
                var rtkTargetSetup = rtkBaseline.TargetGNSSInstrumentSetup();
                targetSetup.AntennaCarrierOffset = rtkTargetSetup.AntennaCarrierOffset;
                targetSetup.AntennaHeight = rtkTargetSetup.AntennaHeight;
                targetSetup.AntennaHeightKind = rtkTargetSetup.AntennaHeightKind;
                targetSetup.AntennaHeightOffset = rtkTargetSetup.AntennaHeightOffset;

                var sourceSetup = current.SourceGNSSInstrumentSetup();
                var rtkSourceSetup = rtkBaseline.SourceGNSSInstrumentSetup();
                sourceSetup.AntennaCarrierOffset = rtkSourceSetup.AntennaCarrierOffset;
                sourceSetup.AntennaHeight = rtkSourceSetup.AntennaHeight;
                sourceSetup.AntennaHeightKind = rtkSourceSetup.AntennaHeightKind;
                sourceSetup.AntennaHeightOffset = rtkSourceSetup.AntennaHeightOffset;

                operations.Add(Operation.Factory.NewModifyOperation(current, previous));

                // The point is taken from previous, so its role is set from the RTK data.
                var technicalPoint = previous.TargetTechnicalPoint();
                if (technicalPoint != null)
                {
                    technicalPoint.PointRole = previous.EstablishRTKPointRole();
                    var position = technicalPoint.Position;
                    // Quality is assigned while the position is in Cartesian form, between the two
                    // conversions, and the ellipsoidal coordinates are then rebuilt.
                    position.ConvertWGS84EllipsoidalToCartesian();
                    position.Quality = previous.Quality;
                    position.ConvertWGS84CartesianToEllipsoidal();
                    operationUnit.Put(technicalPoint.EntityInstance());
                }
            }

            // All collected operations go into this unit as one single or composite operation, so
            // the caller's operation covers them together.
            operation.Embed(operationUnit, Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <inheritdoc />
        protected override void Execute(OperationUnit operationUnit)
        {
            ClearResult(operationUnit, this, this.gnssProcessingResult, this.gnssPositionIds);
        }

        /// <inheritdoc />
        protected override void Prepare(OperationUnit operationUnit)
        {
            // These types match the collections ClearResult reads from QueryCache: technical
            // points, baselines, instrument setups and chains.
            this.QueryCache.AppendBatchQueryTypes(typeof(TechnicalPoint), typeof(GNSSBaseline), typeof(GNSSInstrumentSetupEntity), typeof(GNSSChain), typeof(Setup));
        }
    }
}
