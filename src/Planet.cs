/*
 * Drawing state with no initializers, so every field starts at its default: zero vectors and
 * floats, direction 0, and transparent black color.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Planet
	{
		public Vector2 position;
		public Vector2 origin;
		public float rotation;
		public float scale;
		public Color color;
        public float speed;
        public int direction;
	}
}
