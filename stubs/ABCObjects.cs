// Stand-in for the PascalABC.NET runtime's ABCObjects unit, which no registry serves:
// a filled rectangle drawn into GraphABC's picture.
using System.Drawing;

namespace ABCObjects
{
    public class RectangleABC
    {
        Rectangle bounds;

        public RectangleABC(int x, int y, int w, int h, Color color)
        {
            bounds = new Rectangle(x, y, w, h);
            Color = color;
        }

        public Color Color
        {
            set
            {
                GraphABC.GraphABC.Draw(g =>
                {
                    using (SolidBrush fill = new SolidBrush(value))
                        g.FillRectangle(fill, bounds);
                });
            }
        }
    }
}

namespace ABCObjects_implementation______
{
    public static class ABCObjects_implementation______
    {
        // The unit's initializer: nothing to set up in the stand-in.
        public static void Init()
        {
        }
    }
}
