/*
 * Declares two enumerations, one of brush fill styles and one of font styles.
 */
using System.Drawing.Drawing2D;

namespace GraphABC
{
    public enum BrushStyleType
    {
        bsSolid,
        bsClear,
        bsHatch,
        bsGradient, 
        bsNone,
    }

    
    /// <summary>
    /// Gives every mix of bold, italic and underline its own member.
    /// </summary>
    public enum FontStyleType
    {
        fsNormal,
        fsBold,
        fsItalic,
        fsBoldItalic,
        fsUnderline,
        fsBoldUnderline,
        fsItalicUnderline,
        fsBoldItalicUnderline,
    }

}
