using System.Globalization;
using System.Threading.Tasks;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using NLog;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	/// <summary>
	/// Viewport rendering an XnaGeometryLayer.
	/// </summary>
	public class XnaGeometryViewport : XnaRenderViewport
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Initializes a new instance of the <see cref="XnaGeometryViewport"/> class.
		/// </summary>
		/// <param name="target">The target.</param>
		public XnaGeometryViewport(IXnaRenderTarget target)
			: base(target)
		{
			// Every viewport starts with its own empty layer as the model.
			Model = new XnaGeometryLayerImpl();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XnaGeometryViewport"/> class.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="camera">The camera.</param>
		public XnaGeometryViewport(IXnaRenderTarget target, ICamera camera)
			: base(target, camera)
		{
			Model = new XnaGeometryLayerImpl();
		}

		/// <summary>
		/// Gets or sets the model.
		/// </summary>
		/// <value>
		/// The <see cref="XnaGeometryLayer"/> instance.
		/// </value>
		public new XnaGeometryLayer Model
		{
			get
			{
				// The cast throws if the base model has been set to something other than a
				// geometry layer.
				return (XnaGeometryLayer)base.Model;
			}

			set
			{
				base.Model = value;
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			XnaGeometryViewport.Logger.Debug(CultureInfo.InvariantCulture, "Clearing the geometry viewport.", System.Array.Empty<object>());
			((XnaDrawables)Model).ClearAndDispose();
		}

		/// <summary>
		/// Asynchronously commits all drawable items.
		/// </summary>
		public void Commit()
		{
			XnaGeometryViewport.Logger.Debug(CultureInfo.InvariantCulture, "Committing the geometry viewport.", System.Array.Empty<object>());

			// The commit runs off the calling thread; Invalidate is chained so the redraw follows
			// the finished buffers.
			var task = new Task(CommitModel);
			// This continuation runs whether the commit succeeds or fails, so a redraw is
			// requested in both cases.
			task.ContinueWith(PerformInvalidationAfterCommit);
			task.ContinueWithErrorLogging();
			// The task is started only after both continuations are attached.
			task.Start();
		}

		/// <summary>
		/// Asynchronously freezes all non-static drawable items.
		/// </summary>
		public void Freeze()
		{
			XnaGeometryViewport.Logger.Debug(CultureInfo.InvariantCulture, "Freezing the geometry viewport.", System.Array.Empty<object>());

			// Same background pattern as Commit: freeze, then request a redraw.
			var task = new Task(FreezeModel);
			task.ContinueWith(PerformInvalidationAfterFreeze);
			task.ContinueWithErrorLogging();
			task.Start();
		}

		/// <summary>
		/// Disposes the specified viewport instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The model is disposed only once, before the base viewport releases its own
			// resources.
			if (!IsDisposed)
			{
				((XnaDrawables)Model).Dispose();
			}

			base.Dispose(disposing);
		}

		private void CommitModel()
		{
			Model.Commit();
		}

		private void PerformInvalidationAfterCommit(Task antecedent)
		{
			Invalidate();
		}

		private void FreezeModel()
		{
			Model.Freeze();
		}

		private void PerformInvalidationAfterFreeze(Task antecedent)
		{
			Invalidate();
		}
	}
}
