#nullable disable

using System;
using System.Net;
using System.Net.Sockets;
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
    }

    /// <summary>
    /// Starts true, so a reset state is reported before any packet has arrived.
    /// </summary>
    public bool Reset { get; private set; } = true;

    private void timer_callback(Object state) {
    }

    public Data Data { get; }

    Socket listener;
    Thread listenerThread;
    EndPoint remoteEP;
    Data data;
    bool cjd = false;

    private void Listen() {
    }

    public void Start() {
    }

    public void Stop() {
    }
  }
}
