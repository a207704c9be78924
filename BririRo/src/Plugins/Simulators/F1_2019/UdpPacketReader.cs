using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Timer = System.Threading.Timer;

namespace BririRo.Plugins.Simulators.F1_2019
{
    /// <summary>
    /// Header at the start of every packet, read from byte 0. Field order and types decide its
    /// marshalled size, which sets every per-car offset further on. Packed as on the wire: 23 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PacketHeader
    {
        public UInt16 m_packetFormat;
        public byte m_gameMajorVersion;
        public byte m_gameMinorVersion;
        
        public byte  m_packetVersion;        
        public byte  m_packetId;             
        public ulong m_sessionUID;            
        public float m_sessionTime;           
        public UInt32 m_frameIdentifier;
        public byte  m_playerCarIndex;        
    }

    /// <summary>
    /// One car's telemetry entry. Packets hold one entry per car after the header. The array fields
    /// are indexed by WheelPosition values. Packed as on the wire: 66 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct CarTelemetryData
    {
        public ushort m_speed;                     // Speed of car in kilometres per hour
        public float m_throttle;                  // Amount of throttle applied (0.0 to 1.0)
        public float m_steer;                     // Steering (-1.0 (full lock left) to 1.0 (full lock right))
        public float m_brake;                     // Amount of brake applied (0.0 to 1.0)
        public byte  m_clutch;                    // Amount of clutch applied (0 to 100)
        public sbyte m_gear;                       // Gear selected (1-8, N=0, R=-1)
        public ushort m_engineRPM;                 // Engine RPM
        public byte  m_drs;                       // 0 = off, 1 = on
        public byte  m_revLightsPercent;          // Rev lights indicator (percentage)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public UInt16[] m_brakesTemperature;// Brakes temperature (celsius)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public UInt16[] m_tyresSurfaceTemperature;  // Tyres surface temperature (celsius)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public UInt16[] m_tyresInnerTemperature;    // Tyres inner temperature (celsius)
        public UInt16 m_engineTemperature;         // Engine temperature (celsius)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public float[] m_tyresPressure; // Tyres pressure (PSI)
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] m_surfaceType;    // Driving surface
    }

    /// <summary>
    /// One car's lap entry. The player's entry is found by m_playerCarIndex. Packed as on the wire:
    /// 41 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct LapData
    {
        public float m_lastLapTime;            // Last lap time in seconds
        public float m_currentLapTime;         // Current time around the lap in seconds
        public float m_bestLapTime;     // Best lap time of the session in seconds
        public float m_sector1Time;     // Sector 1 time in seconds
        public float m_sector2Time;     // Sector 2 time in seconds
        public float m_lapDistance;            // Distance vehicle is around current lap in metres
        public float m_totalDistance;   // Total distance travelled in session in metres
        public float m_safetyCarDelta;  // Delta in seconds for safety car
        public byte m_carPosition;     // Car race position
        public byte m_currentLapNum;   // Current lap number
        public byte m_pitStatus;       // 0 = none, 1 = pitting, 2 = in pit area
        public byte m_sector;          // 0 = sector1, 1 = sector2, 2 = sector3
        public byte m_currentLapInvalid;  // Current lap invalid - 0 = valid, 1 = invalid
        public byte m_penalties;          // Accumulated time penalties in seconds to be added
        public byte m_gridPosition;     // Grid position the vehicle started the race in
        public byte m_driverStatus;     // Status of driver - 0 = in garage, 1 = flying lap
                                        // 2 = in lap, 3 = out lap, 4 = on track     
        public byte m_resultStatus;     // Result status - 0 = invalid, 1 = inactive, 2 = active
                                        // 3 = finished, 4 = disqualified, 5 = not classified
                                        // 6 = retired       
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MarshalZone
    {
        public float m_zoneStart;   // Fraction (0..1) of way through the lap the marshal zone starts
        public sbyte m_zoneFlag;     // -1 = invalid/unknown, 0 = none, 1 = green, 2 = blue, 3 = yellow, 4 = red
    }

    /// <summary>
    /// Mapped from offset 0, so it must begin with the header before the session fields. Packed as
    /// on the wire: 149 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PacketSessionData
    {
        public PacketHeader m_header;                 // Header
        public byte m_weather;                        // Weather - 0 = clear, 1 = light cloud, 2 = overcast
                                                       // 3 = light rain, 4 = heavy rain, 5 = storm
        public sbyte m_trackTemperature;              // Track temp. in degrees celsius
        public sbyte m_airTemperature;                // Air temp. in degrees celsius
        public byte m_totalLaps;                      // Total number of laps in this race
        public ushort m_trackLength;                  // Track length in metres
        public byte m_sessionType;                    // 0 = unknown, 1 = P1, 2 = P2, 3 = P3, 4 = Short P
                                                       // 5 = Q1, 6 = Q2, 7 = Q3, 8 = Short Q, 9 = OSQ
                                                       // 10 = R, 11 = R2, 12 = Time Trial
        public sbyte m_trackId;                       // -1 for unknown
        public byte m_formula;                        // Formula, 0 = F1 Modern, 1 = F1 Classic, 2 = F2,
                                                       // 3 = F1 Generic
        public ushort m_sessionTimeLeft;              // Time left in session in seconds
        public ushort m_sessionDuration;              // Session duration in seconds
        public byte m_pitSpeedLimit;                  // Pit speed limit in kilometres per hour
        public byte m_gamePaused;                     // Whether the game is paused
        public byte m_isSpectating;                   // Whether the player is spectating
        public byte m_spectatorCarIndex;              // Index of the car being spectated
        public byte m_sliProNativeSupport;            // SLI Pro support, 0 = inactive, 1 = active
        public byte m_numMarshalZones;                // Number of marshal zones to follow
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
        public MarshalZone[] m_marshalZones;          // List of marshal zones
        public byte m_safetyCarStatus;                // 0 = no safety car, 1 = full
                                                       // 2 = virtual, 3 = formation lap
        public byte m_networkGame;                    // 0 = offline, 1 = online
    }

    partial class UdpPacketReader
    {
        private readonly int port;
        private readonly Timer timer;
        private Socket listener;

        private System.Threading.Thread listenerThread;
        private EndPoint remoteEP;
        private Data data;
        private readonly int sizeOfHeader;
        private readonly int sizeOfLapData;

        /// <summary>
        /// The sizes are computed once here and reused for every packet. The timer first fires
        /// after 1 s and then every 1 s. The socket is not opened until Start.
        /// </summary>
        public UdpPacketReader(int port)
		{
            this.port = port;
            timer = new Timer(timer_callback, null, 1000, 1000);

            sizeOfHeader = Marshal.SizeOf(typeof(PacketHeader));
            sizeOfLapData = Marshal.SizeOf(typeof(LapData));
        }


        /// <summary>
        /// Stays true until the first lap packet has been decoded. While it is true, session and
        /// telemetry packets are dropped. Once it is false, data is never null.
        /// </summary>
        public bool Reset { get; private set; } = true;

        /// <summary>
        /// Every second the data counts as stale until the next lap packet: session and telemetry
        /// packets are dropped in between.
        /// </summary>
        private void timer_callback(object state)
        {
            Reset = true;
        }

        /// <summary>
        /// Null until the first lap packet arrives. The listener thread keeps mutating this same
        /// instance field by field, so a reader can see a partly updated snapshot.
        /// </summary>
        public Data Data
        {
            get
            {
                return data;

            }
        }

        /// <summary>
        /// Binds on all IPv4 interfaces at the configured port and polls instead of blocking. One
        /// 1460-byte buffer is reused for every datagram.
        /// </summary>
        private void Listen()
        {
            IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, port);

            using (listener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                try
                {
                    listener.Bind(localEndPoint);
                }
                catch (SocketException)
                {
                    // The port is taken: this thread ends, and not the program.
                    return;
                }

                var message = new byte[1460];
                // ReceiveFrom overwrites this with each sender's address.
                remoteEP = new IPEndPoint(IPAddress.Loopback, 0);

                while (true)
                {
                    // Caps polling at about 100 checks per second. Datagrams queue in the socket
                    // buffer in the meantime.
                    System.Threading.Thread.Sleep(10);
                    if (listener.Available == 0)
                        continue;

                    listener.ReceiveFrom(message, message.Length, 0, ref remoteEP);

                    var packetHeader = ConvertHeader(message);

                    // Packet ids other than these three are read and discarded.
                    switch(packetHeader.m_packetId)
                    {
                        case 6: //carTelemetry
                            ConvertPacketCarTelemetry(message, packetHeader);
                            break;
                        case 1: //session
                            ConvertPacketSessionData(message, packetHeader);
                            break;
                        case 2: //lapData
                            ConvertPacketLapData(message, packetHeader);
                            break;
                    }

                    


                }
            }
        }

        public void Start()
        {
            listenerThread = new System.Threading.Thread(Listen);
            // Background, so this never-ending thread does not keep the process alive on exit.
            listenerThread.IsBackground = true;
            listenerThread.Start();
        }

        public void Stop()
        {
            // Listen never returns by itself: the abort ends it, its using block closes the socket,
            // and the wait lasts at most 1 s.
            listenerThread.Abort();
            listenerThread.Join(1000);
        }

        private void ConvertPacketLapData(byte[] message, PacketHeader header)
        {
            // The player's entry starts at header size + index × entry size. For example, with the
            // 23-byte header, 41-byte entries and index 3, the entry starts at 146 and needs bytes
            // up to 187.
            if (!FitsInMessage(message, sizeOfHeader + (header.m_playerCarIndex * sizeOfLapData), sizeOfLapData))
                return;

            var currentCarLapData = ConvertLapData(message, header.m_playerCarIndex);
            if (data == null)
                data = new Data();

            data.Throttle = (float)Math.Round(data.Throttle,4);
            data.Brake = (float)Math.Round(data.Brake,4);


            data.LastLapTimeSecs = currentCarLapData.m_lastLapTime;
            data.CurrentLapTimeSecs = currentCarLapData.m_currentLapTime;
            data.CarPosition = currentCarLapData.m_carPosition;
            data.CurrentLap = currentCarLapData.m_currentLapNum;
            data.CurrentLapDistanceMeters = currentCarLapData.m_lapDistance;
            data.PitStatus = currentCarLapData.m_pitStatus;

            data.BestLapTimeSecs = currentCarLapData.m_bestLapTime;

            // This is the only place Reset is cleared, and it happens after data has been created.
            Reset = false;
        }

        private LapData ConvertLapData(byte[] message, byte carIndex)
        {
            var lapDataOffset = sizeOfHeader + (carIndex * sizeOfLapData);
            var lapData = ByteArrayToObjectAt<LapData>(message, lapDataOffset);

            return lapData;
        }

        private void ConvertPacketSessionData(byte[] message, PacketHeader header)
        {
            // Skipping while Reset is true guarantees this.data exists before it is written.
            if (Reset)
                return;

            // This local shadows the field, so the snapshot must be reached through this.data.
            var data = ConvertSessionData(message);

            this.data.SessionTimeLeft = data.m_sessionTimeLeft;
            this.data.TotalLaps = data.m_totalLaps;
        }

        private void ConvertPacketCarTelemetry(byte[] message, PacketHeader header)
        {
            if (Reset)
                return;

            // Unlike the header and lap sizes, this size is computed again for every packet.
            var sizeOfCarTelemetry = Marshal.SizeOf(typeof(CarTelemetryData));
            if (!FitsInMessage(message, sizeOfHeader + (header.m_playerCarIndex * sizeOfCarTelemetry), sizeOfCarTelemetry))
                return;

            var currentCarStatus = ConvertCarTeletryData(message, header.m_playerCarIndex);
            if (data == null)
                data = new Data();

            data.Rpm = currentCarStatus.m_engineRPM;
            data.SpeedKmh = currentCarStatus.m_speed;
            data.Gear = currentCarStatus.m_gear;
            data.Throttle = currentCarStatus.m_throttle;
            data.Brake = currentCarStatus.m_brake;
            data.Clutch = currentCarStatus.m_clutch;
            data.Drs = currentCarStatus.m_drs;

            // WheelPosition is cast to int so it can index the per-wheel arrays.
            data.BrakeFrontLeftTempCelsius = currentCarStatus.m_brakesTemperature[(int)WheelPosition.frontLeft];
            data.BrakeFrontRightTempCelsius = currentCarStatus.m_brakesTemperature[(int)WheelPosition.frontRight];
            data.BrakeRearLeftTempCelsius = currentCarStatus.m_brakesTemperature[(int)WheelPosition.rearLeft];
            data.BrakeRearRightTempCelsius = currentCarStatus.m_brakesTemperature[(int)WheelPosition.rearRight];
            data.EngineTemperatureCelsius = currentCarStatus.m_engineTemperature;

            
            data.TyreFrontLeftSurfaceTempCelsius = currentCarStatus.m_tyresSurfaceTemperature[(int)WheelPosition.frontLeft];
            data.TyreFrontRightSurfaceTempCelsius = currentCarStatus.m_tyresSurfaceTemperature[(int)WheelPosition.frontRight];
            data.TyreRearLeftSurfaceTempCelsius = currentCarStatus.m_tyresSurfaceTemperature[(int)WheelPosition.rearLeft];
            data.TyreRearRightSurfaceTempCelsius = currentCarStatus.m_tyresSurfaceTemperature[(int)WheelPosition.rearRight];

            data.TyreFrontLeftPressurePSI = currentCarStatus.m_tyresPressure[(int)WheelPosition.frontLeft];
            data.TyreFrontRightPressurePSI = currentCarStatus.m_tyresPressure[(int)WheelPosition.frontRight];
            data.TyreRearLeftPressurePSI = currentCarStatus.m_tyresPressure[(int)WheelPosition.rearLeft];
            data.TyreRearRightPressurePSI = currentCarStatus.m_tyresPressure[(int)WheelPosition.rearRight];

 
        }

        private PacketSessionData ConvertSessionData(byte[] message)
        {
            var data = ByteArrayToObjectAt<PacketSessionData>(message, 0);


            return data;
        }

        private CarTelemetryData ConvertCarTeletryData(byte[] message, byte carIndex)
        {
            var carTelemetryOffset = sizeOfHeader + (carIndex * Marshal.SizeOf(typeof(CarTelemetryData)));
            var carTelemetryData = ByteArrayToObjectAt<CarTelemetryData>(message, carTelemetryOffset);
            return carTelemetryData;
            
        }

        /// <summary>
        /// Compares against length - size rather than offset + size, so large values cannot
        /// overflow int. For a 1460-byte buffer and size 60, offsets 0 to 1400 pass. A negative
        /// offset or size fails.
        /// </summary>
        private static bool FitsInMessage(byte[] message, int offset, int size)
        {
            return offset >= 0 && size >= 0 && offset <= message.Length - size;
        }

        /// <summary>
        /// Pins the buffer so the GC cannot move it while PtrToStructure reads. There is no length
        /// check because the 1460-byte buffer is larger than the header.
        /// </summary>
        private PacketHeader ConvertHeader(byte[] message)
        {
            unsafe
            {
                PacketHeader packetHeader = new PacketHeader();

                fixed (byte* pReadBuffer = message)
                {
                    packetHeader = (PacketHeader)Marshal.PtrToStructure((IntPtr)pReadBuffer, typeof(PacketHeader));
                }

                return packetHeader;
            }
        }

    }
}
