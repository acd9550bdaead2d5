/*
 * State for one rock: drawing fields, a rotationSpeed with no initializer that starts at 0,
 * movement speed 3, health 20 and collision damage 16.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Rock
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(50, 50);
		public float rotation = 0;
		public float rotationSpeed;
		public float scale = 1.0f;
		public Color color = Color.White;
        public int type = 1;
        public float speed = 3;
        public int health = 20;
        public int collisionDamage = 16;
        public bool isAlive = true;
	}
}
