/*
 * Declares a serializable Clothoid class that adds no members of its own, so all of its behavior
 * comes from TransitionCurve.
 */
using System;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geometry.Shapes
{
  [Serializable]
  public class Clothoid : TransitionCurve
  {
  }
}
