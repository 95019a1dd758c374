/*
 * Plain data holder with public fields and no methods, so callers read and overwrite each field
 * directly.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using sdpApi1;


namespace SdpCommunicationBridge
{
    public class OutClass
    {
    	public string writeData;
		public bool connected;
		public string functionName;
		public uint[] readData;
    	/// <summary>
    	/// With no constructor, reference fields start null and connected starts false until
    	/// assigned.
    	/// </summary>
    	public Dictionary<string, List<string>> spsData;
        public string[] devList;
        public int[] version;
    }
    
}
