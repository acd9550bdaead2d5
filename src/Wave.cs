/*
 * Holds integer tables as data only: nine arrays waves1 to waves9, each matched with an
 * equal-length unitSize array, plus integer counters for wave, level and a timer. Every one of the
 * eighteen arrays has 50 entries and begins with 0. Within each pair, a 0 in the waves array
 * always sits at the same index as a 0 in its unitSize array, so a zero slot is zero in both.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ProjectZero
{
	public class Wave
	{
        public int currentWave = 1;
        public int currentLevel = 3;
        /// <summary>
        /// timer starts at 0 against a threshold of 300; both are public and can be changed by any
        /// holder.
        /// </summary>
        public int timer = 0;
        public int threshold = 300;

        /// <summary>
        /// Entries range from 0 to 7; each 7 here and in the other waves arrays pairs with a
        /// unitSize entry of 150 to 350, while every other entry pairs with at most 40. Example:
        /// waves1[39] is 7 and unitSize1[39] is 350.
        /// </summary>
        public int[] waves1 = { 0, 5, 1, 5, 1, 5, 2, 5, 1, 5, 2, 1, 0, 0, 5, 5, 1, 5, 1, 2, 5, 6, 1, 6, 1, 6, 2, 1, 5, 0, 1, 3, 4, 4, 4, 2, 3, 4, 0, 7, 0, 0, 5, 0, 5, 0, 5, 0, 1, 1 };
        public int[] unitSize1 = { 0, 8, 3, 3, 4, 8, 2, 2, 7, 10, 3, 8, 0, 0, 18, 10, 10, 15, 7, 2, 10, 2, 5, 3, 8, 4, 4, 10, 10, 0, 8, 5, 10, 20, 30, 5, 8, 40, 0, 350, 0, 0, 10, 0, 3, 0, 5, 0, 3, 7 };

        public int[] waves2 = { 0, 1, 1, 1, 2, 1, 2, 1, 2, 1, 1, 0, 5, 1, 5, 4, 5, 1, 2, 1, 5, 6, 1, 1, 0, 0, 4, 5, 4, 5, 3, 4, 5, 3, 6, 5, 4, 1, 6, 0, 0, 7, 0, 0, 4, 0, 5, 0, 1, 0 };
        public int[] unitSize2 = { 0, 5, 5, 5, 2, 5, 4, 5, 6, 5, 5, 0, 10, 5, 10, 5, 10, 10, 5, 10, 10, 3, 5, 30, 0, 0, 10, 10, 10, 20, 5, 10, 20, 15, 3, 20, 20, 10, 5, 0, 0, 300, 0, 0, 10, 0, 20, 0, 5, 0 };

        /// <summary>
        /// waves3 holds two 7s, at indices 34 and 44, paired with 250 and 350.
        /// </summary>
        public int[] waves3 = { 0, 0, 5, 5, 5, 6, 5, 6, 5, 6, 6, 6, 6, 6, 6, 1, 1, 3, 1, 3, 6, 1, 6, 1, 5, 4, 4, 4, 4, 4, 4, 5, 0, 0, 7, 0, 0, 1, 5, 1, 5, 1, 0, 0, 7, 0, 0, 0, 0, 5 };
        public int[] unitSize3 = { 0, 0, 20, 10, 30, 5, 10, 4, 10, 4, 4, 3, 3, 3, 5, 10, 10, 5, 10, 5, 4, 10, 4, 10, 5, 10, 15, 20, 30, 20, 30, 30, 0, 0, 250, 0, 0, 5, 5, 5, 10, 5, 0, 0, 350, 0, 0, 0, 0, 5 };

        /// <summary>
        /// From index 35 to the end, waves4 and unitSize4 hold the same values as waves5 and
        /// unitSize5, starting with a 7 paired with 200.
        /// </summary>
        public int[] waves4 = { 0, 2, 1, 2, 1, 1, 1, 3, 3, 3, 3, 3, 3, 3, 0, 5, 5, 5, 5, 5, 5, 1, 2, 6, 2, 1, 2, 2, 2, 0, 1, 1, 1, 1, 0, 7, 2, 2, 1, 1, 2, 1, 2, 3, 3, 2, 3, 3, 3, 3 };
        public int[] unitSize4 = { 0, 5, 5, 5, 5, 10, 10, 2, 3, 4, 5, 6, 7, 8, 0, 1, 2, 4, 8, 16, 32, 10, 5, 4, 5, 10, 5, 2, 2, 0, 5, 10, 15, 20, 0, 200, 4, 5, 2, 2, 2, 2, 2, 1, 2, 2, 1, 2, 5, 5 };

        public int[] waves5 = { 0, 2, 6, 2, 6, 0, 1, 6, 6, 6, 6, 6, 0, 1, 2, 1, 1, 5, 3, 6, 6, 1, 6, 2, 2, 2, 2, 1, 1, 1, 3, 3, 3, 2, 2, 7, 2, 2, 1, 1, 2, 1, 2, 3, 3, 2, 3, 3, 3, 3 };
        public int[] unitSize5 = { 0, 5, 4, 5, 5, 0, 2, 5, 5, 4, 3, 2, 0, 3, 8, 5, 5, 20, 5, 4, 5, 10, 4, 2, 2, 8, 5, 5, 8, 5, 4, 4, 5, 2, 5, 200, 4, 5, 2, 2, 2, 2, 2, 1, 2, 2, 1, 2, 5, 5 };

        public int[] waves6 = { 0, 4, 4, 4, 4, 4, 5, 6, 2, 6, 2, 6, 2, 6, 2, 0, 1, 1, 1, 1, 1, 1, 2, 2, 4, 1, 2, 1, 4, 7, 0, 0, 3, 1, 1, 0, 1, 1, 0, 0, 7, 0, 0, 5, 4, 0, 0, 1, 1, 1 };
        public int[] unitSize6 = { 0, 2, 3, 6, 12, 24, 10, 4, 2, 4, 2, 5, 3, 5, 4, 0, 5, 5, 4, 4, 5, 5, 4, 4, 10, 8, 4, 8, 10, 150, 0, 0, 3, 3, 3, 0, 3, 3, 0, 0, 250, 0, 0, 10, 10, 0, 0, 4, 5, 6 };

        public int[] waves7 = { 0, 3, 3, 3, 4, 3, 6, 3, 6, 3, 2, 6, 6, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 2, 2, 2, 2, 2, 0, 0, 2, 1, 0, 7, 0, 3, 1, 0, 5, 6, 5, 1, 6, 2, 1, 0, 0, 0 };
        public int[] unitSize7 = { 0, 2, 5, 3, 5, 3, 2, 2, 2, 2, 3, 3, 3, 0, 0, 1, 2, 4, 8, 10, 12, 14, 16, 0, 0, 1, 2, 3, 4, 5, 0, 0, 3, 7, 0, 150, 0, 5, 3, 0, 5, 3, 5, 8, 5, 5, 10, 0, 0, 0 };

        /// <summary>
        /// From index 27 to the end, waves8 and unitSize8 match waves9 and unitSize9 entry for
        /// entry, with 7 paired with 150 at indices 27 and 35.
        /// </summary>
        public int[] waves8 = { 0, 6, 1, 2, 3, 6, 1, 2, 3, 6, 1, 2, 3, 6, 1, 2, 3, 6, 1, 2, 3, 6, 1, 2, 3, 6, 1, 7, 0, 0, 3, 0, 3, 0, 0, 7, 0, 3, 1, 0, 5, 6, 5, 1, 6, 2, 1, 0, 0, 0 };
        public int[] unitSize8 = { 0, 3, 3, 3, 3, 5, 5, 5, 5, 6, 6, 6, 6, 7, 7, 7, 7, 5, 5, 5, 5, 4, 4, 4, 4, 3, 15, 150, 0, 0, 2, 0, 3, 0, 0, 150, 0, 5, 3, 0, 5, 3, 5, 10, 5, 5, 10, 0, 0, 0 };

        public int[] waves9 = { 0, 4, 1, 5, 2, 5, 1, 2, 6, 2, 6, 3, 6, 3, 6, 3, 6, 1, 2, 1, 2, 1, 5, 1, 5, 5, 4, 7, 0, 0, 3, 0, 3, 0, 0, 7, 0, 3, 1, 0, 5, 6, 5, 1, 6, 2, 1, 0, 0, 0 };
        public int[] unitSize9 = { 0, 10, 10, 10, 4, 10, 10, 4, 4, 4, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 2, 10, 30, 10, 30, 30, 30, 150, 0, 0, 2, 0, 3, 0, 0, 150, 0, 5, 3, 0, 5, 3, 5, 10, 5, 5, 10, 0, 0, 0 };
    }
}
