/*
 * Exposes an object's color count, one overall color, and a color per vertex.
 */
using System.Windows.Media;

namespace Alrinor.Sprout.Media.Contracts
{
  public interface IColored
  {
    int ColorCount { get; }

    Color GetColor();

    Color GetColor(int vertex);
  }
}
