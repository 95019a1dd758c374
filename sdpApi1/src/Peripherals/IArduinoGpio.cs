namespace sdpApi1.Peripherals
{
	/// <summary>This interface contains anything related to general purpose input/output (GPIO).</summary>
	/// <seealso cref="IGpio"/>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IArduinoGpio : IGpio
	{
		/// <summary>
		/// Each set bit in the mask selects one pin, and pins whose bit is clear are left alone.
		/// </summary>
		int bitClear(uint bitsMask);

		int bitSet(uint bitsMask);

		int bitToggle(uint bitsMask);

		int configInput(uint bitsMask);

		int configOutput(uint bitsMask);

		/// <summary>
		/// The int return carries the call's status, and the pin values arrive through the out
		/// parameter.
		/// </summary>
		int dataRead(out uint data);

		int dataWrite(uint data);
	}
}
