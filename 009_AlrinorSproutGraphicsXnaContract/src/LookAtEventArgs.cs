/*
 * Carries the Vector3D position to look at, fixed at construction and exposed read-only through
 * Position.
 */
using Alrinor.Sprout.Math;
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class LookAtEventArgs : EventArgs
	{
		private readonly Vector3D position;

		public Vector3D Position
		{
			get
			{
				return position;
			}
		}

		public LookAtEventArgs(Vector3D position)
		{
			this.position = position;
		}
	}
}
