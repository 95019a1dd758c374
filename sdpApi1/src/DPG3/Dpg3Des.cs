/*
 * Rebuilds the DPG3 daughter-board list from one name string read by control transfers, holding
 * the device's monitor and user-dialog lock the whole time.
 */
using System;
using System.Text;
using System.Threading;
using sdpApi1.Descriptor;
using sdpApi1.Exceptions;

namespace sdpApi1.DPG3;

internal class Dpg3Des : SystemDes
{
	public Dpg3Des(SdpBase sdpToDesc)
		: base(sdpToDesc)
	{
	}

	public override int Refresh()
	{
		bool flag = false;
		try
		{
			Monitor.Enter(Sdp);
			Sdp.LockUsrDlg();
			// Set only after LockUsrDlg succeeds, so finally calls Unlock only when the lock was
			// taken.
			flag = true;
			ProtectedDaughterBoards.Clear();
			byte[] data = new byte[1] { 1 };
			Sdp.ControlOutXfer(12, 0, 336, data);
			data = new byte[64];
			Sdp.ControlInXfer(12, 0, 80, data, data.Length);
			// TrimEnd with a one-element char array strips trailing '\0' characters left in the
			// 64-byte buffer where the reply did not fill it.
			string value = Encoding.ASCII.GetString(data).TrimEnd(new char[1]);
			FmcEepromDesc eepInfo = new FmcEepromDesc
			{
				Name = value,
				HardwareID = value
			};
			ProtectedDaughterBoards.Add(new SdpDaughterDesc(SdpControllerType.DPG3, eepInfo));
			return 0;
		}
		catch (Exception e)
		{
			return SDPExCatcher.handleException(Sdp.UniqueDeviceId, e);
		}
		finally
		{
			if (flag)
			{
				Sdp.Unlock();
			}
			Monitor.Exit(Sdp);
		}
	}
}
