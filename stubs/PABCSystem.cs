// Stand-in for the PascalABC.NET runtime's PABCSystem unit, which no registry serves:
// only the members that src/ calls, written from those callers.
using System;
using System.Collections.Generic;

namespace PABCSystem
{
    public static class PABCSystem
    {
        public static bool IsConsoleApplication;
        public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();
        // The program's arguments, [0] the program itself; a test may set its own.
        public static List<string> ParamList = new List<string>(Environment.GetCommandLineArgs());
        static System.Random random = new System.Random();

        public static int Random(int n)
        {
            return n == 0 ? 0 : random.Next(n);
        }

        public static void Randomize()
        {
            random = new System.Random();
        }

        public static int Round(double x)
        {
            return (int)Math.Round(x, MidpointRounding.AwayFromZero);
        }

        public static string IntToStr(int i)
        {
            return i.ToString();
        }

        public static int ParamCount()
        {
            return ParamList.Count - 1;
        }

        public static string ParamStr(int i)
        {
            return ParamList[i];
        }

        public static int Pos(string sub, string s)
        {
            return s.IndexOf(sub, StringComparison.Ordinal) + 1;
        }

        // 1-based; nothing when index is outside s, count cut at the end of s.
        public static void Delete(ref string s, int index, int count)
        {
            if (index >= 1 && index <= s.Length)
                s = s.Remove(index - 1, Math.Min(count, s.Length - index + 1));
        }

        public static int Length(string s)
        {
            return s.Length;
        }
    }
}

namespace PABCSystem_implementation______
{
    public static class PABCSystem_implementation______
    {
        // The unit's initializer: the stand-in's state is set up where it is declared.
        public static void Init()
        {
        }
    }
}
