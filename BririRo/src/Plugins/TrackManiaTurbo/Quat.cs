/*
 * Holds a quaternion as four floats laid out w, x, y, z.
 */
namespace BririRo.Plugins.TrackManiaTurbo;

internal struct Quat
{
	public float w;

	public float x;

	public float y;

	public float z;
}
