/*
 * Mutable state for one sprite-drawn object: the position, origin, rotation, scale and color
 * fields line up with the arguments of SpriteBatch.Draw, kept beside speed, health and damage
 * values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Blade
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(50, 50);
		public float rotation = 0;
		public float scale = 0.5f;
		public Color color = Color.White;
        public bool isAlive = true;
		public float speed = 5f;
        public int health = 10;
        public int target = 1;
        public int collisionDamage = 15;
	}
}
