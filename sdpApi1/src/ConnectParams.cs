/*
 * Holds connection settings: a firmware path that is checked when set, a firmware version, two
 * arrays of long filters and a controller-type filter. Each new instance takes its path from the
 * static default when it is created. A static map shared by all instances links firmware paths to
 * versions. The Version setter records the first version given for the instance's current path.
 * The getter falls back to that recorded version when the instance has none of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using sdpApi1.Enum;
using sdpApi1.Exceptions;

namespace sdpApi1
{
    class ConnectParams
    {
        public string FirmwarePath
        {
            get
            {
                return fwpath_;
            }
            set
            {
                try {
                    // An empty value clears the path to null rather than storing an empty string.
                    if (string.IsNullOrEmpty(value))
                        {fwpath_ = null; return;}
                    if (!System.IO.File.Exists(value)){
                        throw new System.IO.FileNotFoundException("Could not find the firmware file specified!");
                    }
                    if (Path.GetExtension(value) != ".ldr"){
                        throw new System.IO.FileFormatException("Expected *.ldr file for Blackfin firmware!");
                    }
                    fwpath_ = value;
                }
                catch (Exception ex)
                {
                    // Failed checks go to the handler instead of being thrown here, and fwpath_
                    // keeps its previous value.
                    SDPExCatcher.handleException(ex);
                }
            }
        }
        static string defaultFW_ = string.Empty; 
        static Dictionary<string, FirmwareRev> ldrversions = new Dictionary<string,FirmwareRev>();
        public FirmwareRev Version {
            get {
                if (fwversion_ == null && fwpath_ != null && ldrversions.ContainsKey(fwpath_)) {
                    return ldrversions[fwpath_];
                }
			    return fwversion_;
            }
            set 
            {
                // SetVersion keys on the current fwpath_, so set FirmwarePath before Version to
                // record the version for that path.
                SetVersion(value);
			    fwversion_ = value;		
		    }
        }
        public long[] ID1Filters
        {
            get{ return connAFilters_;} set{connAFilters_ = value;}
        }

        public long[] ID2Filters
        {
		    get { return connBFilters_; }
            set { connBFilters_ = value; }
	    }

        internal static string DefaultFirmwarePath
        {
            get { return defaultFW_; }
            // Unlike FirmwarePath, this setter throws its check failures to the caller.
            set
            {
                if (string.IsNullOrEmpty(value))
                { defaultFW_ = null; return; }
                if (!System.IO.File.Exists(value))
                {
                    throw new System.IO.FileNotFoundException("Could not find the firmware file specified!");
                }
                if (Path.GetExtension(value) != ".ldr")
                {
                    throw new System.IO.FileFormatException("Expected *.ldr file for Blackfin firmware!");
                }
                defaultFW_ = value;
            }
        }

        private FirmwareRev fwversion_ = null;
        /// <summary>
        /// Copied when the instance is built, so later changes to the default do not reach existing
        /// instances.
        /// </summary>
        private string fwpath_ = defaultFW_;
        internal SdpControllerType SdpTypeFilter {
		    get { return filter_; }
            set { filter_ = value; }
	    }
        private SdpControllerType filter_ = SdpControllerType.Any;
        private long[] connAFilters_ = new long[1];
        private long[] connBFilters_ = new long[1];

        private void SetVersion(FirmwareRev rev){
            // The first version recorded for a path stays, and later calls never overwrite it.
            if (fwpath_ != null && !ldrversions.ContainsKey(fwpath_)) { ldrversions[fwpath_] = rev; }
        }

    };
};
