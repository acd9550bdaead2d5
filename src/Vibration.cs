/*
 * Six integer values, three for each of two players with suffixes L, R and D, all starting at
 * zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Vibration
	{
        public int player1L = 0;
        public int player1R = 0;
        public int player1D = 0;
        public int player2L = 0;
        public int player2R = 0;
        public int player2D = 0;
	}
}
