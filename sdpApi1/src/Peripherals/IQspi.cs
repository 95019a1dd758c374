namespace sdpApi1.Peripherals
{
	using System;
	/// <summary>This interface contains anything related to quad serial peripheral interface.</summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IQspi
	{

		/// <summary>
		/// These configuration properties are declared apart from the transfer methods, so callers
		/// set them before any transfer.
		/// </summary>
		sdpApi1.Enum.SdpConnector connector
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		sdpApi1.Enum.SpiSel slaveSelect
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		///	<summary> Number of bits in a frame. This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int wordSize
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		/// <summary>This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		bool cpol
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		/// <summary> This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		bool lsbFirst
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		/// <summary> Serial clock frequency. This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int sclkFrequency
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		///	<summary> Counter for clocks that are on while the slave select is low. This is the passive part of the frame from slave
		///	select low to high. This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int frameFrequency
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		/// <summary> 
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int writeU8(byte[] writeData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int readU8(int readLength, out byte[] readData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int writeThenReadU8(byte[] writeData, int readLength, out byte[] readData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int writeU16(ushort[] writeData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int readU16(int readLength, out ushort[] readData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int writeThenReadU16(ushort[] writeData, int readLength, out ushort[] readData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int writeU24(uint[] writeData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int readU24(int readLength, out uint[] readData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int writeThenReadU24(uint[] writeData, int readLength, out uint[] readData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int writeU32(uint[] writeData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int readU32(int readLength, out uint[] readData);

		/// <summary>
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int writeThenReadU32(uint[] writeData, int readLength, out uint[] readData);
	}
}
