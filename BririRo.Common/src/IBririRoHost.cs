namespace BririRo.Common
{
	/// <summary>
	/// Host services that plugins reach through BririRoHost.
	/// </summary>
	internal interface IBririRoHost
	{
		/// <summary>
		/// Memory reads on the sim process.
		/// </summary>
		IMemoryReader Memory { get; }
	}
}
