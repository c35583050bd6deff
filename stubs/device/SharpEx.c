/* Stand-in for the PDA's native SharpEx.dll, which reads the device's serial number.
 * Built by the project as libSharpEx.so beside StockmanMobile.exe, where mono finds it for
 * Control/CDeviceCE.cs. GetDeviceSerial writes this machine's host name instead, at most 15
 * characters (the caller's StringBuilder has room for 16). */
#include <string.h>
#include <unistd.h>

int GetDeviceSerial(char *serial)
{
    char host[256] = "";
    if (gethostname(host, sizeof host) != 0)
        return 0;
    host[15] = '\0';
    strcpy(serial, host);
    return 1;
}
