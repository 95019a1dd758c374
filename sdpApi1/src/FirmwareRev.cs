/*
 * Unpacks a firmware version array of at least 14 ushorts into four revision numbers plus date and
 * time strings, and treats two revisions as equal when iBlackFinCodeRev, sDate and sTime match.
 */
using System;

namespace sdpApi1
{
    internal class FirmwareRev
    {
        public FirmwareRev(ushort[] fwVersion)
        {
            // Words 0 to 3 are taken as they are; words 4 to 13 carry 20 characters.
            iMajorRev = fwVersion[0];
            iMinorRev = fwVersion[1];
            iHostCodeRev = fwVersion[2];
            iBlackFinCodeRev = fwVersion[3];
            int j = 0;
            char[] datetime = new char[20];
            for (int i = 4; i < 14; i++)
            {
                // The low byte comes first, so the word 0x6241 yields 'A' then 'b'.
                datetime[j] = (char)(fwVersion[i] & 0x00FF);
                datetime[j + 1] = (char)((fwVersion[i] & 0xFF00) >> 8);
                j += 2;
            }

            sDate = string.Empty;
            // Characters 0 to 11 hold the date and 12 to 19 the time; each copy stops at the first
            // zero character.
            for (int i = 0; i < 12; i++)
            {
                if (datetime[i] != 0)
                    sDate += datetime[i];
                else
                    break;
            }

            sTime = string.Empty;
            for (int i = 12; i < 20; i++)
            {
                if (datetime[i] != 0)
                    sTime += datetime[i];
                else
                    break;
            }
        }

        public int iMajorRev { get; set; }

        public int iMinorRev { get; set; }

        public int iHostCodeRev { get; set; }

        public int iBlackFinCodeRev { get; set; }

        public string sDate { get; set; }

        public string sTime { get; set; }

        public override bool Equals(object obj)
        {
            FirmwareRev other = null;

            // Null, or any other type including subclasses, falls back to object reference
            // equality.
            if (obj == null || obj.GetType() != typeof(FirmwareRev))
            {
                return base.Equals(obj);
            }
            else
            {
                other = obj as FirmwareRev;
            }

            // Major, minor and host code revisions take no part in the comparison.
            if ((iBlackFinCodeRev == other.iBlackFinCodeRev) &&
                (sDate == other.sDate) &&
                (sTime == other.sTime))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //to pacify a compiler warning
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
