namespace sdpApi1.Peripherals
{
	using System;
	/// <summary>This interface contains anything related to analog to digital converter (ADC).</summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IAdc
	{
		/// <summary>
		/// Both this setter and the other setters marked ConfigValueSetter carry that attribute so
		/// the proxy layer can treat them as configuration writes, not as ordinary calls.
		/// </summary>
		sdpApi1.Enum.SdpConnector connector
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		/// <summary>
		/// The unit of the rate is not fixed by this interface, so the implementation decides how
		/// it is read.
		/// </summary>
		uint sampleRate
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}

		/// <summary> Gets or sets the channel to capture the data from
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		byte channel
		{
			get;
			[Proxy.ConfigValueSetter]
			set;
		}

		/// <summary> 
		/// This member supports the sdpApi infrastructure and is not intended to be used directly from your code.
		/// </summary>
		int doAdcCapture(int numberOfSamples, out ushort[] readData);
	}
}
