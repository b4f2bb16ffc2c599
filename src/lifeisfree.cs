/*
 * Runs a grid artificial-life simulation drawn with GraphABC and ABCObjects: grass grows on a 60
 * by 60 field, and bacteria of one species per command-line parameter sense their neighbourhood,
 * pick an action and a direction, and then move, flee, eat, attack, hide or reproduce.
 * RunSimulation clears and seeds the grids, then opens a form whose Shown handler, myShown, places
 * one bacterium per species. After that it loops without end, growing grass and printing
 * statistics every rosttravy ticks and calling think on each occupied cell every tick. think
 * chains fillsensors, getidea and stepactiv, and those reach Move, attack, Born and drawcell. All
 * state lives in static grids indexed as [x].NullBasedArray[y + 2], so EnsureCollections and
 * InitializeRuntime have to run before RunSimulation.
 */
using System;

namespace lifeisfree
{

    [Metadata]
    public partial class lifeisfree
    {
        /// <summary>
        /// Shared loop counters: RunSimulation and myShown walk the field through these static
        /// fields, while the per-cell methods take their own x and y parameters, which hide them.
        /// </summary>
        public static int x;
        public static int y;
        /// <summary>
        /// Pixel size of one cell; RunSimulation sets it to 13, so 60 cells span 780 pixels, inside
        /// the 800-pixel field left of the statistics panel at x = 805.
        /// </summary>
        public static int CellWidth;
        public static int CellHeight;
        /// <summary>
        /// Scales the grass level to the green channel in drawcell and drawcellfirst; with 5 and
        /// grass capped at maxtrava (50), green reaches at most 250, within the 0 to 255 range.
        /// </summary>
        public static int colormn;
        /// <summary>
        /// Statistics clock, advanced one second per printstat call, which happens once every
        /// rosttravy ticks.
        /// </summary>
        public static int Seconds;
        public static int Minutes;
        public static int Hours;
        public static int Days;
        /// <summary>
        /// Grass total over the playing cells, recomputed from zero on each printstat call.
        /// </summary>
        public static int sttrava;
        /// <summary>
        /// Lowest and highest grass totals seen so far; RunSimulation starts stmin at int.MaxValue
        /// so that the first total replaces it.
        /// </summary>
        public static int stmin;
        public static int stmax;
        /// <summary>
        /// Number of species, taken from the command-line parameter count in myShown; it bounds the
        /// stat rows and the names and colors arrays.
        /// </summary>
        public static int SpeciesCount;
        /// <summary>
        /// Row 1 holds the live count per species and row 2 the total mass, each indexed by rassa -
        /// 1; statmax keeps the peak of each entry.
        /// </summary>
        public static StatGrid stat;
        public static StatGrid statmax;
        public const int tick = 0;
        /// <summary>
        /// Side of the playing field: cells 1 to razmer in both axes are live, and the range checks
        /// in Move, attack and Born keep bacteria inside it.
        /// </summary>
        public const int razmer = 60;
        public const int WindowWidth = 800;
        public const int WindowHeight = 800;
        public const int buffer = 3;
        /// <summary>
        /// Serves several roles: the tick interval for grass growth and statistics, the divisor
        /// that turns skills into cooldown ticks, the grass threshold in the sensors and the fixed
        /// breeding cooldown.
        /// </summary>
        public const int rosttravy = 10;
        /// <summary>
        /// Grass cap: a cell grows only while below 50, so a level never exceeds 50 through growth.
        /// </summary>
        public const int maxtrava = 50;
        public const int pererisovka = 50;
        /// <summary>
        /// Tick counter of the main loop; it wraps to 0 after 100000 and is only used modulo
        /// rosttravy.
        /// </summary>
        public static int time;
        /// <summary>
        /// Ticks left before each cell's grass grows one unit, indexed [x].NullBasedArray[y - 1],
        /// so it covers only cells 1 to razmer.
        /// </summary>
        public static WaitGrid travawait;
        /// <summary>
        /// Grass level per cell, indexed [x].NullBasedArray[y + 2]; RunSimulation clears -2 to 63
        /// in both axes but fills only 1 to razmer, so the margin stays at 0 for neighbour lookups.
        /// </summary>
        public static GrassGrid trava;
        /// <summary>
        /// Bacterium per cell or null, with the same y + 2 offset and margin as trava; margin cells
        /// are cleared to null and the range checks keep anything from being placed there.
        /// </summary>
        public static BacteriaGrid givnost;
        /// <summary>
        /// One drawn rectangle per cell, indexed [x].NullBasedArray[y - 1] and created by
        /// drawcellfirst.
        /// </summary>
        public static ViewGrid CellViews;
        /// <summary>
        /// Display name and colour per species, indexed by rassa - 1 and filled in myShown.
        /// </summary>
        public static string[] names;
        public static System.Drawing.Color[] colors;
        /// <summary>
        /// Guards InitializeRuntime so that the library setup runs once.
        /// </summary>
        public static bool IsInitialized;

