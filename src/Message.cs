/*
 * Groups default-initialized public fields for placement, tint, scale and rotation, with no
 * methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
    public class Message
    {
        public Vector2 position = new Vector2(500, 500);
        /// <summary>
        /// Integer division gives (150, 25), the centre of a 300 by 50 area.
        /// </summary>
        public Vector2 origin = new Vector2(300 / 2, 50 / 2);
        public Color color = new Color(255, 255, 255, 255);
        public float scale = 0.2f;
        public float rotation = 0.0f;
        public int current = 1;
    }
}
