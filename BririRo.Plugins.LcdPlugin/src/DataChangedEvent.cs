/*
 * Specializes CoreEvent for data changes and overrides ToString to give its own text.
 */
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.LcdPlugin
{
    internal class DataChangedEvent : CoreEvent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
    }
}
