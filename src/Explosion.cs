/*
 * Drawing state for one explosion sprite, with origin (200,200) and scale 1.5, plus a frame value
 * starting at 2 and a type starting at 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Explosion
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(200, 200);
		public float rotation;
		public float scale = 1.5f;
		public Color color = Color.White;
        public int frame = 2;
        public int type = 1;
	}
}
