/*
 * Holds the player's public default-initialized fields for movement, firing, health, power-up
 * flags and counters, with no methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
   public class Player
    {
       /// <summary>
       /// Has no initializer, so it starts at 0.
       /// </summary>
       public int score;
       public Vector2 position = new Vector2(400, 400);
       /// <summary>
       /// Integer halves give (100, 100), the centre of a 200 by 200 area.
       /// </summary>
       public Vector2 origin = new Vector2(200 / 2, 200 / 2);
       public float speed = 10f;
       public float rotation = 0.0f;
       public float scale = 0.4f;
       /// <summary>
       /// Equals opaque white, the same as Color.White.
       /// </summary>
       public Color color = new Color(255, 255, 255, 255);
       public Vector2 vector = new Vector2(0.0f, 0.0f);
       public float topSpeed = 8.0f;
       public float responsiveness = 0.7f;
       public float acceleration = 1.0f;
       public float turnSpeed = 0.075f;
       public float bulletTimer = 0.0f;
       public float fireRate = 5.0f;
       public int health = 100;
       public bool isAlive = true;
       public bool doubleDamage = false;
       /// <summary>
       /// Stays 1 alongside doubleDamage false, so multiplying by it changes nothing by default.
       /// </summary>
       public int doubleDamageMultiplier = 1;
       public bool rapidFire = false;
       public bool spreadFire = false;
       public int powerUpTimer = 0;
       public int powerUpThreshold = 3000;
       public bool hyperSpace = false;
       public int shotsFired = 0;
       public int powerUps = 0;
       public int favPowerUp = 0;
    }
}
