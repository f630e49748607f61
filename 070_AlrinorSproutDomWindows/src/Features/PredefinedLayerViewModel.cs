/*
 * Wraps a predefined layer model for the view: applicable attributes are read from the boxed
 * model, while the overlay style is held only here and announces changes.
 */
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    public sealed class PredefinedLayerViewModel : LayerViewModel, IPredefinedLayer
    {
        private IOverlayStyle overlayStyle;

        public ApplicableLayerAttributes ApplicableAttributes => ((PredefinedLayer)BoxedObject).ApplicableAttributes;

        public IOverlayStyle? OverlayStyle
        {
            get => overlayStyle;
            set
            {
                // object.Equals treats two nulls as equal, so clearing an already empty style
                // raises no event.
                if (!object.Equals(value, overlayStyle))
                {
                    overlayStyle = value;
                    RaisePropertyChangedEvent(nameof(OverlayStyle));
                }
            }
        }
    }
}
