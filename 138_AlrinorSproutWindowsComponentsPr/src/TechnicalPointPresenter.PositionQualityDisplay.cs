/*
 * Keeps exactly one of sixteen groups of position-quality properties visible in the technical
 * point presenter's property grid, chosen by the quality kind and coordinate frame selected on the
 * position's QualityDisplayManager. UpdatePositionQualityDisplay reads both selections and
 * refreshes the read-only flags. It then runs a two-level switch in which every branch passes each
 * group field to PropertyViewModel.SetPropertyVisibility. The sixteen group fields are presenter
 * state filled elsewhere in the class, and they are handed over here without a null check. Only
 * the standard-deviation local grid branch also reads the current document's coordinate order,
 * which splits its group into two layouts.
 */
#region Using namespace

using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Interactivity;
using Telerik.Windows.Controls.Data.PropertyGrid;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class TechnicalPointPresenter :
        EntityPresenter<ITechnicalPoint>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Makes exactly one group of quality figures visible for the chosen quality kind and
        /// coordinate frame, and hides the other fifteen. Every matched branch sets all sixteen
        /// groups, so the result does not depend on what an earlier call left visible. If either
        /// mode matches no case, no visibility changes and the groups keep whatever the last
        /// matched call left.
        /// </summary>
        private void UpdatePositionQualityDisplay()
        {
            // Item must be a PositionViewModel. An object of another type makes this cast throw,
            // before the read-only flags below are set.
            PositionViewModel item = (PositionViewModel)this.technicalPointViewModel.Position;
            // The read-only flags are taken from the whole technical point view model, not from
            // the position item. They are set before either mode is read, so they are updated even
            // when the modes match no case below.
            this.SetPositionQualityReadonlyFlags(this.technicalPointViewModel);
            // QualityMode is read through EnumValue, and its Value is cast to the display kind.
            // The stored values have to line up with QualityDisplayKind's members. A value that
            // names none of the three kinds reaches no branch, and nothing is shown or hidden.
            QualityDisplayManager.QualityDisplayKind qualityMode = (QualityDisplayManager.QualityDisplayKind)((EnumValue)item.QualityDisplayManager.SelectedQualityKind).Value;
            // CoordinateMode's Value is cast straight to the frame kind, without the EnumValue
            // step used for QualityMode. The same frame value drives all three inner switches, so
            // one frame choice carries across quality kinds.
            QualityDisplayManager.CoordinateQualityDisplayKind allCoordinateMode = (QualityDisplayManager.CoordinateQualityDisplayKind)item.QualityDisplayManager.SelectedCoordinateQualityDisplayKind.Value;
            // Three quality kinds and five frames give fifteen branches. Local grid standard
            // deviation splits into two groups by axis order, which makes sixteen groups in all,
            // and each is shown by exactly one branch. A new group must be set in every branch:
            // hidden everywhere except its own. Otherwise it keeps stale visibility after a switch
            // to another branch.
            switch (qualityMode)
            {
                // StandardDeviation shows one of the standardDeviation groups. LocalCartesian
                // turns on the local Cartesian group, LocalGeodetic the local ellipsoidal one, and
                // the two WGS84 frames their WGS84 groups. LocalGrid turns on one of the two
                // axis-order layouts.
                case QualityDisplayManager.QualityDisplayKind.StandardDeviation:
                    // Picks the frame for standard deviation. Of the five frames, only the local
                    // grid one depends on the document's axis order.
                    switch (allCoordinateMode)
                    {
                        // Hides all three coordinate-quality groups and the non-grid local
                        // standard-deviation groups first. The visible local grid group is then
                        // chosen by axis order, and everything else is hidden after.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            // Each group field is cast explicitly to
                            // IEnumerable<PropertyDefinition>. An object that does not implement
                            // it throws InvalidCastException at this call. A null field passes the
                            // cast as null, and what happens next is up to SetPropertyVisibility.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            // Worked case: coming from CoordinateQuality with LocalGrid,
                            // coordinateQualityLocalGridProperties was the visible group. This
                            // call hides it before the standard-deviation layout is picked, so the
                            // two local grid views never overlap.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            // Five groups are set before the axis-order test, two inside it and
                            // nine after. That makes sixteen calls with exactly one true, the same
                            // count as every other branch.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            // Only EastingNorthingHeight selects the easting/northing layout. Any
                            // other CoordinateOrder value falls to the northing/easting layout.
                            // The order is read from the current document's settings on every
                            // call, so the layout follows the setting as it stands when this runs.
                            if (DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder == CoordinateOrder.EastingNorthing)
                            {
                                // Both layout groups are set in either arm. When the axis order
                                // changes between calls, the layout shown last time is hidden
                                // again rather than staying visible next to the new one.
                                PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, true);
                                // Worked case: with CoordinateOrder.EastingNorthing, this arm
                                // leaves the easting/northing group shown and the northing/easting
                                // group hidden. These are the sixth and seventh of the sixteen
                                // fields in the fixed order every branch follows.
                                PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            }
                            else
                            {
                                // Mirror of the arm above. The northing/easting group is what any
                                // order other than easting/northing/height gets.
                                PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                                // With any order other than EastingNorthing, the seventh field in
                                // the fixed order is the one turned on. The line before it hides
                                // the easting/northing layout, which covers a switch away from
                                // that order.
                                PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, true);
                            }
                            // The stochastics and WGS84 groups are hidden whichever layout was
                            // chosen above. This keeps all sixteen groups set in this branch too.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            // Within the stochastics calls the order is local grid, local
                            // ellipsoidal, local Cartesian, then WGS84 ellipsoidal and Cartesian.
                            // This differs from the coordinate-quality order at the top, and every
                            // branch repeats the same sequence.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            // Hiding the local Cartesian stochastics group here covers a move from
                            // Quality with LocalCartesian straight to this view, where the kind
                            // and the frame both change at once.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            // The calls run in sequence. If any PropertyDefinition belonged to two
                            // groups, the later call in the branch would decide its final
                            // visibility.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            // Both WGS84 standard-deviation groups are hidden here. A previous
                            // StandardDeviation view in a WGS84 frame is cleared when the frame
                            // switches to LocalGrid.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            // Worked case: from CoordinateQuality with WGS84Cartesian, the
                            // sixteenth group was shown. After this call it is hidden, and only
                            // the chosen local grid layout stays visible.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            // This break leaves only the inner frame switch. The outer
                            // StandardDeviation case still needs its own break further down.
                            break;
                        // Shows only the local Cartesian standard-deviation group. The
                        // coordinate-quality and stochastics groups for the same frame stay
                        // hidden, so changing the quality kind within a frame swaps the group
                        // rather than adding one.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            // LocalCartesian under StandardDeviation turns on the fourth of the
                            // sixteen fields in the fixed order and turns all the others off.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // Both local grid layouts are hidden without reading CoordinateOrder.
                            // Whichever one the LocalGrid branch showed last disappears, however
                            // the axis order has changed since then.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            // Worked case: from Quality with WGS84Cartesian, the WGS84 Cartesian
                            // stochastics group was visible. This call hides it while the local
                            // Cartesian standard-deviation group comes on.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            // The WGS84 ellipsoidal standard-deviation group is set off here. When
                            // the previous view was StandardDeviation with WGS84Geodetic, this is
                            // the call that removes it.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            // The last call of every branch sets the WGS84 Cartesian
                            // coordinate-quality group. A branch that ended early would leave that
                            // group in its old state.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the local ellipsoidal standard-deviation group. Both local
                        // grid layouts are hidden here, and the axis order is not consulted.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            // LocalGeodetic maps to the groups whose names end in Ellipsoidal or
                            // Ellipsodial, not to any named Geodetic. Under StandardDeviation that
                            // is the fifth field in the fixed order.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // Every frame except LocalGrid clears both layouts unconditionally.
                            // The axis-order test therefore matters only inside the LocalGrid
                            // branch.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            // Worked case: switching from Quality with LocalGeodetic to
                            // StandardDeviation with LocalGeodetic hides the local ellipsoidal
                            // stochastics group here. The matching standard-deviation group was
                            // turned on earlier in this branch.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the WGS84 Cartesian standard-deviation group. The axis order
                        // is not read for any WGS84 frame.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            // WGS84Cartesian under StandardDeviation turns on the fourteenth field
                            // in the fixed order, the WGS84 Cartesian standard-deviation group.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // The local grid layouts are hidden whatever CoordinateOrder holds.
                            // Only the LocalGrid frame ever reads it.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            // Worked case: from Quality with WGS84Geodetic, the WGS84 ellipsoidal
                            // stochastics group was shown. This call hides it, and the WGS84
                            // Cartesian standard-deviation group is turned on a few calls later.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the WGS84 ellipsoidal standard-deviation group. All local
                        // groups are hidden, including both local grid layouts.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            // WGS84Geodetic under StandardDeviation turns on the thirteenth field,
                            // the WGS84 ellipsoidal standard-deviation group. The frame named
                            // Geodetic pairs with fields named Ellipsoidal.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // Both local grid layouts are set here, as in every branch outside
                            // LocalGrid. No standard-deviation layout survives a move to a WGS84
                            // frame.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            // Both WGS84 stochastics groups are set off in this WGS84 branch.
                            // Changing only the quality kind from Quality to StandardDeviation in
                            // a WGS84 frame therefore swaps the visible group.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, true);
                            // The two WGS84 standard-deviation groups are set to opposite states.
                            // Switching between WGS84Cartesian and WGS84Geodetic under
                            // StandardDeviation swaps one group for the other.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            // The inner switch has no default case. A frame value outside the five
                            // cases runs none of these calls, and control drops straight to the
                            // outer break.
                            break;
                    }
                    // Leaves the outer switch once a frame branch has run, or none matched. C#
                    // rejects falling through from a non-empty case, so this break cannot be
                    // dropped.
                    break;

                // Coordinate quality has a single local grid group with no axis-order split, so
                // this whole branch never reads CoordinateOrder.
                case QualityDisplayManager.QualityDisplayKind.CoordinateQuality:
                    // The allCoordinateMode value read once at the top of the method drives this
                    // switch too. Nothing between the read and here changes it, so every outer
                    // kind sees the same frame.
                    switch (allCoordinateMode)
                    {
                        // Shows the local grid coordinate-quality group whatever the document's
                        // axis order. Both standard-deviation local grid layouts are hidden, so no
                        // easting/northing group lingers from a previous standard-deviation view.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            // CoordinateQuality with LocalGrid turns on the third field in the
                            // fixed order, the single coordinate-quality local grid group.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            // Worked case: from StandardDeviation with LocalGrid and
                            // EastingNorthing order, the sixth field was on. This call turns it
                            // off, and the third field becomes the only visible group.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            // The stochastics WGS84 groups are hidden here, so a Quality view in a
                            // WGS84 frame does not stay on when the kind and the frame change in
                            // one step.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            // Worked case: from StandardDeviation with WGS84Geodetic, this call
                            // turns off the thirteenth field, so the local grid coordinate-quality
                            // group stands alone.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the local Cartesian coordinate-quality group. The
                        // standard-deviation and stochastics groups for the same frame are hidden,
                        // so only one view of this frame's quality is on screen.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            // CoordinateQuality with LocalCartesian turns on the first field in
                            // the fixed order. The local Cartesian standard-deviation and
                            // stochastics groups below are set off.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // Both standard-deviation local grid layouts are set off
                            // unconditionally, so this branch's result does not depend on
                            // CoordinateOrder.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            // Worked case: from StandardDeviation with WGS84Geodetic, the
                            // thirteenth field was on. This call hides it, and the first field is
                            // the only group left showing.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the local ellipsoidal coordinate-quality group. The local
                        // grid and local Cartesian coordinate-quality groups are hidden, as is
                        // everything for the other two quality kinds.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            // CoordinateQuality with LocalGeodetic turns on the second field,
                            // coordinateQualityLocalEllipsodialProperties, the group this frame
                            // maps to for coordinate quality.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // The local grid layouts stay hidden here as well. Only the
                            // StandardDeviation LocalGrid branch can turn either of them on.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            // When the previous view was in a local frame, these WGS84 calls hide
                            // groups that were already hidden. They still run, so the branch
                            // result holds from any starting state.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the WGS84 Cartesian coordinate-quality group. The WGS84
                        // ellipsoidal coordinate-quality group is hidden, so the two WGS84 frames
                        // are never shown together.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            // CoordinateQuality with WGS84Cartesian turns on the sixteenth and
                            // last field in the fixed order, the WGS84 Cartesian
                            // coordinate-quality group.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // Setting the seventh field off here matters after a StandardDeviation
                            // LocalGrid view under a non-EastingNorthing order, the only branch
                            // that turns it on.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            // Worked case: from StandardDeviation with WGS84Cartesian, the
                            // fourteenth field was on. This call hides it, and the sixteenth comes
                            // on at the end of the branch.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, true);
                            break;
                        // Shows only the WGS84 ellipsoidal coordinate-quality group. The WGS84
                        // Cartesian coordinate-quality group is hidden, as are both WGS84
                        // standard-deviation and stochastics groups.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            // CoordinateQuality with WGS84Geodetic turns on the fifteenth field,
                            // coordinateQualityWgs84EllipsodialProperties.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // As in every branch outside StandardDeviation LocalGrid, both local
                            // grid layouts are cleared without reading the document settings.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            // Worked case: from StandardDeviation with WGS84Geodetic, the
                            // thirteenth field was on. It is hidden here, two calls before the
                            // fifteenth is shown, so only the coordinate-quality view of this
                            // frame remains.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            // Ends the WGS84Geodetic case of the inner switch only. Control then
                            // reaches the break that closes the CoordinateQuality case.
                            break;
                    }
                    // Leaves the outer switch after the coordinate-quality frame switch. A frame
                    // value with no case here still ends with no visibility changed.
                    break;

                // Stochastics also has a single local grid group, so, like coordinate quality,
                // this branch does not read the axis order.
                case QualityDisplayManager.QualityDisplayKind.Quality:
                    // The Quality kind drives the stochastics groups, fields eight to twelve in
                    // the fixed order. The coordinateQuality fields belong to the
                    // CoordinateQuality kind, not to this one.
                    switch (allCoordinateMode)
                    {
                        // Shows the local grid stochastics group regardless of axis order. Both
                        // standard-deviation local grid layouts are hidden.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
                            // Quality with LocalGrid turns on the eighth field,
                            // stochasticsLocalGridProperties, and reads no axis order.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            // Worked case: from StandardDeviation with LocalGrid and
                            // EastingNorthing order, the sixth field was on. This call turns it
                            // off, and the stochastics local grid group comes on two calls later.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            // Both WGS84 stochastics groups are set off in this local-frame
                            // branch. Moving from a WGS84 frame within the Quality kind swaps the
                            // visible group rather than adding one.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            // Every branch ends with the two coordinate-quality WGS84 groups in
                            // this order, ellipsoidal then Cartesian. Keeping that tail identical
                            // makes a dropped line easy to spot when branches are compared.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the local Cartesian stochastics group. The local Cartesian
                        // standard-deviation and coordinate-quality groups are hidden, so the same
                        // frame never shows two quality kinds at once.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
                            // Quality with LocalCartesian turns on the tenth field. In the
                            // stochastics run, the local Cartesian group comes after the local
                            // ellipsoidal one.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // The standard-deviation local grid layouts are cleared without
                            // reading CoordinateOrder, as in every Quality branch.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            // Worked case: from StandardDeviation with WGS84Geodetic, this call
                            // hides the thirteenth field, which was visible, and leaves the local
                            // Cartesian stochastics group as the only one shown.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the local ellipsoidal stochastics group. All other local and
                        // WGS84 groups are hidden.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
                            // Quality with LocalGeodetic turns on the ninth field,
                            // stochasticsLocalEllipsoidalProperties.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            // Both layouts are set off here even though they can only be on after
                            // StandardDeviation with LocalGrid. Setting them anyway keeps the
                            // result independent of the previous view.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            // Worked case: from CoordinateQuality with WGS84Geodetic, the
                            // fifteenth field was on. This call hides it and leaves the ninth as
                            // the only visible group.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the WGS84 Cartesian stochastics group. The WGS84 ellipsoidal
                        // stochastics group and both WGS84 standard-deviation and
                        // coordinate-quality Cartesian groups are hidden.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
                            // Quality with WGS84Cartesian turns on the twelfth field,
                            // stochasticsWgs84CartesianProperties.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            // The local stochastics groups are set off here. Moving within the
                            // Quality kind from a local frame to WGS84Cartesian leaves only the
                            // WGS84 group showing.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            // Worked case: from StandardDeviation with WGS84Cartesian, the
                            // fourteenth field was on. This call hides it while the twelfth is on,
                            // so one frame never shows two kinds.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            break;
                        // Shows only the WGS84 ellipsoidal stochastics group. It is the last of
                        // the sixteen groups, and each has exactly one branch that shows it.
                        case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
                            // Quality with WGS84Geodetic turns on the eleventh field,
                            // stochasticsWgs84EllipsoidalProperties.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalEllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesEastingNorthing, false);
                            // Worked case: from StandardDeviation with LocalGrid under a
                            // non-EastingNorthing order, the seventh field was on, and this call
                            // turns it off.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationLocalGridPropertiesNorthingEasting, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalGridProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalEllipsoidalProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsLocalCartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84EllipsoidalProperties, true);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.stochasticsWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84EllipsoidalProperties, false);
                            // A group added to the fixed order has to be set here as well as in
                            // every other branch, including both arms of the axis-order test.
                            // Otherwise it keeps stale visibility whenever this branch runs.
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.standardDeviationWgs84CartesianProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84EllipsodialProperties, false);
                            PropertyViewModel.SetPropertyVisibility((IEnumerable<PropertyDefinition>)this.coordinateQualityWgs84CartesianProperties, false);
                            // Ends the WGS84Geodetic frame case. The outer Quality case still
                            // needs the break that follows.
                            break;
                    }
                    // Closes the Quality case, the last one in the outer switch. The method
                    // returns right after the switch, so any visibility work for a new quality
                    // kind has to go inside a case here.
                    break;
            }
        }
    }
}
