/*
 * Defines the bactery record. One constructor loads its colour, skills and logic weights from a
 * file of integers, and the other derives a child from a parent.
 */
using System;

namespace lifeisfree
{
    /// <summary>
    /// An attribute with no members or parameters.
    /// </summary>
    public class MetadataAttribute : Attribute
    {
        public MetadataAttribute()
        {
        }
    }

    public class bactery
    {
        public int massa;
        public int rassa;
        public int nearfood;
        public int iamsmall;
        public int iambig;
        public int stelsbonus;
        public int delo;
        public int dir;
        public System.Drawing.Color color;
        public OneBasedIntArray7A skills;
        /// <summary>
        /// Field initializers run before either constructor body, so each bactery, a child
        /// included, gets its own fresh waiting and sensors objects.
        /// </summary>
        public OneBasedIntArray5 waiting = new OneBasedIntArray5();
        public OneBasedSensorArray4 sensors = new OneBasedSensorArray4();
        public OneBasedLogicArray6 logic;

        // The species file: colour R G B, the seven skills, then six logic rows of nine weights.
        public bactery(int x, int y, int rassa, int massa, string fileName)
        {
            this.rassa = rassa;
            this.massa = massa;
            // A null separator makes Split break on any whitespace. A non-integer token makes
            // int.Parse throw FormatException, and the later copies need at least 64 numbers.
            int[] numbers = Array.ConvertAll(System.IO.File.ReadAllText(fileName).Split((char[])null, StringSplitOptions.RemoveEmptyEntries), int.Parse);
            // Color.FromArgb throws ArgumentException if any of the three numbers falls outside
            // 0..255.
            color = System.Drawing.Color.FromArgb(numbers[0], numbers[1], numbers[2]);
            skills = new OneBasedIntArray7A();
            Array.Copy(numbers, 3, skills.NullBasedArray, 0, 6 + 1);
            logic = new OneBasedLogicArray6();
            int row;
            row = 1;
            while (true)
            {
                // Row r starts at number 10 + (r - 1) * 9, so row 1 takes numbers 10..18 and row 6
                // takes 55..63. Breaking after the copy covers rows 1 through 6 inclusive.
                Array.Copy(numbers, 10 + (row - 1) * 9, logic[row].NullBasedArray, 0, 8 + 1);
                if (!(row < 6))
                    break;
                row++;
            }
        }

        public bactery(int x, int y, bactery parent)
        {
            rassa = parent.rassa;
            // Integer division truncates, so a parent massa of 10 gives the child 2.
            massa = parent.massa / 4;
            color = parent.color;
            // Skills and logic are shared references, so a change made through the child also
            // appears in the parent.
            skills = parent.skills;
            logic = parent.logic;
        }
    }
}
