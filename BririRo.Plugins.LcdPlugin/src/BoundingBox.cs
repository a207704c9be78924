using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Shared drawing and hit-test helpers for selected items on the layout surface; every member
    /// is static.
    /// </summary>
    internal class BoundingBox
    {
        /// <summary>
        /// Draw a bounding box around an object with LT, RT, LB, RB targeting
        /// spots
        /// </summary>
        /// <param name="r">Rectangle defining the object</param>
        /// <param name="graphics">target which should be written to</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawBoundingBox(Rectangle r, Graphics graphics)
        {
        }

        /// <summary>
        /// Draw a bounding box around an object with LT, RT, LB, RB targeting
        /// spots
        /// </summary>
        /// <param name="r">Rectangle defining the object</param>
        /// <param name="graphics">target which should be written to</param>
        /// <param name="Rotation">Angle of rotation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawBoundingBox(Rectangle r, Graphics graphics, int Rotation)
        {
        }

        /// <summary>
        /// Draw a bounding box around an object with LT, RT, LB, RB targeting
        /// spots
        /// </summary>
        /// <param name="r">Rectangle defining the object</param>
        /// <param name="graphics">target which should be written to</param>
        /// <param name="color">color to use</param>
        /// <param name="HotSpots">Should the 4 corner spots be shown?</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawBoundingBox(Rectangle r, Graphics graphics, Color color, bool HotSpots)
        {
        }

        /// <summary>
        /// Draw a bounding box around an object with LT, RT, LB, RB targeting
        /// spots
        /// </summary>
        /// <param name="r">Rectangle defining the object</param>
        /// <param name="graphics">target which should be written to</param>
        /// <param name="color">color to use</param>
        /// <param name="HotSpots">Should the 4 corner spots be shown?</param>
        /// <param name="Rotation">Angle of rotation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawBoundingBox(Rectangle r, Graphics graphics, Color color, bool HotSpots, int Rotation)
        {
        }

        /// <summary>
        /// Test the mouse cursor position against an item
        /// </summary>
        /// <param name="r">Overall bounding rectange</param>
        /// <param name="r1">Actual used rectange, to be accuarate</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HitTestItem HitTest(Rectangle r, Rectangle r1)
        {
            // HitTest compares a mouse position against the overall rectangle r and the tighter
            // rectangle r1 that the item actually uses.
            return default;
        }

        /// <summary>
        /// Test the mouse cursor position against an item
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HitTestItem HitTest(Rectangle r, bool checkSpots, int x, int y, int rotation)
        {
            // This overload takes the cursor at x, y and the item's rotation; checkSpots says
            // whether the four corner spots are tested as well as the body.
            return default;
        }
    }
}
