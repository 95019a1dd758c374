using System;
using System.Collections.Generic;
using System.Linq;

using sdpApi1.Descriptor;

namespace sdpApi1
{
    /// <summary>
    /// Describes the daughter boards found on one controller; the list is rebuilt by each Refresh,
    /// starting in the constructor.
    /// </summary>
    public class SystemDes
    {
        // Starts empty, so a Refresh that fails in the constructor leaves no board rather than null.
        private List<SdpDaughterDesc> daughterBoards_ = new List<SdpDaughterDesc>();

        private SdpBase sdp;

        public IList<SdpDaughterDesc> DaughterBoards { get { return daughterBoards_.AsReadOnly(); } }

        /// <summary>
        /// There can be more than one EEPROM container. For each EEPROM container found on the system,
        /// a SdpEepromDesc object will be returned. Call SdpEepromDesc.Refresh to get the contents of
        /// the EEPROM container.
        /// </summary>
        [Obsolete("Use EepromDescriptors instead and select the EEPROM type that is required")]
        public SdpEepromDesc[] SdpEeproms
        {
            get
            {
                // Skips boards whose EEPROM contents are not SdpEepromDesc, so this array can be
                // shorter than EepromDescriptors.
                return daughterBoards_.OfType<SdpDaughterDesc>()
                    .Select(db => db.EepromContents).OfType<SdpEepromDesc>().ToArray();
            }
        }

        public IEepromInfo[] EepromDescriptors
        {
            get
            {
                return daughterBoards_.Select(db => db.EepromContents).ToArray();
            }
        }

        internal SystemDes(SdpBase sdpToDesc)
        {
            sdp = sdpToDesc;
            Refresh();
        }

        public int Refresh()
        {
            try
            {
                int numEeproms;
                byte[] eepromDescriptor;
                sdp.getEepromDescriptors(out numEeproms, out eepromDescriptor);
                ParseEeproms(numEeproms, eepromDescriptor);
                return 0;
            }
            catch (Exception ex)
            {
                // Failures are turned into a return code here rather than thrown, so callers must
                // check the result.
                return SDPExCatcher.handleException(sdp.uniqueDeviceId, ex);
            }
        }

        internal void ParseEeproms(int numEeproms, byte[] des)
        {
            int offset = 0;
            try
            {
                daughterBoards_ = new List<SdpDaughterDesc>(numEeproms);

                // A board that fails to parse is reported and ends the parse, since offset may stand
                // inside its record; the list can then hold fewer than numEeproms entries.
                for (int i = 0; i < numEeproms; ++i)
                {
                    try
                    {
                        // Each descriptor advances offset past its own bytes, so boards must be
                        // parsed in order from the start of the buffer.
                        daughterBoards_.Add(new SdpDaughterDesc(sdp.ControllerType, des, ref offset));
                    }
                    catch (Exception e)
                    {
                        SDPExCatcher.handleException(sdp.uniqueDeviceId, e);
                        break;
                    }
                }

            }
            catch (Exception e)
            {
                throw new SdpApiErrEx(SdpApiErr.EepromParseError, "error parsing ID EEPROM data", e);
            }

        }
    }
}
