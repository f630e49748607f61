/*
 * Carries the Vector3D position that a camera move targets; the value is set once in the
 * constructor and only read afterwards.
 */
using Alrinor.Sprout.Math;
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class MoveCameraEventArgs : EventArgs
	{
		private readonly Vector3D position;

		public Vector3D Position
		{
			get
			{
				return position;
			}
		}

		public MoveCameraEventArgs(Vector3D position)
		{
			this.position = position;
		}
	}
}
