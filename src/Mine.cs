/*
 * Holds a mine's default-initialized public state, drawing values, health and collision damage,
 * with no methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
   public class Mine
    {
       public Vector2 position;
       /// <summary>
       /// Integer halves give (25, 25), the centre of a 50 by 50 area.
       /// </summary>
       public Vector2 origin = new Vector2(50/2, 50/2);
       public float rotation = 0.0f;
       public float scale = 1.0f;
       public Color color = Color.White;
       public Color armed = new Color(255, 0, 0, 255);
       public int distance = 0;
       public bool isAlive = true;
       public int health = 20;
       public int collisionDamage = 25;
    }
}
