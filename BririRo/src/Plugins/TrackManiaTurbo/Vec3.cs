/*
 * Three floats x, y, z, used for angles, positions and velocities.
 */
namespace BririRo.Plugins.TrackManiaTurbo;

internal struct Vec3
{
	public float x;

	public float y;

	public float z;
}
