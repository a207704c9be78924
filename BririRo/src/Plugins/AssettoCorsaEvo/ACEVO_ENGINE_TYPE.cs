/*
 * Engine kinds: internal combustion is 0 and electric motor is 1.
 */
namespace BririRo.Plugins.AssettoCorsaEvo
{
    public enum ACEVO_ENGINE_TYPE
    {
        ACEVO_INTERNAL_COMBUSTION = 0,
        ACEVO_ELECTRIC_MOTOR,
    }
}
