/*
 * Starting grip levels, from ACEVO_GREEN as 0 to ACEVO_OPTIMUM as 2.
 */
namespace BririRo.Plugins.AssettoCorsaEvo
{
    public enum ACEVO_STARTING_GRIP
    {
        ACEVO_GREEN = 0,
        ACEVO_FAST,
        ACEVO_OPTIMUM,
    }
}
