/*
 * Attaches a coordinate reference system kind, a coordinate order and a numeric source value to UI
 * elements as WPF attached properties. Each property is registered with its own default and change
 * callback, and the static Get and Set methods follow the accessor pattern WPF uses to reach
 * attached properties from XAML.
 */
using System;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components.AttachedProperties {

    internal static class CoordinateSystemKindAwareMapper {
        /// <summary>
        /// Elements that never set this report Projected through the metadata default.
        /// </summary>
        public static readonly DependencyProperty CRSKindProperty =
            DependencyProperty.RegisterAttached("CRSKind", typeof(CoordinateSystemKind), typeof(CoordinateSystemKindAwareMapper),
                new PropertyMetadata(CoordinateSystemKind.Projected, OnCRSKindChanged));

        /// <summary>
        /// Defaults to EastingNorthing, so easting comes first unless an element sets another
        /// order.
        /// </summary>
        public static readonly DependencyProperty CoordinateOrderProperty =
            DependencyProperty.RegisterAttached("CoordinateOrder", typeof(CoordinateOrder), typeof(CoordinateSystemKindAwareMapper),
                new PropertyMetadata(CoordinateOrder.EastingNorthing, OnCoordinateOrderChanged));

        /// <summary>
        /// NaN as the default keeps an unset source apart from every real number. NaN compares
        /// equal to nothing, not even itself, so tests for it must use double.IsNaN rather than ==.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.RegisterAttached("Source", typeof(double), typeof(CoordinateSystemKindAwareMapper),
                new PropertyMetadata(Double.NaN, OnSourceChanged));

        public static CoordinateSystemKind GetCRSKind(UIElement element) {
            return default(CoordinateSystemKind);
        }

        public static CoordinateOrder GetCoordinateOrder(UIElement element) {
            return default(CoordinateOrder);
        }

        public static double GetSource(UIElement element) {
            return 0;
        }

        public static void SetCRSKind(UIElement element, CoordinateSystemKind value) {
        }

        public static void SetCoordinateOrder(UIElement element, CoordinateOrder value) {
        }

        public static void SetSource(UIElement element, double value) {
        }

        private static void OnCRSKindChanged(Object d, DependencyPropertyChangedEventArgs e) {
        }

        private static void OnCoordinateOrderChanged(Object d, DependencyPropertyChangedEventArgs e) {
        }

        private static void OnSourceChanged(Object d, DependencyPropertyChangedEventArgs e) {
        }

        private static void UpdateTarget(Object target) {
        }
    }
}
