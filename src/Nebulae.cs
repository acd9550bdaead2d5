/*
 * Sprite drawing state plus a speed, a life value of 100 and an alphaTimer of 5.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Nebulae
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(150, 150);
        /// <summary>
        /// Rotation starts at 3, which SpriteBatch treats as radians.
        /// </summary>
        public float rotation = 3;
		/// <summary>
		/// With no initializer, color starts as default(Color), transparent black, until assigned.
		/// </summary>
		public Color color;
        public float scale = 1.0f;
        public float speed;
        public float life = 100;
        public int alphaTimer = 5;
	}
}
