/*
 * State for one unit: drawing fields, speed 3, health 50, collision damage 25, an integer target
 * starting at 1 and an integer timer starting at 150.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Thor
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(100, 100);
		public float rotation = 0;
		public float scale = 0.5f;
		public Color color = Color.White;
        public bool isAlive = true;
		public float speed = 3f;
        public int health = 50;
        public int target = 1;
        public int collisionDamage = 25;
        public int timer = 150;
	}
}
