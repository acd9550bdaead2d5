/*
 * Public state for one shot: sprite drawing fields plus travel speed, damage, a frame value,
 * timing values and three modifier flags, all freely set by any holder.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Bullet
	{
		public Vector2 position;
		public Vector2 origin = new Vector2(50,50);
		public float rotation;
        public int type;
        public string source;
        public float scale = 1.0f;
        public Color color = Color.White;
        /// <summary>
        /// Two distance limits are stored side by side, 700 and 500.
        /// </summary>
        public int playerBulletRange = 700;
        public int thorBulletRange = 500;
        public int frame;
        public float rate = 5.0f;
        public float timer = 0;
        public float speed = 20;
        public int damage = 2;
        /// <summary>
        /// All three modifier flags start false, so a new bullet has none of them set.
        /// </summary>
        public bool isHighSpeed = false;
        public bool isHighPowered = false;
        public bool isSpreadFire = false;
        
	}
}
