/*
 * Builds command headers for simple test packets by filling a caller-supplied uint array in place.
 * Each method first zeroes the whole array, then writes the command code into word 0 and its
 * fields into the following words, leaving the rest zero. Nothing is sent here; the caller owns
 * the buffer and passes it on.
 */
using System.IO.Ports;
using System.Management;
using System.ServiceModel;
using System;
using System.ComponentModel;

using sdpApi1.Enum;
using sdpApi1.Exceptions;

namespace sdpApi1.Test
{
    #region SdpSimpleCmds - collection of methods to build SDP packets

    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    [LicenseProvider(typeof(standardLicense.StandardLicenseProvider))] 
    class SdpSimpleCmds
    {
        static SdpSimpleCmds()
        {
            LicenseManager.Validate(typeof(SdpSimpleCmds));
        }
        //-----------------------------------
        public static void dummyInOutXfer(uint[] header, 
                                          int    downCount,
                                          int    upCount, 
                                          int    inc)
        {
            // Zeroing first keeps stale words from a reused buffer out of the packet; a null
            // header throws here, and one shorter than five words throws on the writes below.
            Array.Clear(header, 0, header.Length);

            //-- assemble header information
            header[0] = 0xF8000006;     //-- DUMMY_INOUT_XFER_CMD;
            // Ints are reinterpreted as unsigned, so -1 becomes 0xFFFFFFFF.
            header[1] = (uint)downCount;
            header[2] = (uint)upCount;
            header[3] = 1;
            header[4] = (uint)inc;
        }
        //-----------------------------------
        public static void cfgGpioOutput(uint[] header, 
                                         byte   bitsMask)
        {
            Array.Clear(header, 0, header.Length);

            //-- assemble header information
            header[0] = 0xCA000501;     //-- GPIO_CTRL_CMD;
            header[1] = 0;
            header[2] = 0;
            header[3] = 2;
            header[4] = 0;
            // Index 5 is written, so this header must hold at least six words.
            header[5] = bitsMask;
        }
        //-----------------------------------
        public static void toggleGpio(uint[] header,
                                      byte bitsMask)
        {
            Array.Clear(header, 0, header.Length);

            //-- assemble header information
            header[0] = 0xCA000505;           //-- TOGGLE_GPIO_CMD;
            header[1] = 0;
            header[2] = 0;
            header[3] = 2;
            header[4] = 0;
            header[5] = bitsMask;
        }
        //-----------------------------------
        public static void readGpio(uint[] header)
        {
            Array.Clear(header, 0, header.Length);

            //-- assemble header information
            header[0] = 0xCA000507;           //-- READ_GPIO_CMD;
            header[1] = 0;
            header[2] = 1;
            header[3] = 4;
            // Only words 0 to 4 are set, so a five-word buffer is enough.
            header[4] = 0;
        }
    }
    #endregion SdpSimpleCmds
}
