/*
 * Drawing state for one particle sprite with a movement speed; speed has no initializer and starts
 * at zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Particle
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(30,1);
		public float rotation;
        public float speed;
        public float scale = 0.8f;
        /// <summary>
        /// Opaque white, the same components as Color.White.
        /// </summary>
        public Color color = new Color(255, 255, 255, 255);
	}
}
