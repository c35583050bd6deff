using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Stockman.Control
{
    /// <summary>
    /// Reads a device identifier on Windows CE through native calls.
    /// </summary>
    public class CDeviceCE
    {
        #region KernelIoControl
        const int FILE_DEVICE_UNKNOWN    = 0x00000022;
        const int FILE_DEVICE_HAL        = 0x00000101;
        const int FILE_DEVICE_CONSOLE    = 0x00000102;
        const int FILE_DEVICE_PSL        = 0x00000103;

        const int METHOD_BUFFERED        = 0;
        const int METHOD_IN_DIRECT       = 1;
        const int METHOD_OUT_DIRECT      = 2;
        const int METHOD_NEITHER         = 3;

        const int FILE_ANY_ACCESS        = 0;
        const int FILE_READ_ACCESS       = 1;
        const int FILE_WRITE_ACCESS      = 2;

        /// <summary>
        /// Method and access are both 0, so only (0x101 &lt;&lt; 16) | (21 &lt;&lt; 2) = 0x01010054
        /// remains.
        /// </summary>
        const int IOCTL_HAL_GET_DEVICEID     = (FILE_DEVICE_HAL << 16) | (21 << 2) |  (METHOD_BUFFERED  << 14) | (FILE_ANY_ACCESS);  // 0x01010054
        const int IOCTL_PROCESSOR_INFORMATION= (FILE_DEVICE_HAL << 16) | (25 << 2) |  (METHOD_BUFFERED  << 14) | (FILE_ANY_ACCESS);     // 0x01010064

        const int            ERROR_NOT_SUPPORTED          = 50;
        const int            ERROR_INSUFFICIENT_BUFFER    = 122;

        [DllImport("SharpEx.dll", SetLastError = true)]
        static extern bool GetDeviceSerial(System.Text.StringBuilder Serial);

        [DllImport("coredll.dll")]
        private static extern bool KernelIoControl(int IoControlCode, IntPtr InputBuffer, int InputBufferSize, byte[] OutputBuffer, int OutputBufferSize, ref int BytesReturned);

        [DllImport("iphlpapi.dll")]
        public extern static int SendARP(Int32 DestIP, Int32 SrcIP, Byte[] pMacAddr, ref UInt32 PhyAddrLen);

        #endregion

        /// <summary>
        /// Tries the SharpEx serial first, the MAC only if that call throws, then the kernel ID if
        /// the text is still empty. Spaces are stripped and letters upper-cased.
        /// </summary>
        public static string GetDeviceNumber()
        {
           System.Text.StringBuilder sbSERIE = new System.Text.StringBuilder();

           try
           {
               GetDeviceSerial(sbSERIE);
           }
           catch
           {
              try
              {
                 sbSERIE.Append(GetMAC());
              }
              catch { }
           }

           string sIMEI = sbSERIE.ToString().ToUpper().Trim();

           // An empty serial that came back without an exception skips the MAC and comes straight
           // here.
           if (sIMEI == "") sIMEI = GetDeviceKernel();

           string sTRA = "";
           for (int x = 0; x < sIMEI.Length; x++)
           {
              if (sIMEI[x] != 32) sTRA += sIMEI[x];
           }

           return sTRA;
        }
        public static string GetDeviceKernel()
        {
            int iBYT = 0;
            byte[] Buffer = new byte[256];

            KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, Buffer, Buffer.Length, ref iBYT);

            // Offsets at bytes 4 and 12 bound the range, and every second byte is hex-encoded,
            // stopping 2 short: offsets 20 and 30 give bytes 20, 22, 24 and 26.
            int iDEV = BitConverter.ToInt32(Buffer, 4);
            int iPRE = BitConverter.ToInt32(Buffer, 12);

            System.Text.StringBuilder sbKER = new System.Text.StringBuilder();

            for (int x = iDEV; x < iPRE - 2; x += 2)
            {
               sbKER.Append(string.Format("{0:X2}", Buffer[x]));
            }

            return sbKER.ToString();
        }
        public static string GetMAC()
        {
            System.Net.IPHostEntry host;
            string sMAC = "";
            byte[] macAddr = new Byte[6];
            UInt32 macAddrLen = (UInt32)macAddr.Length;

            string sIP = System.Net.Dns.GetHostName();
            host = System.Net.Dns.GetHostEntry(sIP);

            int iRES = SendARP((int) host.AddressList[0].Address, 0, macAddr, ref macAddrLen);

            // SendARP sets macAddrLen to the bytes it wrote, and each byte gives two lowercase hex
            // digits.
            for (int x = 0; x < macAddrLen; x++)
               sMAC += macAddr[x].ToString("x2");

            return sMAC;
        }
    }
}
