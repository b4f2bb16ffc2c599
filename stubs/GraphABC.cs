// Stand-in for the PascalABC.NET runtime's GraphABC unit, which no registry serves: drawing goes,
// under a lock, into an off-screen picture that a window on a thread of its own shows and refreshes.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GraphABC
{
    public class GraphABCBrush
    {
        public Color Color = Color.White;
    }

    public class GraphABCWindow
    {
        public int Width
        {
            set { GraphABC.Resize(value, GraphABC.Picture.Height); }
        }

        public int Height
        {
            set { GraphABC.Resize(GraphABC.Picture.Width, value); }
        }

        public int Left
        {
            set { GraphABC.OnWindow(form => form.Left = value); }
        }

        public int Top
        {
            set { GraphABC.OnWindow(form => form.Top = value); }
        }
    }

    public static class GraphABC
    {
        internal static readonly object Sync = new object();
        internal static Bitmap Picture = new Bitmap(640, 480);
        internal static Form WindowForm;
        static readonly GraphABCBrush brush = new GraphABCBrush();
        static readonly GraphABCWindow window = new GraphABCWindow();
        static readonly Font font = new Font(FontFamily.GenericSansSerif, 8);
        static readonly StringFormat format = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);

        public static Color RGB(int r, int g, int b)
        {
            return Color.FromArgb(r, g, b);
        }

        public static GraphABCBrush Brush()
        {
            return brush;
        }

        public static GraphABCWindow Window()
        {
            return window;
        }

        // s in black on the brush's colour, its top left corner at (x, y).
        public static void TextOut(int x, int y, string s)
        {
            Draw(g =>
            {
                SizeF size = g.MeasureString(s, font, PointF.Empty, format);
                using (SolidBrush back = new SolidBrush(brush.Color))
                    g.FillRectangle(back, x, y, size.Width, size.Height);
                g.DrawString(s, font, Brushes.Black, x, y, format);
            });
        }

        internal static void Draw(Action<Graphics> paint)
        {
            lock (Sync)
                using (Graphics g = Graphics.FromImage(Picture))
                    paint(g);
        }

        internal static void Resize(int width, int height)
        {
            lock (Sync)
            {
                Bitmap old = Picture;
                Picture = new Bitmap(width, height);
                Draw(g =>
                {
                    g.Clear(Color.White);
                    g.DrawImageUnscaled(old, 0, 0);
                });
                old.Dispose();
            }
            OnWindow(form => form.ClientSize = new Size(width, height));
        }

        internal static void OnWindow(Action<Form> change)
        {
            if (WindowForm != null)
                WindowForm.Invoke((Action)(() => change(WindowForm)));
        }
    }

    class PictureForm : Form
    {
        public PictureForm()
        {
            DoubleBuffered = true;
            Text = Application.ProductName;
            ClientSize = GraphABC.Picture.Size;
            System.Windows.Forms.Timer refresh = new System.Windows.Forms.Timer { Interval = 50 };
            refresh.Tick += (sender, e) => Invalidate();
            refresh.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (GraphABC.Sync)
                e.Graphics.DrawImageUnscaled(GraphABC.Picture, 0, 0);
        }
    }
}

namespace GraphABCHelper_implementation______
{
    public static class GraphABCHelper_implementation______
    {
        // The unit's initializer: nothing to set up in the stand-in.
        public static void Init()
        {
        }
    }
}

namespace GraphABC_implementation______
{
    public static class GraphABC_implementation______
    {
        // Opens the graphics window on a thread of its own, with its own message loop, and returns
        // once it is up. Closing it ends the program.
        public static void Init()
        {
            ManualResetEvent up = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                GraphABC.PictureForm form = new GraphABC.PictureForm();
                form.Shown += (sender, e) =>
                {
                    GraphABC.GraphABC.WindowForm = form;
                    up.Set();
                };
                Application.Run(form);
                Environment.Exit(0);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            up.WaitOne();
        }
    }
}
