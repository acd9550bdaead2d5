/*
 * State for one unit: sprite drawing fields plus health 500, equal collision damage 500, a hit
 * score of 4 and an aiming rotation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Juggernaut
	{
        public Vector2 position;
        public int action;
        public Vector2 origin = new Vector2(150, 150);
        public float rotation = 0;
        public float scale = 1.0f;
        public Color color = Color.White;
        public int health = 500;
        public int collisionDamage = 500;
        public int hitScore = 4;
        public bool isAlive = true;
        public float bulletRotation = 0;
        public int difficulty = 200;
        /// <summary>
        /// movement and target are plain strings, so any code reading them must match the exact
        /// spelling and case, such as "Down" and "Player1".
        /// </summary>
        public string movement = "Down";
        public string target = "Player1";
	}
}
