/*
 * Drawing state for one power-up sprite plus a collected flag that starts false, and frame and
 * type values that both start at 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class PowerUp
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(125, 125);
		public float rotation = 0;
		public float scale = 0.5f;
        public Color color = Color.White;
        public bool collected = false;
        public int frame = 1;
        public int type = 1;
	}
}
