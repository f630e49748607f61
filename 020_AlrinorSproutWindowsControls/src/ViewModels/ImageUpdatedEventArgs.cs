/*
 * Holds a before-and-after snapshot of an image's size and scale factor, set once in the
 * constructor and read back through getters only, so a handler can compare old and new values.
 */
namespace Alrinor.Sprout.Windows.Controls.ViewModels {
    using System.Windows;

    public class ImageUpdatedEventArgs {
        private readonly double newScaleFactor;
        private readonly double oldScaleFactor;
        private readonly Size oldImageSize;
        private readonly Size newImageSize;

        /// <summary>
        /// Arguments run old size, new size, old scale, new scale; each pair shares a type, so
        /// swapped arguments still compile.
        /// </summary>
        public ImageUpdatedEventArgs( Size oldImageSize, Size newImageSize, double oldScaleFactor, double newScaleFactor ) {
            this.oldImageSize = oldImageSize;
            this.newImageSize = newImageSize;
            this.oldScaleFactor = oldScaleFactor;
            this.newScaleFactor = newScaleFactor;
        }

        public double NewScaleFactor {
            get => this.newScaleFactor;
        }

        public double OldScaleFactor {
            get => this.oldScaleFactor;
        }

        public Size OldImageSize {
            get => this.oldImageSize;
        }

        public Size NewImageSize {
            get => this.newImageSize;
        }
    }
}
