/*
 * State for one unit: sprite drawing fields, speed 4, health 25, collision damage 50, and counters
 * for firing and movement.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class WarLeaf
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(50, 50);
		public float rotation = 0;
		public float scale = 0.8f;
		public Color color = Color.White;
        public bool isAlive = true;
		public float speed = 4f;
        /// <summary>
        /// fireTimer starts at 0 and fireThreshold at 175; both are plain public ints with no limit
        /// enforced here.
        /// </summary>
        public int fireTimer = 0;
        public int fireThreshold = 175;
        public int health = 25;
        public int collisionDamage = 50;
        /// <summary>
        /// movement is a string starting as "Left", so readers must match its exact spelling and
        /// case; moveDistance starts at 0.
        /// </summary>
        public string movement = "Left";
        public int moveDistance = 0;
	}
}
