/*
 * Defines the wire layout that the WRC2023 reader marshals each datagram onto. The reader pins the
 * receive buffer and copies its bytes into a new Data with Marshal.PtrToStructure, so the order,
 * types and packing of these fields are the packet format. With Pack = 1 the marshalled size is
 * 217 bytes: 49 floats of 4 bytes, 5 one-byte fields counting the bool, and 2 doubles of 8. The
 * reader skips any shorter datagram.
 */
using System.Runtime.InteropServices;

namespace BririRo.Plugins.Simulators.WRC2023
{
    /// <summary>
    /// One telemetry snapshot held as plain public fields. All of them start at zero or false until
    /// values are stored. A datagram carries these channels in this order, packed, little-endian,
    /// the flag in one byte (a custom packet structure of the game's telemetry configuration).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal class Data
    {
        public float shiftlights_rpm_start = 0f;
        public float shiftlights_rpm_end = 0f;
        /// <summary>
        /// The plugin compares vehicle_gear_index with this field and the next one to report
        /// neutral as 0 and reverse as -1, so these indices are read from each packet.
        /// </summary>
        public byte vehicle_gear_index_neutral = 0;
        public byte vehicle_gear_index_reverse = 0;
        public byte vehicle_gear_maximum = 0;
        public float vehicle_engine_rpm_max = 0;
        public float vehicle_engine_rpm_idle = 0;
        /// <summary>
        /// Eight bytes wide. The plugin divides by it for stage progress and treats zero or less as
        /// 0%.
        /// </summary>
        public double stage_length = 0;

        public float game_delta_time = 0;

        public float shiftlights_fraction = 0;
        /// <summary>
        /// Marshals the bool as one byte. The default four-byte BOOL would grow the layout to 220
        /// bytes and shift every later field.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool shiftlights_rpm_valid = false;
        public byte vehicle_gear_index = 0;
        /// <summary>
        /// The plugin multiplies this by 3.6 to report km/h, e.g. 25 → 90.
        /// </summary>
        public float vehicle_speed = 0;
        public float vehicle_transmission_speed = 0;

        public float vehicle_position_x = 0;
        public float vehicle_position_y = 0;
        public float vehicle_position_z = 0;
        public float vehicle_velocity_x = 0;
        public float vehicle_velocity_y = 0;
        public float vehicle_velocity_z = 0;
        public float vehicle_acceleration_x = 0;
        public float vehicle_acceleration_y = 0;
        public float vehicle_acceleration_z = 0;
        public float vehicle_left_direction_x = 0;
        public float vehicle_left_direction_y = 0;
        public float vehicle_left_direction_z = 0;
        public float vehicle_forward_direction_x = 0;
        public float vehicle_forward_direction_y = 0;
        public float vehicle_forward_direction_z = 0;
        public float vehicle_up_direction_x = 0;
        public float vehicle_up_direction_y = 0;
        public float vehicle_up_direction_z = 0;
        public float vehicle_hub_position_bl = 0;
        public float vehicle_hub_position_br = 0;
        public float vehicle_hub_position_fl = 0;
        public float vehicle_hub_position_fr = 0;
        public float vehicle_hub_velocity_bl = 0;
        public float vehicle_hub_velocity_br = 0;
        public float vehicle_hub_velocity_fl = 0;
        public float vehicle_hub_velocity_fr = 0;
        public float vehicle_cp_forward_speed_bl = 0;
        public float vehicle_cp_forward_speed_br = 0;
        public float vehicle_cp_forward_speed_fl = 0;
        public float vehicle_cp_forward_speed_fr = 0;
        public float vehicle_brake_temperature_bl = 0;
        public float vehicle_brake_temperature_br = 0;
        public float vehicle_brake_temperature_fl = 0;
        public float vehicle_brake_temperature_fr = 0;
        public float vehicle_engine_rpm_current = 0;
        /// <summary>
        /// The plugin multiplies this and the next two pedal values by 100, e.g. 0.5 → 50%.
        /// </summary>
        public float vehicle_throttle = 0;
        public float vehicle_brake = 0;
        public float vehicle_clutch = 0;
        public float vehicle_steering = 0;
        /// <summary>
        /// The plugin reports the handbrake as on for any value above zero.
        /// </summary>
        public float vehicle_handbrake = 0;
        public float stage_current_time = 0;
        /// <summary>
        /// Last field: it ends at byte 217, the minimum datagram length the reader accepts.
        /// </summary>
        public double stage_current_distance = 0;
    }
}
