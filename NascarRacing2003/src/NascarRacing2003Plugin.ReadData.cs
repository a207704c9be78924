namespace NascarRacing2003
{
	using System.Threading;

	internal partial class NascarRacing2003Plugin
	{
		/// <summary>
		/// The worker thread: until shouldStop, waits for each new sample of the telemetry API and
		/// reads it. While the game runs no session, it checks again every 100 ms.
		/// </summary>
		private void ReadData()
		{
			while (!shouldStop)
			{
				if (!Module1.IsSimActive())
				{
					Thread.Sleep(100);
				}
				else if (Module1.WaitForNewSample(100))
				{
					ProcessNewSample();
				}
			}
		}
	}
}
