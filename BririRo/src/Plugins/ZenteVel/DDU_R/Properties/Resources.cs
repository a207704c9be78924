using System.Drawing;

namespace BririRo.Plugins.ZenteVel.DDU_R.Properties
{
    /// <summary>
    /// The button images of the DDU R condition rows: blank placeholders, made in code.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Copy => new Bitmap(16, 16);

        internal static Bitmap Mini_Up => new Bitmap(16, 16);

        internal static Bitmap Mini_Down => new Bitmap(16, 16);

        internal static Bitmap Excluir => new Bitmap(16, 16);

        internal static Bitmap Editar => new Bitmap(16, 16);
    }
}
