using System;
using System.Runtime.InteropServices;

namespace ARCOSClientManagerActiveX
{
    [Guid("D0350602-0108-4110-863D-D73D543B73D1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IARCOSClientManagerActiveXControl
    {
        string GetActiveXVersion();
        string GetProcessorID();
        string GetBIOSSerialID();
        string GetLocalMacAddress();
        string GetMacAddress(String pIPAddress);
        string GetLocalIPAddress();
        string GetLocalHostName();
        string GetDomainName();
        void DownloadAndOpenClientExe(String URL, String pActiveXTempFolder, String ExeName, String Parameters, String serverExeVersion);
        void DownloadAndOpenExe(String URL, String pActiveXTempFolder, String ExeName, String Parameters);
    }
}
