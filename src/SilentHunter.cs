/*
 * Holds public default-initialized fields for placement, target, drawing, health, collision
 * damage, speed and mine timing, with no methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
    public class SilentHunter
    {
        public Vector2 position;
        public float rotation;
        public int target;
        /// <summary>
        /// Integer halves give (100, 100), the centre of a 200 by 200 area.
        /// </summary>
        public Vector2 origin = new Vector2(200/2, 200/2);
        public float scale = 0.5f;
        public Color color = Color.White;
        public int collisionDamage = 25;
        public int health = 25;
        public bool isAlive = true;
        public float speed = 3.0f;
        public int distance = 0;
        public int mineTimer = 0;
        public int mineThreshold = 100;
    }
}
