namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.ViewModels
{
	using System.Diagnostics.CodeAnalysis;
	using System.Threading.Tasks;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

	/// <summary>
	/// Provides the logic how to convert interactively coordinates.
	/// </summary>
	internal abstract class CoordinateConversionItemConverter
	{
		/// <summary>
		/// Converts the <see cref="P:CoordinateConversionItemViewModel.Position"/> of the coordinate conversion item view model
		/// to target coordinates, using the specified transformation set evaluators.
		/// </summary>
		/// <param name="coordinateConversionItemViewModel">The coordinate conversion item view model to evaluate.</param>
		/// <param name="sourceTransformationSetEvaluator">The source transformation set evaluator.</param>
		/// <param name="targetTransformationSetEvaluator">The target transformation set evaluator.</param>
		internal static async Task Convert(
			CoordinateConversionItemViewModel coordinateConversionItemViewModel,
			ITransformationSetEvaluator sourceTransformationSetEvaluator,
			ITransformationSetEvaluator targetTransformationSetEvaluator)
		{
			// A missing item or evaluator leaves ConvertedPosition unchanged rather than clearing
			// it.
			if (coordinateConversionItemViewModel == null || sourceTransformationSetEvaluator == null || targetTransformationSetEvaluator == null)
			{
				return;
			}

			// The conversion runs on a thread-pool thread, so ConvertedPosition is set off the
			// calling thread.
			await Task.Run(() =>
			{
				coordinateConversionItemViewModel.ConvertedPosition
					= CoordinateConversionItemConverter.Convert(
						coordinateConversionItemViewModel.Position,
						sourceTransformationSetEvaluator,
						targetTransformationSetEvaluator);
			});
		}

		/// <summary>
		/// Converts the specified source local grid position to target coordinates,
		/// using the specified transformation set evaluators.
		/// </summary>
		/// <param name="sourceLocalGridPosition">The source local grid position to convert.</param>
		/// <param name="sourceTransformationSetEvaluator">The source transformation set evaluator.</param>
		/// <param name="targetTransformationSetEvaluator">The target transformation set evaluator.</param>
		/// <returns>The converted coordinates.</returns>
		internal static IPosition Convert(
			IPosition sourceLocalGridPosition,
			ITransformationSetEvaluator sourceTransformationSetEvaluator,
			ITransformationSetEvaluator targetTransformationSetEvaluator)
		{
			// Only local grid input is accepted; any other position type yields null instead of a
			// conversion.
			if (sourceLocalGridPosition == null || sourceTransformationSetEvaluator == null || targetTransformationSetEvaluator == null || !sourceLocalGridPosition.IsLocalGrid())
			{
				return null;
			}

			// Evaluators are compared by reference, so an equal but separate instance still goes
			// through the full WGS84 round trip.
			if (sourceTransformationSetEvaluator == targetTransformationSetEvaluator)
			{
				// no transformation required
				return sourceLocalGridPosition;
			}

			// The conversion always passes through WGS84 ellipsoidal coordinates, and a failure in
			// either step returns null.
			if (!sourceTransformationSetEvaluator.ToWGS84Ellipsoidal(sourceLocalGridPosition, out var wgs84Position))
			{
				return null;
			}

			if (!targetTransformationSetEvaluator.ToLocalGrid(wgs84Position, out var targetLocalGridPosition))
			{
				return null;
			}

			// A missing geoid height is filled in only when the position has a height; otherwise
			// it stays NaN.
			if (double.IsNaN(targetLocalGridPosition.Undulation))
			{
				if (targetLocalGridPosition.HasZ())
				{
					// If the undulation cannot be calculated, the position is still returned with
					// NaN undulation instead of failing.
					if (targetTransformationSetEvaluator.TryCalculateUndulation(targetLocalGridPosition, out var undulation))
					{
						targetLocalGridPosition.Undulation = undulation;
					}
				}
			}

			return targetLocalGridPosition;
		}
	}
}