        /// <summary>
        /// Fills the bacterium's inputs for getidea: three self values (food here, smallness,
        /// bigness) and, for each of four sides, counts of grass, kin and foes among near cells
        /// and, when skills[6] is below 70, among medium cells.
        /// </summary>
        public static void fillsensors(int x, int y)
        {
            // Food here is 0 up to 5 grass, else 1 + grass / rosttravy; for example 37 grass gives
            // 1 + 3 = 4.
            if (trava[x].NullBasedArray[y + 2] > 5)
                givnost[x].NullBasedArray[y + 2].nearfood = 1 + trava[x].NullBasedArray[y + 2] / rosttravy;
            else
                givnost[x].NullBasedArray[y + 2].nearfood = 0;
            // Smallness scales with the shortfall below 30 mass: mass 10 gives 20 / 8 + 1 = 3, and
            // mass 29 gives 1.
            if (givnost[x].NullBasedArray[y + 2].massa < 30)
                givnost[x].NullBasedArray[y + 2].iamsmall = (30 - givnost[x].NullBasedArray[y + 2].massa) / 8 + 1;
            else
                givnost[x].NullBasedArray[y + 2].iamsmall = 0;
            // Bigness starts above 80 mass as 1 + mass / 160: mass 200 gives 2, mass 81 gives 1.
            if (givnost[x].NullBasedArray[y + 2].massa > 80)
                givnost[x].NullBasedArray[y + 2].iambig = 1 + givnost[x].NullBasedArray[y + 2].massa / 160;
            else
                givnost[x].NullBasedArray[y + 2].iambig = 0;
            int index;
            int grass = 0;
            int kin = 0;
            int foes = 0;
            // Side 1 uses near offset entries 0 to 2; the later sides use entries 2 to 4, 4 to 6
            // and 6 to 8, so each pair of neighbouring sides shares one entry and that cell is
            // counted for both.
            int lastNear1 = 3;
            index = 1;
            if (!(index > lastNear1))
                while (true)
                {
                    // Grass counts only above rosttravy and only if a roll of 1 to 100 beats the
                    // observer's skills[6], so a higher skills[6] means fewer sightings and 100 or
                    // more sees nothing.
                    if (trava[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2] > rosttravy)
                        if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                            grass++;
                    // Any occupant first needs the same skills[6] roll to be noticed; same rassa
                    // counts as kin, otherwise a second roll must fall below the other's skills[5]
                    // minus 15 while it hides (stelsbonus 1) before it counts as a foe.
                    if (givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2] != null)
                        if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                            if (givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa)
                                kin++;
                            else
                                if ((PABCSystem.PABCSystem.Random(100) + 1) < givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].skills.NullBasedArray[5] - givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].stelsbonus * 15)
                                    foes++;
                    if (!(index < lastNear1))
                        break;
                    index++;
                }
            // Near counts go to the even slots 0, 2 and 4 of sensors[side]; the medium counts
            // below fill the odd slots 1, 3 and 5.
            givnost[x].NullBasedArray[y + 2].sensors[1].NullBasedArray[0] = grass;
            givnost[x].NullBasedArray[y + 2].sensors[1].NullBasedArray[2] = kin;
            givnost[x].NullBasedArray[y + 2].sensors[1].NullBasedArray[4] = foes;
            // Counters are reset before each side, since every side writes its own totals.
            grass = 0;
            kin = 0;
            foes = 0;
            int lastNear2 = 5;
            index = 3;
            if (!(index > lastNear2))
                while (true)
                {
                    if (trava[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2] > rosttravy)
                        if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                            grass++;
                    if (givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2] != null)
                        if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                            if (givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa)
                                kin++;
                            else
                                if ((PABCSystem.PABCSystem.Random(100) + 1) < givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].skills.NullBasedArray[5] - givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].stelsbonus * 15)
                                    foes++;
                    if (!(index < lastNear2))
                        break;
                    index++;
                }
            givnost[x].NullBasedArray[y + 2].sensors[2].NullBasedArray[0] = grass;
            givnost[x].NullBasedArray[y + 2].sensors[2].NullBasedArray[2] = kin;
            givnost[x].NullBasedArray[y + 2].sensors[2].NullBasedArray[4] = foes;
            grass = 0;
            kin = 0;
            foes = 0;
            int lastNear3 = 7;
            index = 5;
            if (!(index > lastNear3))
                while (true)
                {
                    if (trava[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2] > rosttravy)
                        if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                            grass++;
                    if (givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2] != null)
                        if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                            if (givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa)
                                kin++;
                            else
                                if ((PABCSystem.PABCSystem.Random(100) + 1) < givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].skills.NullBasedArray[5] - givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].stelsbonus * 15)
                                    foes++;
                    if (!(index < lastNear3))
                        break;
                    index++;
                }
            givnost[x].NullBasedArray[y + 2].sensors[3].NullBasedArray[0] = grass;
            givnost[x].NullBasedArray[y + 2].sensors[3].NullBasedArray[2] = kin;
            givnost[x].NullBasedArray[y + 2].sensors[3].NullBasedArray[4] = foes;
            grass = 0;
            kin = 0;
            foes = 0;
            int lastNear4 = 9;
            index = 7;
            if (!(index > lastNear4))
                while (true)
                {
                    if (trava[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2] > rosttravy)
                        if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                            grass++;
                    if (givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2] != null)
                        if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                            if (givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa)
                                kin++;
                            else
                                if ((PABCSystem.PABCSystem.Random(100) + 1) < givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].skills.NullBasedArray[5] - givnost[nearx.NullBasedArray[index - 1] + x].NullBasedArray[neary.NullBasedArray[index - 1] + y + 2].stelsbonus * 15)
                                    foes++;
                    if (!(index < lastNear4))
                        break;
                    index++;
                }
            givnost[x].NullBasedArray[y + 2].sensors[4].NullBasedArray[0] = grass;
            givnost[x].NullBasedArray[y + 2].sensors[4].NullBasedArray[2] = kin;
            givnost[x].NullBasedArray[y + 2].sensors[4].NullBasedArray[4] = foes;
            // With skills[6] at 70 or more this block is skipped, and the odd sensor slots keep
            // whatever values they held before this call.
            if (givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6] < 70)
            {
                grass = 0;
                kin = 0;
                foes = 0;
                // Medium sides use offset entries 0 to 4, 4 to 8, 8 to 12 and 12 to 16, again
                // sharing one boundary entry between neighbouring sides.
                int lastMedium1 = 5;
                index = 1;
                if (!(index > lastMedium1))
                    while (true)
                    {
                        if (trava[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2] > rosttravy)
                            if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                                grass++;
                        if (givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2] != null)
                            if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                                if (givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa)
                                    kin++;
                                else
                                    if ((PABCSystem.PABCSystem.Random(100) + 1) < givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].skills.NullBasedArray[5] - givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].stelsbonus * 15)
                                        foes++;
                        if (!(index < lastMedium1))
                            break;
                        index++;
                    }
                // Medium totals for side 1; the rules per cell match the near loops above.
                givnost[x].NullBasedArray[y + 2].sensors[1].NullBasedArray[1] = grass;
                givnost[x].NullBasedArray[y + 2].sensors[1].NullBasedArray[3] = kin;
                givnost[x].NullBasedArray[y + 2].sensors[1].NullBasedArray[5] = foes;
                grass = 0;
                kin = 0;
                foes = 0;
                int lastMedium2 = 9;
                index = 5;
                if (!(index > lastMedium2))
                    while (true)
                    {
                        if (trava[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2] > rosttravy)
                            if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                                grass++;
                        if (givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2] != null)
                            if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                                if (givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa)
                                    kin++;
                                else
                                    if ((PABCSystem.PABCSystem.Random(100) + 1) < givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].skills.NullBasedArray[5] - givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].stelsbonus * 15)
                                        foes++;
                        if (!(index < lastMedium2))
                            break;
                        index++;
                    }
                givnost[x].NullBasedArray[y + 2].sensors[2].NullBasedArray[1] = grass;
                givnost[x].NullBasedArray[y + 2].sensors[2].NullBasedArray[3] = kin;
                givnost[x].NullBasedArray[y + 2].sensors[2].NullBasedArray[5] = foes;
                grass = 0;
                kin = 0;
                foes = 0;
                int lastMedium3 = 13;
                index = 9;
                if (!(index > lastMedium3))
                    while (true)
                    {
                        if (trava[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2] > rosttravy)
                            if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                                grass++;
                        if (givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2] != null)
                            if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                                if (givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa)
                                    kin++;
                                else
                                    if ((PABCSystem.PABCSystem.Random(100) + 1) < givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].skills.NullBasedArray[5] - givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].stelsbonus * 15)
                                        foes++;
                        if (!(index < lastMedium3))
                            break;
                        index++;
                    }
                givnost[x].NullBasedArray[y + 2].sensors[3].NullBasedArray[1] = grass;
                givnost[x].NullBasedArray[y + 2].sensors[3].NullBasedArray[3] = kin;
                givnost[x].NullBasedArray[y + 2].sensors[3].NullBasedArray[5] = foes;
                grass = 0;
                kin = 0;
                foes = 0;
                int lastMedium4 = 17;
                index = 13;
                if (!(index > lastMedium4))
                    while (true)
                    {
                        if (trava[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2] > rosttravy)
                            if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                                grass++;
                        if (givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2] != null)
                            if ((PABCSystem.PABCSystem.Random(100) + 1) > givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[6])
                                if (givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa)
                                    kin++;
                                else
                                    if ((PABCSystem.PABCSystem.Random(100) + 1) < givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].skills.NullBasedArray[5] - givnost[mediumx.NullBasedArray[index - 1] + x].NullBasedArray[mediumy.NullBasedArray[index - 1] + y + 2].stelsbonus * 15)
                                        foes++;
                        if (!(index < lastMedium4))
                            break;
                        index++;
                    }
                givnost[x].NullBasedArray[y + 2].sensors[4].NullBasedArray[1] = grass;
                givnost[x].NullBasedArray[y + 2].sensors[4].NullBasedArray[3] = kin;
                givnost[x].NullBasedArray[y + 2].sensors[4].NullBasedArray[5] = foes;
            }
        }

        /// <summary>
        /// Picks the action (delo) and direction (dir) for stepactiv by scoring every pair of side
        /// 1 to 4 and option 1 to 6 with the bacterium's logic weights and keeping the best
        /// randomised score.
        /// </summary>
        public static void getidea(int x, int y)
        {
            int best = 0;
            // Defaults used when no pair scores above 0: action 3 (eat) and direction 0, which the
            // movement and attack switches in stepactiv match with no case.
            int action = 3;
            int direction = 0;
            int score = 0;
            int side;
            int lastSide = 4;
            side = 1;
            if (!(side > lastSide))
                while (true)
                {
                    int option;
                    int lastOption = 6;
                    option = 1;
                    if (!(option > lastOption))
                        while (true)
                        {
                            int sum = 0;
                            int sensor;
                            int lastSensor = 6;
                            sensor = 1;
                            if (!(sensor > lastSensor))
                                while (true)
                                {
                                    // Weights 1 to 6 of the option multiply the six sensor counts
                                    // of the side, slot sensor - 1.
                                    sum = sum + givnost[x].NullBasedArray[y + 2].logic[option].NullBasedArray[sensor] * givnost[x].NullBasedArray[y + 2].sensors[side].NullBasedArray[sensor - 1];
                                    if (!(sensor < lastSensor))
                                        break;
                                    sensor++;
                                }
                            // Weight 0 applies to food here, 7 to smallness and 8 to bigness;
                            // these self terms are the same for all four sides, so only the sensor
                            // counts tell the sides apart.
                            sum = sum + givnost[x].NullBasedArray[y + 2].logic[option].NullBasedArray[0] * givnost[x].NullBasedArray[y + 2].nearfood + givnost[x].NullBasedArray[y + 2].logic[option].NullBasedArray[7] * givnost[x].NullBasedArray[y + 2].iamsmall + givnost[x].NullBasedArray[y + 2].logic[option].NullBasedArray[8] * givnost[x].NullBasedArray[y + 2].iambig;
                            // A positive sum becomes a random score from sum/2 up to sum/2 + sum -
                            // 1 (sum 10 gives 5 to 14); with a sum of 0 or less, score keeps its
                            // last value, which already failed or set best, so it can never win.
                            if (sum > 0)
                                score = sum / 2 + PABCSystem.PABCSystem.Random(sum);
                            // Strict comparison: on equal scores the earlier side and option stay
                            // chosen.
                            if (score > best)
                            {
                                best = score;
                                direction = side;
                                action = option;
                            }
                            if (!(option < lastOption))
                                break;
                            option++;
                        }
                    if (!(side < lastSide))
                        break;
                    side++;
                }
            givnost[x].NullBasedArray[y + 2].delo = action;
            givnost[x].NullBasedArray[y + 2].dir = direction;
        }

        /// <summary>
        /// Repaints one cell: an empty cell shows green in proportion to its grass, an occupied one
        /// the bacterium's colour.
        /// </summary>
        public static void drawcell(int x, int y)
        {
            // Grass 20 with colormn 5 gives RGB(0, 100, 0).
            if (givnost[x].NullBasedArray[y + 2] == null)
                CellViews[x].NullBasedArray[y - 1].Color = GraphABC.GraphABC.RGB(0, trava[x].NullBasedArray[y + 2] * colormn, 0);
            else
                CellViews[x].NullBasedArray[y - 1].Color = givnost[x].NullBasedArray[y + 2].color;
        }

        /// <summary>
        /// Moves the bacterium by (dx, dy) only when the target is inside 1 to razmer and empty,
        /// then repaints both cells; otherwise nothing moves.
        /// </summary>
        public static void Move(int x, int y, int dx, int dy)
        {
            // Moving in any form, even a blocked one, ends hiding.
            givnost[x].NullBasedArray[y + 2].stelsbonus = 0;
            // A bacterium moved to a larger y or x can be reached again later in the same sweep of
            // the main loop, so it may act twice in one tick.
            if (x + dx > 0 && x + dx <= razmer && y + dy > 0 && y + dy <= razmer && givnost[x + dx].NullBasedArray[y + dy + 2] == null)
            {
                givnost[x + dx].NullBasedArray[y + dy + 2] = givnost[x].NullBasedArray[y + 2];
                givnost[x].NullBasedArray[y + 2] = null;
                drawcell(x, y);
                drawcell(x + dx, y + dy);
            }
        }

        /// <summary>
        /// Hits a neighbour in the chosen direction or, if a cell of another race is among near
        /// offset entries 0 to 7, that cell instead (the last one found wins); the victim can
        /// strike back, and an empty target turns the attack into a move.
        /// </summary>
        public static void attack(int x, int y, int dx, int dy)
        {
            // Attacking ends hiding.
            givnost[x].NullBasedArray[y + 2].stelsbonus = 0;
            int index;
            int lastIndex = 8;
            index = 1;
            if (!(index > lastIndex))
                while (true)
                {
                    // Only other races override the direction; with none around, the original (dx,
                    // dy) is kept even if it points at kin.
                    if (givnost[x + nearx.NullBasedArray[index - 1]].NullBasedArray[y + neary.NullBasedArray[index - 1] + 2] != null)
                        if (!(givnost[x + nearx.NullBasedArray[index - 1]].NullBasedArray[y + neary.NullBasedArray[index - 1] + 2].rassa == givnost[x].NullBasedArray[y + 2].rassa))
                        {
                            dx = nearx.NullBasedArray[index - 1];
                            dy = neary.NullBasedArray[index - 1];
                        }
                    if (!(index < lastIndex))
                        break;
                    index++;
                }
            // The target must be inside the field and occupied; a target left at 0 mass stays on
            // the grid until its own stepactiv removes it.
            if (x + dx > 0 && x + dx <= razmer && y + dy > 0 && y + dy <= razmer && givnost[x + dx].NullBasedArray[y + dy + 2] != null)
            {
                // The hit lands when the target's skills[4] is at least a roll of Random(100), so
                // that same skill decides the first hit and the counterattack chance below.
                if (givnost[x + dx].NullBasedArray[y + dy + 2].skills.NullBasedArray[4] >= PABCSystem.PABCSystem.Random(100))
                {
                    // Damage is two rolls of Random(massa / 5): an attacker of mass 50 deals 0 to
                    // 18, capped at the target's mass.
                    int damage = PABCSystem.PABCSystem.Random(givnost[x].NullBasedArray[y + 2].massa / 5) + PABCSystem.PABCSystem.Random(givnost[x].NullBasedArray[y + 2].massa / 5);
                    if (damage > givnost[x + dx].NullBasedArray[y + dy + 2].massa)
                        damage = givnost[x + dx].NullBasedArray[y + dy + 2].massa;
                    givnost[x + dx].NullBasedArray[y + dy + 2].massa = givnost[x + dx].NullBasedArray[y + dy + 2].massa - damage;
                    // The attacker gains 60% of the damage, rounded: damage 15 adds 9.
                    givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa + PABCSystem.PABCSystem.Round(damage * 0.6);
                    // A surviving target strikes back when a roll of Random(100) beats 10 plus two
                    // rolls under its skills[4].
                    if (givnost[x + dx].NullBasedArray[y + dy + 2].massa > 0 && PABCSystem.PABCSystem.Random(100) > 10 + PABCSystem.PABCSystem.Random(givnost[x + dx].NullBasedArray[y + dy + 2].skills.NullBasedArray[4]) + PABCSystem.PABCSystem.Random(givnost[x + dx].NullBasedArray[y + dy + 2].skills.NullBasedArray[4]))
                    {
                        // The counter damage uses the same formula on the target's mass and is
                        // capped at the attacker's mass, so the attacker drops at most to 0.
                        int counter = PABCSystem.PABCSystem.Random(givnost[x + dx].NullBasedArray[y + dy + 2].massa / 5) + PABCSystem.PABCSystem.Random(givnost[x + dx].NullBasedArray[y + dy + 2].massa / 5);
                        if (counter > givnost[x].NullBasedArray[y + 2].massa)
                            counter = givnost[x].NullBasedArray[y + 2].massa;
                        // The counter lands only if the attacker's skills[4] is at least a fresh
                        // roll of Random(100).
                        if (givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[4] >= PABCSystem.PABCSystem.Random(100))
                            givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa - counter;
                    }
                }
            }
            else
                if (x + dx > 0 && x + dx <= razmer && y + dy > 0 && y + dy <= razmer && givnost[x + dx].NullBasedArray[y + dy + 2] == null)
                    Move(x, y, dx, dy);
        }

        /// <summary>
        /// Creates a child from the parent at (x + dx, y + dy) when that cell is inside the field
        /// and empty, and charges the parent three times the child's mass.
        /// </summary>
        public static void Born(int x, int y, int dx, int dy)
        {
            if (x + dx > 0 && x + dx <= razmer && y + dy > 0 && y + dy <= razmer && givnost[x + dx].NullBasedArray[y + dy + 2] == null)
            {
                givnost[x + dx].NullBasedArray[y + dy + 2] = new bactery(x + dx, y + dy, givnost[x].NullBasedArray[y + 2]);
                // For a child of mass 10 the parent loses 30; a parent pushed below 1 is removed
                // on its next stepactiv.
                givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa - givnost[x + dx].NullBasedArray[y + dy + 2].massa * 3;
                drawcell(x + dx, y + dy);
            }
        }

        /// <summary>
        /// Runs the chosen action for one tick: a bacterium below mass 1 is removed first,
        /// otherwise delo selects the action and each action waits on its own waiting slot,
        /// refilled from a skill divided by rosttravy.
        /// </summary>
        public static void stepactiv(int x, int y)
        {
            // Dead cells are removed here only when they are processed, after think has already
            // run the cooldowns.
            if (givnost[x].NullBasedArray[y + 2].massa < 1)
            {
                givnost[x].NullBasedArray[y + 2] = null;
                drawcell(x, y);
            }
            else
                switch (givnost[x].NullBasedArray[y + 2].delo)
                {
                    // Action 1 moves toward dir (1 is y + 1, 2 is x + 1, 3 is y - 1, 4 is x - 1)
                    // and costs 1 mass each time it fires, even when the move is blocked.
                    case 1:
                        {
                            if (givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[1] == 0)
                            {
                                givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa - 1;
                                // skills[1] 35 gives 3; because think counts down before calling
                                // this, the action fires again three calls later, and a skill
                                // below rosttravy lets it fire every call.
                                givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[1] = givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[1] / rosttravy;
                                switch (givnost[x].NullBasedArray[y + 2].dir)
                                {
                                    case 1:
                                        Move(x, y, 0, 1);
                                        break;
                                    case 2:
                                        Move(x, y, 1, 0);
                                        break;
                                    case 3:
                                        Move(x, y, 0, -1);
                                        break;
                                    case 4:
                                        Move(x, y, -1, 0);
                                        break;
                                }
                            }
                        }
                        break;
                    // Action 2 moves against dir, so dir 1 goes to y - 1, and shares waiting slot
                    // 1 and skills[1] with action 1.
                    case 2:
                        {
                            // Unlike action 1, the mass cost here is paid on every call, including
                            // those spent waiting.
                            givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa - 1;
                            if (givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[1] == 0)
                            {
                                givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[1] = givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[1] / rosttravy;
                                switch (givnost[x].NullBasedArray[y + 2].dir)
                                {
                                    case 3:
                                        Move(x, y, 0, 1);
                                        break;
                                    case 4:
                                        Move(x, y, 1, 0);
                                        break;
                                    case 1:
                                        Move(x, y, 0, -1);
                                        break;
                                    case 2:
                                        Move(x, y, -1, 0);
                                        break;
                                }
                            }
                        }
                        break;
                    // Action 3 eats from the bacterium's own cell on the skills[2] cooldown.
                    case 3:
                        {
                            if (givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[2] == 0)
                            {
                                givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[2] = givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[2] / rosttravy;
                                // Eating takes 5 grass for 1 mass when more than 5 are there;
                                // otherwise it costs 1 mass.
                                if (trava[x].NullBasedArray[y + 2] > 5)
                                {
                                    trava[x].NullBasedArray[y + 2] = trava[x].NullBasedArray[y + 2] - 5;
                                    givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa + 1;
                                }
                                else
                                    givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa - 1;
                            }
                        }
                        break;
                    // Action 4 attacks toward dir on the skills[3] cooldown, paying 1 mass each
                    // time it fires.
                    case 4:
                        {
                            if (givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[3] == 0)
                            {
                                givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa - 1;
                                givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[3] = givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[3] / rosttravy;
                                switch (givnost[x].NullBasedArray[y + 2].dir)
                                {
                                    case 1:
                                        attack(x, y, 0, 1);
                                        break;
                                    case 2:
                                        attack(x, y, 1, 0);
                                        break;
                                    case 3:
                                        attack(x, y, 0, -1);
                                        break;
                                    case 4:
                                        attack(x, y, -1, 0);
                                        break;
                                }
                            }
                        }
                        break;
                    // Action 5 turns hiding on for 1 mass; while stelsbonus stays 1, repeating the
                    // action is free, and Move and attack clear it.
                    case 5:
                        {
                            if (givnost[x].NullBasedArray[y + 2].stelsbonus == 0)
                            {
                                givnost[x].NullBasedArray[y + 2].stelsbonus = 1;
                                givnost[x].NullBasedArray[y + 2].massa = givnost[x].NullBasedArray[y + 2].massa - 1;
                            }
                        }
                        break;
                    // Action 6 tries to breed in one of four random directions every rosttravy
                    // calls; a blocked or off-field direction produces nothing but still restarts
                    // the wait.
                    case 6:
                        {
                            if (givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[4] == 0)
                            {
                                givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[4] = rosttravy;
                                int choice = PABCSystem.PABCSystem.Random(4);
                                switch (choice)
                                {
                                    case 0:
                                        Born(x, y, -1, 0);
                                        break;
                                    case 1:
                                        Born(x, y, 1, 0);
                                        break;
                                    case 2:
                                        Born(x, y, 0, -1);
                                        break;
                                    case 3:
                                        Born(x, y, 0, 1);
                                        break;
                                }
                            }
                        }
                        break;
                }
        }

        /// <summary>
        /// Per-tick driver for one bacterium: counts its five cooldowns down, refreshes sensors and
        /// decision when slot 0 reaches zero, then performs the current action.
        /// </summary>
        public static void think(int x, int y)
        {
            int slot;
            int lastSlot = 5;
            slot = 1;
            if (!(slot > lastSlot))
                while (true)
                {
                    // Slots never drop below 0; slot 0 paces thinking, slots 1 to 3 the move and
                    // flee, eat and attack actions, and slot 4 breeding.
                    if (givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[slot - 1] > 0)
                        givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[slot - 1] = givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[slot - 1] - 1;
                    if (!(slot < lastSlot))
                        break;
                    slot++;
                }
            // Between decisions the bacterium keeps repeating the last delo and dir.
            if (givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[0] == 0)
            {
                fillsensors(x, y);
                getidea(x, y);
                // skills[0] 35 sets 3, so a new decision is made every third call.
                givnost[x].NullBasedArray[y + 2].waiting.NullBasedArray[0] = givnost[x].NullBasedArray[y + 2].skills.NullBasedArray[0] / rosttravy;
            }
            // stepactiv runs on every call, so the countdown always happens before an action
            // checks its slot.
            stepactiv(x, y);
        }

        /// <summary>
        /// Creates the rectangle for a cell at first drawing, coloured by grass; the cell at x = 60
        /// spans pixels 767 to 780.
        /// </summary>
        public static void drawcellfirst(int x, int y)
        {
            System.Drawing.Color col = GraphABC.GraphABC.RGB(0, trava[x].NullBasedArray[y + 2] * colormn, 0);
            // drawcell later changes only the colour of this object, so this must run for every
            // cell 1 to razmer before drawcell is used.
            CellViews[x].NullBasedArray[y - 1] = new ABCObjects.RectangleABC((x - 1) * CellWidth, (y - 1) * CellHeight, CellWidth, CellHeight, col);
        }

        /// <summary>
        /// Advances the clock, recomputes per-species counts and masses and the grass total,
        /// updates the peaks and writes it all in the panel right of the field.
        /// </summary>
        public static void printstat()
        {
            GraphABC.GraphABC.Brush().Color = System.Drawing.Color.White;
            // Each counter wraps to 0 only after passing its limit, so 60 seconds, 60 minutes and
            // 24 hours are each shown before the next unit rises.
            Seconds++;
            if (Seconds > 60)
            {
                Seconds = 0;
                Minutes++;
                if (Minutes > 60)
                {
                    Minutes = 0;
                    Hours++;
                    if (Hours > 24)
                    {
                        Hours = 0;
                        Days++;
                    }
                }
            }
            // Totals are rebuilt from scratch on each call; only statmax, stmin and stmax carry
            // over between calls.
            sttrava = 0;
            int shown, item;
            {
                int row;
                int lastRow = 2;
                row = 1;
                if (!(row > lastRow))
                    while (true)
                    {
                        int kind, lastKind;
                        lastKind = SpeciesCount;
                        kind = 1;
                        if (!(kind > lastKind))
                            while (true)
                            {
                                stat[row].NullBasedArray[kind - 1] = 0;
                                if (!(kind < lastKind))
                                    break;
                                kind++;
                            }
                        if (!(row < lastRow))
                            break;
                        row++;
                    }
            }
            {
                int cellX;
                int lastX = razmer;
                cellX = 1;
                if (!(cellX > lastX))
                    while (true)
                    {
                        int cellY;
                        int lastY = razmer;
                        cellY = 1;
                        if (!(cellY > lastY))
                            while (true)
                            {
                                // Only cells 1 to razmer count, not the zero margin.
                                sttrava = sttrava + trava[cellX].NullBasedArray[cellY + 2];
                                if (givnost[cellX].NullBasedArray[cellY + 2] != null)
                                {
                                    // rassa - 1 is used as an index, so every rassa must lie
                                    // between 1 and SpeciesCount.
                                    stat[1].NullBasedArray[givnost[cellX].NullBasedArray[cellY + 2].rassa - 1] = stat[1].NullBasedArray[givnost[cellX].NullBasedArray[cellY + 2].rassa - 1] + 1;
                                    stat[2].NullBasedArray[givnost[cellX].NullBasedArray[cellY + 2].rassa - 1] = stat[2].NullBasedArray[givnost[cellX].NullBasedArray[cellY + 2].rassa - 1] + givnost[cellX].NullBasedArray[cellY + 2].massa;
                                }
                                if (!(cellY < lastY))
                                    break;
                                cellY++;
                            }
                        if (!(cellX < lastX))
                            break;
                        cellX++;
                    }
            }
            {
                int row;
                int lastRow = 2;
                row = 1;
                if (!(row > lastRow))
                    while (true)
                    {
                        int kind, lastKind;
                        lastKind = SpeciesCount;
                        kind = 1;
                        if (!(kind > lastKind))
                            while (true)
                            {
                                // Peaks only rise; an extinct species keeps its old maxima.
                                if (stat[row].NullBasedArray[kind - 1] > statmax[row].NullBasedArray[kind - 1])
                                    statmax[row].NullBasedArray[kind - 1] = stat[row].NullBasedArray[kind - 1];
                                if (!(kind < lastKind))
                                    break;
                                kind++;
                            }
                        if (!(row < lastRow))
                            break;
                        row++;
                    }
            }
            // Grass minimum and maximum over the whole run.
            if (sttrava > stmax)
                stmax = sttrava;
            if (sttrava < stmin)
                stmin = sttrava;
            GraphABC.GraphABC.TextOut(805, 20, "Статистика:");
            GraphABC.GraphABC.TextOut(805, 40, "Время: " + PABCSystem.PABCSystem.IntToStr(Days) + "д. - " + PABCSystem.PABCSystem.IntToStr(Hours) + ":" + PABCSystem.PABCSystem.IntToStr(Minutes) + ":" + PABCSystem.PABCSystem.IntToStr(Seconds) + "         ");
            GraphABC.GraphABC.TextOut(805, 80, "Трава: " + PABCSystem.PABCSystem.IntToStr(sttrava) + "         ");
            GraphABC.GraphABC.TextOut(805, 100, "мин/мкс: " + PABCSystem.PABCSystem.IntToStr(stmin) + " / " + PABCSystem.PABCSystem.IntToStr(stmax) + "         ");
            shown = 0;
            item = 0;
            {
                int lastSpecies = SpeciesCount;
                item = 1;
                if (!(item > lastSpecies))
                    while (true)
                    {
                        // Only living species get rows, and at most 14 of them, since shown is
                        // checked at 13 before it is raised.
                        if (shown <= 13 && stat[1].NullBasedArray[item - 1] > 0)
                        {
                            shown++;
                            GraphABC.GraphABC.Brush().Color = colors[item - 1];
                            // Each row is 40 pixels tall; the first takes y 140 for the name and y
                            // 160 for the figures, and spaces are drawn over a colour swatch.
                            GraphABC.GraphABC.TextOut(805, 120 + (shown - 1) * 40 + 20, "  ");
                            GraphABC.GraphABC.Brush().Color = GraphABC.GraphABC.RGB(255, 255, 255);
                            GraphABC.GraphABC.TextOut(825, 120 + (shown - 1) * 40 + 20, names[item - 1] + "________________________________________________________________");
                            GraphABC.GraphABC.TextOut(825, 120 + (shown - 1) * 40 + 40, "      n= " + PABCSystem.PABCSystem.IntToStr(stat[1].NullBasedArray[item - 1]) + "  (" + PABCSystem.PABCSystem.IntToStr(statmax[1].NullBasedArray[item - 1]) + ")   ;  m= " + PABCSystem.PABCSystem.IntToStr(stat[2].NullBasedArray[item - 1]) + "  (" + PABCSystem.PABCSystem.IntToStr(statmax[2].NullBasedArray[item - 1]) + ")____________________________________");
                        }
                        if (!(item < lastSpecies))
                            break;
                        item++;
                    }
            }
            {
                int lastLine = 14;
                // Blanks every row slot from the next free one down to slot 15, writing over text
                // left by species that have since died out; with 3 shown, blanking starts at y
                // 260.
                item = shown;
                if (!(item > lastLine))
                    while (true)
                    {
                        GraphABC.GraphABC.Brush().Color = GraphABC.GraphABC.RGB(255, 255, 255);
                        GraphABC.GraphABC.TextOut(805, 120 + item * 40 + 20, "_____________________________________________");
                        GraphABC.GraphABC.TextOut(805, 120 + item * 40 + 40, "_____________________________________________");
                        if (!(item < lastLine))
                            break;
                        item++;
                    }
            }
        }

        /// <summary>
        /// Shown handler of the startup form: sets the species count from the command line, places
        /// one bacterium of mass 20 per parameter at a random cell, records its colour and a name
        /// stripped from the parameter, then ends the form's message loop.
        /// </summary>
        public static void myShown(object sender, System.EventArgs e)
        {
            // SpeciesCount and the names and colors arrays are set only here, which runs after
            // RunSimulation has reset statmax.
            SpeciesCount = PABCSystem.PABCSystem.ParamCount();
            System.Array.Resize(ref names, SpeciesCount);
            {
                int index = 0;
                while (true)
                {
                    if (index >= SpeciesCount)
                        break;
                    // Fills every empty name slot with an empty string before the real names are
                    // written below.
                    if (names[index] == null || names[index] == "")
                        names[index] = "";
                    index++;
                }
            }
            System.Array.Resize(ref colors, SpeciesCount);
            {
                int species;
                int lastSpecies = PABCSystem.PABCSystem.ParamCount();
                species = 1;
                if (!(species > lastSpecies))
                    while (true)
                    {
                        // Random(razmer) + 1 gives 1 to 60, always inside the field.
                        x = PABCSystem.PABCSystem.Random(razmer) + 1;
                        y = PABCSystem.PABCSystem.Random(razmer) + 1;
                        // The species number becomes the rassa, and the parameter string is handed
                        // to the constructor.
                        givnost[x].NullBasedArray[y + 2] = new bactery(x, y, species, 20, PABCSystem.PABCSystem.ParamStr(species));
                        colors[species - 1] = givnost[x].NullBasedArray[y + 2].color;
                        names[species - 1] = PABCSystem.PABCSystem.ParamStr(species);
                        // Removes each leading path part up to and including a directory
                        // separator, so "bots/alpha.txt" becomes "alpha.txt".
                        while (true)
                        {
                            if (!(PABCSystem.PABCSystem.Pos(System.IO.Path.DirectorySeparatorChar.ToString(), names[species - 1]) > 0))
                                break;
                            PABCSystem.PABCSystem.Delete(ref names[species - 1], 1, PABCSystem.PABCSystem.Pos(System.IO.Path.DirectorySeparatorChar.ToString(), names[species - 1]));
                        }
                        // Then drops everything from the first dot onward, leaving "alpha".
                        PABCSystem.PABCSystem.Delete(ref names[species - 1], PABCSystem.PABCSystem.Pos(".", names[species - 1]), PABCSystem.PABCSystem.Length(names[species - 1]));
                        drawcell(x, y);
                        // Makes Application.Run in RunSimulation return once this handler ends, so
                        // the simulation loop can start; with no parameters this line never runs.
                        System.Windows.Forms.Application.ExitThread();
                        if (!(species < lastSpecies))
                            break;
                        species++;
                    }
            }
        }

        /// <summary>
        /// Sets up the window, clears the grids with their margin, seeds grass and growth timers,
        /// draws every cell, runs the startup form that seeds bacteria and then loops forever over
        /// growth, statistics and bacterium turns.
        /// </summary>
        public static void RunSimulation()
        {
            stmax = 0;
            // Starting at the largest int lets the first grass total become the minimum.
            stmin = int.MaxValue;
            System.Windows.Forms.Form form;
            {
                int row;
                int lastRow = 2;
                row = 1;
                if (!(row > lastRow))
                    while (true)
                    {
                        int kind, lastKind;
                        // SpeciesCount is still its previous value here, since myShown sets it
                        // later; on a first run it is 0 and this loop body is skipped.
                        lastKind = SpeciesCount;
                        kind = 1;
                        if (!(kind > lastKind))
                            while (true)
                            {
                                statmax[row].NullBasedArray[kind - 1] = 0;
                                if (!(kind < lastKind))
                                    break;
                                kind++;
                            }
                        if (!(row < lastRow))
                            break;
                        row++;
                    }
            }
            // Drawing scale: 13-pixel cells in an 800-pixel field.
            colormn = 5;
            CellWidth = 13;
            CellHeight = CellWidth;
            GraphABC.GraphABC.Window().Height = WindowHeight;
            // The window is 1000 wide so that the statistics at x = 805 fit right of the 780-pixel
            // field.
            GraphABC.GraphABC.Window().Width = 1000;
            GraphABC.GraphABC.Window().Left = 10;
            GraphABC.GraphABC.Window().Top = 10;
            PABCSystem.PABCSystem.Randomize();
            {
                // Clears x and y from -2 to 63, the whole margin around cells 1 to 60, so near and
                // medium offsets from edge cells read null.
                int lastX = 63;
                x = -2;
                if (!(x > lastX))
                    while (true)
                    {
                        int lastY = 63;
                        y = -2;
                        if (!(y > lastY))
                            while (true)
                            {
                                givnost[x].NullBasedArray[y + 2] = null;
                                if (!(y < lastY))
                                    break;
                                y++;
                            }
                        if (!(x < lastX))
                            break;
                        x++;
                    }
            }
            {
                int lastX = 63;
                x = -2;
                if (!(x > lastX))
                    while (true)
                    {
                        int lastY = 63;
                        y = -2;
                        if (!(y > lastY))
                            while (true)
                            {
                                trava[x].NullBasedArray[y + 2] = 0;
                                if (!(y < lastY))
                                    break;
                                y++;
                            }
                        if (!(x < lastX))
                            break;
                        x++;
                    }
            }
            {
                // Starting grass is Random(maxtrava), 0 to 49 per playing cell; the margin stays
                // 0.
                int lastX = razmer;
                x = 1;
                if (!(x > lastX))
                    while (true)
                    {
                        int lastY = razmer;
                        y = 1;
                        if (!(y > lastY))
                            while (true)
                            {
                                trava[x].NullBasedArray[y + 2] = PABCSystem.PABCSystem.Random(maxtrava);
                                if (!(y < lastY))
                                    break;
                                y++;
                            }
                        if (!(x < lastX))
                            break;
                        x++;
                    }
            }
            {
                int lastX = razmer;
                x = 1;
                if (!(x > lastX))
                    while (true)
                    {
                        int lastY = razmer;
                        y = 1;
                        if (!(y > lastY))
                            while (true)
                            {
                                // Starting growth waits of 0 to 9 spread the first growth over
                                // different ticks.
                                travawait[x].NullBasedArray[y - 1] = PABCSystem.PABCSystem.Random(rosttravy);
                                if (!(y < lastY))
                                    break;
                                y++;
                            }
                        if (!(x < lastX))
                            break;
                        x++;
                    }
            }
            {
                int lastX = razmer;
                x = 1;
                if (!(x > lastX))
                    while (true)
                    {
                        int lastY = razmer;
                        y = 1;
                        if (!(y > lastY))
                            while (true)
                            {
                                // Every view rectangle must exist before the form runs, because
                                // myShown calls drawcell.
                                drawcellfirst(x, y);
                                if (!(y < lastY))
                                    break;
                                y++;
                            }
                        if (!(x < lastX))
                            break;
                        x++;
                    }
            }
            // Application.Run blocks until myShown calls ExitThread, and only then does the main
            // loop begin.
            form = new System.Windows.Forms.Form();
            form.Shown += new System.EventHandler(myShown);
            System.Windows.Forms.Application.Run(form);
            while (true)
            {
                time++;
                // The wrap keeps time bounded; only time % rosttravy is read.
                if (time > 100000)
                    time = 0;
                // Statistics are printed on every tenth tick, the same ticks on which grass grows.
                if (time % rosttravy == 0)
                {
                    printstat();
                }
                {
                    int lastX = razmer;
                    x = 1;
                    if (!(x > lastX))
                        while (true)
                        {
                            int lastY = razmer;
                            y = 1;
                            if (!(y > lastY))
                            {
                                while (true)
                                {
                                    // A cell below maxtrava loses one wait per growth pass; a wait
                                    // set to N needs N + 1 passes to go below 0, so after a
                                    // regrowth the next unit takes 11 to 25 passes, that is 110 to
                                    // 250 ticks.
                                    if (time % rosttravy == 0)
                                        if (trava[x].NullBasedArray[y + 2] < maxtrava)
                                        {
                                            travawait[x].NullBasedArray[y - 1] = travawait[x].NullBasedArray[y - 1] - 1;
                                            if (travawait[x].NullBasedArray[y - 1] < 0)
                                            {
                                                trava[x].NullBasedArray[y + 2] = trava[x].NullBasedArray[y + 2] + 1;
                                                // The new wait is rosttravy plus Random(15), 10 to
                                                // 24, and the cell is repainted to show its new
                                                // green.
                                                travawait[x].NullBasedArray[y - 1] = rosttravy + PABCSystem.PABCSystem.Random(15);
                                                drawcell(x, y);
                                            }
                                        }
                                    if (!(y < lastY))
                                        break;
                                    y++;
                                }
                            }
                            if (!(x < lastX))
                                break;
                            x++;
                        }
                }
                {
                    int lastX = razmer;
                    x = 1;
                    if (!(x > lastX))
                        while (true)
                        {
                            int lastY = razmer;
                            y = 1;
                            if (!(y > lastY))
                            {
                                while (true)
                                {
                                    // Occupied cells act in x-then-y order within one tick, so
                                    // earlier cells move, eat and attack first.
                                    if (givnost[x].NullBasedArray[y + 2] != null)
                                        think(x, y);
                                    if (!(y < lastY))
                                        break;
                                    y++;
                                }
                            }
                            if (!(x < lastX))
                                break;
                            x++;
                        }
                }
            }
        }

        /// <summary>
        /// One-time setup of the runtime libraries: marks the program as non-console, sets the
        /// locale entries and runs each library unit's Init.
        /// </summary>
        public static void InitializeRuntime()
        {
            // Without this guard a second call would Add the locale keys again.
            if (!IsInitialized)
            {
                IsInitialized = true;
                PABCSystem.PABCSystem.IsConsoleApplication = false;
                PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
                PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
                PABCSystem_implementation______.PABCSystem_implementation______.Init();
                GraphABCHelper_implementation______.GraphABCHelper_implementation______.Init();
                GraphABC_implementation______.GraphABC_implementation______.Init();
                ABCObjects_implementation______.ABCObjects_implementation______.Init();
            }
        }

        /// <summary>
        /// Creates any missing grid; RunSimulation and every per-cell method index these grids
        /// without null checks, so this must run before them.
        /// </summary>
        public static void EnsureCollections()
        {
            if (stat == null)
                stat = new StatGrid();
            if (statmax == null)
                statmax = new StatGrid();
            if (travawait == null)
                travawait = new WaitGrid();
            if (trava == null)
                trava = new GrassGrid();
            if (givnost == null)
                givnost = new BacteriaGrid();
            if (CellViews == null)
                CellViews = new ViewGrid();
        }
    }
}
