/*
 * Exercises the simulation through its static state. Each test either runs the program on a
 * background thread for some ticks with species files on the command line, or builds an empty
 * field, places bacteria and grass directly and calls one step such as think, attack or Move. All
 * of this state is shared between tests, so Run and EmptyField end by calling EnsureCollections,
 * which the tests rely on to rebuild each collection they set to null. Results are checked both in
 * the fields of the bacteria and grids and in the pixels of the GraphABC picture, read under its
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using lifeisfree;
using Xunit;
using static lifeisfree.lifeisfree;

public class LifeTests
{
    /// <summary>
    /// Paths of species files under the test output folder; each file name without its extension
    /// becomes the species name, as the second test checks.
    /// </summary>
    static readonly string Red = Species("red");
    static readonly string Blue = Species("blue");

    static string Species(string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "species", name + ".txt");
    }

    // Starts the program as Main does, with these species on the command line, for at least this many
    // ticks; pulling the statistics grid away then ends the endless loop at its next printstat.
    static void Run(int ticks, params string[] species)
    {
        // Element 0 is the program's own name, so ParamCount gives the number of species files.
        PABCSystem.PABCSystem.ParamList = new List<string> { "lifeisfree.exe" };
        PABCSystem.PABCSystem.ParamList.AddRange(species);
        InitializeRuntime();
        EnsureCollections();
        // time is the program's tick counter. With ticks 0 the wait below ends at once, so the
        // simulation stops at the first printstat it reaches.
        int end = time + ticks;
        Thread simulation = new Thread(() =>
        {
            // The NullReferenceException from the pulled statistics grid is the expected way out
            // and is swallowed here; other exceptions are not caught.
            try
            {
                RunSimulation();
            }
            catch (NullReferenceException)
            {
            }
        });
        simulation.IsBackground = true;
        simulation.Start();
        // Polls about once a millisecond and gives up after 10000 polls or once the simulation
        // thread has died, so a stuck program cannot hold the test here.
        for (int waited = 0; time < end && simulation.IsAlive && waited < 10000; waited++)
            Thread.Sleep(1);
        stat = null;
        // Fails the test if the simulation has not ended within 10 seconds of losing the grid.
        Assert.True(simulation.Join(10000));
        // Rebuilds stat, set to null above, for the assertions and for later tests.
        EnsureCollections();
    }

    // The field as the program lays it out, then emptied of bacteria and grass.
    static void EmptyField()
    {
        Run(0, Red);
        // Dropping both grids lets EnsureCollections make new ones, which the tests expect to hold
        // no bacteria and no grass.
        givnost = null;
        trava = null;
        EnsureCollections();
    }

    static bactery Put(int x, int y, string species, int rassa, int massa)
    {
        // Writes straight into the grid, replacing whatever was there, with y shifted by 2 onto
        // the zero-based array; nothing is drawn.
        return givnost[x].NullBasedArray[y + 2] = new bactery(x, y, rassa, massa, species);
    }

    static bactery At(int x, int y)
    {
        return givnost[x].NullBasedArray[y + 2];
    }

    // What the window shows at a pixel, and at the middle of a cell.
    static int Shown(int px, int py)
    {
        lock (GraphABC.GraphABC.Sync)
            return GraphABC.GraphABC.Picture.GetPixel(px, py).ToArgb();
    }

    static int Cell(int x, int y)
    {
        // Cells count from 1, so cell (1, 1) is read at (CellWidth / 2, CellHeight / 2).
        return Shown((x - 1) * CellWidth + CellWidth / 2, (y - 1) * CellHeight + CellHeight / 2);
    }

    static int Grass(int x, int y)
    {
        // Green only, its level the grass amount times colormn, cast to a byte.
        return Color.FromArgb(0, (byte)(trava[x].NullBasedArray[y + 2] * colormn), 0).ToArgb();
    }

    [Fact]
    public void Start_opens_the_window_with_the_field_of_grass_and_the_statistics_panel()
    {
        Run(20, Red);
        Assert.Equal(new Size(1000, 800), GraphABC.GraphABC.WindowForm.ClientSize);
        for (int x = 1; x <= razmer; x++)
            for (int y = 1; y <= razmer; y++)
                if (At(x, y) == null)
                    Assert.Equal(Grass(x, y), Cell(x, y));
        bool text = false;
        // Some pixel of row 28 between x 805 and 899 must differ from white, the text of the
        // statistics panel.
        for (int px = 805; px < 900; px++)
            text |= Shown(px, 28) != Color.White.ToArgb();
        Assert.True(text);
    }

    [Fact]
    public void Each_species_file_becomes_one_bacterium_of_its_colour_named_after_the_file()
    {
        EmptyField();
        PABCSystem.PABCSystem.ParamList = new List<string> { "lifeisfree.exe", Red, Blue };
        System.Windows.Forms.Form form = new System.Windows.Forms.Form();
        form.Shown += new EventHandler(myShown);
        // Application.Run returns only when this form closes, so the checks below see what myShown
        // did in the form's Shown event.
        System.Windows.Forms.Application.Run(form);
        Assert.Equal(2, SpeciesCount);
        // In command-line order.
        Assert.Equal(new[] { "red", "blue" }, names);
        Assert.Equal(Color.FromArgb(230, 40, 40).ToArgb(), colors[0].ToArgb());
        int found = 0;
        for (int x = 1; x <= razmer; x++)
            for (int y = 1; y <= razmer; y++)
                if (At(x, y) != null)
                {
                    found++;
                    bactery b = At(x, y);
                    Assert.Equal(20, b.massa);
                    // rassa counts species from 1, so colors is indexed with rassa - 1.
                    Assert.Equal(colors[b.rassa - 1].ToArgb(), Cell(x, y));
                    if (b.rassa == 1)
                    {
                        // The first species' seven skills and its nine weights for option 6.
                        Assert.Equal(new[] { 10, 100, 30, 50, 60, 80, 40 }, b.skills.NullBasedArray);
                        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 0, 40 }, b.logic[6].NullBasedArray);
                        Assert.False(b.waiting == null);
                        Assert.True(b.waiting != null);
                    }
                }
        Assert.Equal(2, found);
    }

    [Fact]
    public void Grass_regrows_every_ten_ticks_and_its_cell_is_redrawn()
    {
        Run(20, Red);
        int regrown = 0;
        for (int x = 1; x <= razmer; x++)
            for (int y = 1; y <= razmer; y++)
                if (travawait[x].NullBasedArray[y - 1] >= rosttravy)
                {
                    regrown++;
                    if (At(x, y) == null)
                        Assert.Equal(Grass(x, y), Cell(x, y));
                }
        Assert.True(regrown > 0);
    }

    [Fact]
    public void Each_tick_every_bacterium_decides_and_acts_and_its_cell_is_redrawn()
    {
        Run(20, Red, Blue);
        int found = 0;
        for (int x = 1; x <= razmer; x++)
            for (int y = 1; y <= razmer; y++)
                if (At(x, y) != null)
                {
                    found++;
                    // delo holds the chosen action, one of the six options that logic weighs.
                    Assert.InRange(At(x, y).delo, 1, 6);
                    Assert.Equal(At(x, y).color.ToArgb(), Cell(x, y));
                }
        Assert.True(found > 0);
    }

    [Fact]
    public void A_bacterium_alone_on_rich_grass_senses_it_decides_to_eat_and_eats()
    {
        EmptyField();
        // Index 32 is y 30: grass of 50 under the bacterium.
        trava[30].NullBasedArray[32] = 50;
        bactery b = Put(30, 30, Red, 1, 20);
        think(30, 30);
        Assert.Equal(3, b.delo);
        // Eating takes 5 grass, 50 to 45, and gives 1 mass, 20 to 21.
        Assert.Equal(21, b.massa);
        Assert.Equal(45, trava[30].NullBasedArray[32]);
        Assert.Equal(1, b.waiting.NullBasedArray[0]);
    }

    [Fact]
    public void The_statistics_panel_counts_each_living_species_and_keeps_the_maxima()
    {
        EmptyField();
        // Clearing statmax lets EnsureCollections start the maxima afresh, so earlier runs do not
        // leak into them.
        statmax = null;
        EnsureCollections();
        SpeciesCount = 2;
        names = new[] { "red", "blue" };
        colors = new[] { Color.Red, Color.Blue };
        // The only grass on the field, at (5, 5), so the grass total sttrava is 7.
        trava[5].NullBasedArray[7] = 7;
        Put(10, 10, Red, 1, 20);
        Put(11, 10, Red, 1, 30);
        Put(20, 20, Blue, 2, 25);
        printstat();
        Assert.Equal(7, sttrava);
        // stat[1] holds each species' count and stat[2] its total mass, indexed rassa - 1: red 2
        // and 50 (20 + 30), blue 1 and 25.
        Assert.Equal(new[] { 2, 1 }, new[] { stat[1].NullBasedArray[0], stat[1].NullBasedArray[1] });
        Assert.Equal(new[] { 50, 25 }, new[] { stat[2].NullBasedArray[0], stat[2].NullBasedArray[1] });
        // The first two rows of the panel start with the species colour at y 147 and 187.
        Assert.Equal(Color.Red.ToArgb(), Shown(807, 147));
        Assert.Equal(Color.Blue.ToArgb(), Shown(807, 187));

        // Index 12 is y 10: both red bacteria are removed.
        givnost[10].NullBasedArray[12] = null;
        givnost[11].NullBasedArray[12] = null;
        printstat();
        // Red's count falls to 0 while statmax keeps 2 and 50, and blue moves up to the first row,
        // so only species still alive are listed.
        Assert.Equal(0, stat[1].NullBasedArray[0]);
        Assert.Equal(2, statmax[1].NullBasedArray[0]);
        Assert.Equal(50, statmax[2].NullBasedArray[0]);
        Assert.Equal(Color.Blue.ToArgb(), Shown(807, 147));
    }

    [Fact]
    public void Attack_hits_a_foe_among_the_neighbours_for_at_most_its_mass_and_with_none_moves()
    {
        EmptyField();
        // With this mass the hit takes all of the prey's 7, leaving 0 and not less; the hunter
        // gains only 4 of them.
        bactery hunter = Put(30, 30, Blue, 2, 500000000);
        bactery prey = Put(31, 31, Red, 1, 7);
        prey.skills.NullBasedArray[4] = 100;
        attack(30, 30, 0, 1);
        Assert.Equal(0, prey.massa);
        Assert.Equal(500000004, hunter.massa);
        Assert.Same(hunter, At(30, 30));

        // Index 33 is y 31: the prey's cell is emptied, and the same call then moves the hunter by
        // (0, 1).
        givnost[31].NullBasedArray[33] = null;
        attack(30, 30, 0, 1);
        Assert.Same(hunter, At(30, 31));
    }

    [Fact]
    public void Move_is_refused_off_the_field_and_onto_a_taken_cell_and_redraws_both_cells()
    {
        EmptyField();
        bactery b = Put(1, 1, Red, 1, 20);
        b.stelsbonus = 1;
        // Stepping left from x 1 leaves the field: the move is refused, yet stelsbonus is reset to
        // 0.
        Move(1, 1, -1, 0);
        Assert.Same(b, At(1, 1));
        Assert.Equal(0, b.stelsbonus);
        Put(2, 1, Blue, 2, 20);
        // The cell to the right is taken, so this move is refused too.
        Move(1, 1, 1, 0);
        Assert.Same(b, At(1, 1));

        // A free cell below: the bacterium moves, its old cell shows its grass again and the new
        // one the bacterium's colour.
        Move(1, 1, 0, 1);
        Assert.Null(At(1, 1));
        Assert.Same(b, At(1, 2));
        Assert.Equal(Grass(1, 1), Cell(1, 1));
        Assert.Equal(b.color.ToArgb(), Cell(1, 2));
    }

    [Fact]
    public void Born_gives_the_child_the_parents_species_and_a_quarter_of_its_mass_for_three_times_that()
    {
        EmptyField();
        bactery parent = Put(30, 30, Red, 1, 41);
        // Mass 41: the child gets 41 / 4 = 10 and the parent pays three times that, 41 - 30 = 11.
        Born(30, 30, 1, 0);
        bactery child = At(31, 30);
        Assert.Equal(10, child.massa);
        Assert.Equal(11, parent.massa);
        Assert.Equal(parent.rassa, child.rassa);
        Assert.Equal(parent.skills.NullBasedArray, child.skills.NullBasedArray);
        Assert.Equal(parent.logic[1].NullBasedArray, child.logic[1].NullBasedArray);
        Assert.Equal(parent.color.ToArgb(), Cell(31, 30));

        // Onto the taken cell nothing happens: the child stays and the parent keeps 11.
        Born(30, 30, 1, 0);
        Assert.Same(child, At(31, 30));
        Assert.Equal(11, parent.massa);
    }

    [Fact]
    public void Eating_thin_grass_costs_mass_and_below_mass_1_a_bacterium_dies()
    {
        EmptyField();
        trava[30].NullBasedArray[32] = 5;
        bactery b = Put(30, 30, Red, 1, 1);
        b.delo = 3;
        // Grass of 5 is not eaten but costs 1 mass, 1 to 0, where 50 grass lost 5 in an earlier
        // test.
        stepactiv(30, 30);
        Assert.Equal(0, b.massa);
        Assert.Equal(5, trava[30].NullBasedArray[32]);

        // Mass 0 is below 1, so this step removes the bacterium and its cell shows the grass
        // again.
        stepactiv(30, 30);
        Assert.Null(At(30, 30));
        Assert.Equal(Grass(30, 30), Cell(30, 30));
    }

    [Fact]
    public void Getidea_chooses_the_best_scoring_action_and_side_and_else_eats()
    {
        EmptyField();
        bactery b = Put(30, 30, Red, 1, 50);
        // With every weight zero, getidea falls back to eating, action 3, with dir 0.
        for (int option = 1; option <= 6; option++)
            Array.Clear(b.logic[option].NullBasedArray, 0, 9);
        getidea(30, 30);
        Assert.Equal(3, b.delo);
        Assert.Equal(0, b.dir);

        // Option 1 gets weight 1 against a reading of 10 on side 1, option 5 weight 10 against a
        // reading of 10 on side 2; option 5 on side 2 must win.
        b.logic[1].NullBasedArray[1] = 1;
        b.sensors[1].NullBasedArray[0] = 10;
        b.logic[5].NullBasedArray[5] = 10;
        b.sensors[2].NullBasedArray[4] = 10;
        getidea(30, 30);
        Assert.Equal(5, b.delo);
        Assert.Equal(2, b.dir);
    }

    [Fact]
    public void Fillsensors_counts_grass_kin_and_seen_foes_near_and_far_on_each_side()
    {
        EmptyField();
        bactery me = Put(30, 30, Red, 1, 20);
        me.skills.NullBasedArray[6] = 0;
        // Grass at (30, 30), (30, 31) and (30, 32) is set through index y + 2.
        trava[30].NullBasedArray[32] = 40;
        trava[30].NullBasedArray[33] = 20;
        trava[32].NullBasedArray[34] = 30;
        // One bacterium of the same species and two foes with skills[5] of 200 sit within two
        // cells.
        Put(30, 31, Red, 1, 20);
        Put(31, 30, Blue, 2, 20).skills.NullBasedArray[5] = 200;
        Put(30, 32, Blue, 2, 20).skills.NullBasedArray[5] = 200;
        // A third foe, diagonal, with skills[5] of only 10 and stelsbonus 1.
        bactery hidden = Put(29, 29, Blue, 2, 20);
        hidden.skills.NullBasedArray[5] = 10;
        hidden.stelsbonus = 1;
        fillsensors(30, 30);
        Assert.Equal(new[] { 5, 2, 0 }, new[] { me.nearfood, me.iamsmall, me.iambig });
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 1, 0 }, me.sensors[1].NullBasedArray);
        Assert.Equal(new[] { 0, 1, 0, 0, 1, 0, 0 }, me.sensors[2].NullBasedArray);
        // Sides 3 and 4 read all zero.
        Assert.Equal(new int[7], me.sensors[3].NullBasedArray);
        Assert.Equal(new int[7], me.sensors[4].NullBasedArray);
    }
}
