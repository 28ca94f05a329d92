/*
 * Maps each form type to a small icon drawn as path markup inside a 16 by 16 box; the toolbox
 * template binds this markup to a Path.
 */
using QuabeRa.Core.Enums;

namespace QuabeRa.Model.Helper
{
    public static class GalleryHelper
    {
        /// <summary>A 16x16 icon of the form type as WPF path markup (a string, so items load without WPF).</summary>
        public static string GetFormGeometry(FormObjectType type)
        {
            switch (type)
            {
                // Grid is a square crossed by two horizontal lines and one vertical line.
                case FormObjectType.Grid: return "M0,0 H16 V16 H0 Z M0,5 H16 M0,10 H16 M5,0 V16";
                case FormObjectType.ListDetail: return "M0,0 H16 V16 H0 Z M6,0 V16 M0,5 H6 M0,10 H6";
                case FormObjectType.Modal: return "M2,2 H14 V14 H2 Z M2,5 H14";
                case FormObjectType.Report: return "M2,0 H11 L14,3 V16 H2 Z M4,6 H12 M4,9 H12 M4,12 H10";
                // Export is a box with an arrow leaving it to the right; Import is a box with an
                // arrow entering it from the left.
                case FormObjectType.Export: return "M0,0 H9 V16 H0 Z M6,8 H16 M12,4 L16,8 L12,12";
                case FormObjectType.Import: return "M7,0 H16 V16 H7 Z M0,8 H10 M6,4 L10,8 L6,12";
                case FormObjectType.Line: return "M0,16 L16,0";
                case FormObjectType.Polygon: return "M8,0 L16,6 L13,16 H3 L0,6 Z";
                case FormObjectType.Rectangle: return "M0,3 H16 V13 H0 Z";
                case FormObjectType.Triangle: return "M8,0 L16,16 H0 Z";
                // Any other type gets a page outline with three text lines.
                default: return "M0,0 H16 V16 H0 Z M3,4 H13 M3,8 H13 M3,12 H9";
            }
        }
    }
}
