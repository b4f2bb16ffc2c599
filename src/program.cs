namespace lifeisfree
{
    public partial class lifeisfree
    {
        // The ring of the 8 neighbours and the ring at distance 2, each side's cells in a row, the last repeating the first.
        public static OneBasedIntArray9A nearx = new OneBasedIntArray9A { NullBasedArray = new int[] { -1, 0, 1, 1, 1, 0, -1, -1, -1 } };
        public static OneBasedIntArray9B neary = new OneBasedIntArray9B { NullBasedArray = new int[] { 1, 1, 1, 0, -1, -1, -1, 0, 1 } };
        public static OneBasedIntArray17A mediumx = new OneBasedIntArray17A { NullBasedArray = new int[] { -2, -1, 0, 1, 2, 2, 2, 2, 2, 1, 0, -1, -2, -2, -2, -2, -2 } };
        public static OneBasedIntArray17B mediumy = new OneBasedIntArray17B { NullBasedArray = new int[] { 2, 2, 2, 2, 2, 1, 0, -1, -2, -2, -2, -2, -2, -1, 0, 1, 2 } };

        [System.STAThread]
        public static void Main()
        {
            InitializeRuntime();
            EnsureCollections();
            RunSimulation();
        }
    }
}
