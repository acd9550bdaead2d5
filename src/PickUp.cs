/*
 * Drawing state for one pickup sprite: origin (150,150), rotation 0, scale 1, white tint, and a
 * frame value starting at 2.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class PickUp
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(150, 150);
		public float rotation = 0;
		public float scale = 1.0f;
		public Color color = Color.White;
        public int frame = 2;
	}
}
