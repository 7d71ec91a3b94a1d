/*
 * Read-only record of one touch, holding an id that ties together the phases of one touch, its
 * phase and its position.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class TouchInfo
	{
		private int identifier;
		private TouchPhase phase;
		private Vector2 position;

		public int Identifier { get { return identifier; } }
		public TouchPhase Phase { get { return phase; } }
		public Vector2 Position {get { return position; } }

		public TouchInfo(int identifier, TouchPhase phase, Vector2 position)
		{
			this.identifier = identifier;
			this.phase = phase;
			this.position = position;
		}

		public override string ToString ()
		{
			return string.Format ("[TouchInfo: Identifier={0}, Phase={1}, Position={2}]", Identifier, Phase, Position);
		}

		private Camera camera;

	}
}
