#nullable disable

using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using BririRo.Common;

#pragma warning disable IDE0130
namespace BririRo.Plugins.Simulators.WreckFest2 {
#pragma warning restore IDE0130

  /// <summary>
  /// Listens for game packets on one UDP port, on its own thread.
  /// </summary>
  internal class UdpPacketReader {
    private readonly int port;
    private readonly Timer timer;

    public UdpPacketReader(int port) {
      this.port = port;
      this.data = new Data();
      this.timer = new Timer(this.timer_callback, null, 1000, 1000);
    }

    /// <summary>
    /// Starts true, so a reset state is reported before any packet has arrived. Each datagram
    /// clears it and each timer second sets it again.
    /// </summary>
    public bool Reset { get; private set; } = true;

    private void timer_callback(Object state) {
      this.Reset = true;
    }

    /// <summary>
    /// The newest readings; all zeros until the first datagram.
    /// </summary>
    public Data Values => this.data;

    Socket listener;
    Thread listenerThread;
    EndPoint remoteEP;
    Data data;
    bool cjd = false;

    private void Listen() {
      this.remoteEP = new IPEndPoint(IPAddress.Any, 0);
      this.listener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
      try {
        this.listener.Bind(new IPEndPoint(IPAddress.Any, this.port));
      } catch (SocketException) {
        // The port is taken: this thread ends, and not the program.
        return;
      }
      int size = Marshal.SizeOf(typeof(Data));
      byte[] buffer = new byte[1024];
      while (true) {
        int bytes = this.listener.ReceiveFrom(buffer, ref this.remoteEP);
        // A shorter datagram is not one of the game's and keeps the previous readings.
        if (bytes < size)
          continue;
        GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
        Data received = new Data();
        Marshal.PtrToStructure(handle.AddrOfPinnedObject(), received);
        handle.Free();
        this.data = received;
        this.Reset = false;
      }
    }

    public void Start() {
      this.listenerThread = new Thread(this.Listen);
      this.listenerThread.IsBackground = true;
      this.listenerThread.Start();
    }

    public void Stop() {
      this.listenerThread.Abort();
      this.listener.Close();
    }
  }
}
