namespace sdpApi1.Peripherals
{
	/// <summary>This interface contains what every general purpose input/output (GPIO) has.</summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public interface IGpio
	{
		/// <summary> Gets or sets the connector the GPIO pins are on.
		/// </summary>
		sdpApi1.Enum.SdpConnector connector
		{
			get;

			[Proxy.ConfigValueSetter]
			set;
		}
	}
}
