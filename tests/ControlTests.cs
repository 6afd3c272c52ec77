using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ARCOSClientManagerActiveX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ControlTests
{
    const int S_OK = 0;
    const int E_FAIL = unchecked((int)0x80004005);
    const int E_NOINTERFACE = unchecked((int)0x80004002);
    static readonly Guid IID_IDispatch = new Guid("00020400-0000-0000-C000-000000000046");
    static readonly Guid IID_IPersistPropertyBag = new Guid("37D84F60-42CB-11CE-8135-00AA004BB851");

    readonly ARCOSClientManagerActiveXControl control = new ARCOSClientManagerActiveXControl();
    IARCOSClientManagerActiveXControl Script { get { return control; } }
    string Box(string name) { return control.Controls.Find(name, true)[0].Text; }

    [Fact]
    public void ShowsLogoAndVersion()
    {
        Assert.NotNull(((PictureBox)control.Controls.Find("pbxActiveXLogo", true)[0]).Image);
        Assert.Equal("V 1.0.0", Script.GetActiveXVersion());
        Assert.Equal("V 1.0.0", Box("lblActiveXVersion"));
    }

    [Fact]
    public void IsSafeForScriptingAndInitialising()
    {
        IObjectSafety safety = control;
        Guid iid = IID_IDispatch;
        int supported = 0, enabled = 0;
        Assert.Equal(S_OK, safety.GetInterfaceSafetyOptions(ref iid, ref supported, ref enabled));
        Assert.Equal(3, supported);
        Assert.Equal(1, enabled);
        Assert.Equal(S_OK, safety.SetInterfaceSafetyOptions(ref iid, 1, 1));
        Assert.Equal(E_FAIL, safety.SetInterfaceSafetyOptions(ref iid, 2, 2));

        iid = IID_IPersistPropertyBag;
        Assert.Equal(S_OK, safety.GetInterfaceSafetyOptions(ref iid, ref supported, ref enabled));
        Assert.Equal(2, enabled);
        Assert.Equal(S_OK, safety.SetInterfaceSafetyOptions(ref iid, 2, 2));
        Assert.Equal(E_FAIL, safety.SetInterfaceSafetyOptions(ref iid, 1, 1));
    }

    [Fact]
    public void RefusesOtherInterfaces()
    {
        IObjectSafety safety = control;
        Guid iid = new Guid("00000000-0000-0000-C000-000000000046");
        int supported = 0, enabled = 0;
        Assert.Equal(E_NOINTERFACE, safety.GetInterfaceSafetyOptions(ref iid, ref supported, ref enabled));
        Assert.Equal(E_NOINTERFACE, safety.SetInterfaceSafetyOptions(ref iid, 1, 1));
    }

    [Fact]
    public void GivesHostName()
    {
        Assert.Equal(Environment.MachineName, Script.GetLocalHostName(), ignoreCase: true);
        Assert.Equal(Script.GetLocalHostName(), Box("txtHostName"));
    }

    [Fact]
    public void GivesIPAddressAndMacOfAnUpInterface()
    {
        string ip = Script.GetLocalIPAddress();
        NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().Single(n =>
            n.GetIPProperties().UnicastAddresses.Any(a => a.Address.ToString() == ip));
        Assert.Equal(OperationalStatus.Up, nic.OperationalStatus);
        Assert.NotEqual(NetworkInterfaceType.Loopback, nic.NetworkInterfaceType);
        Assert.Equal(ip, Box("txtIPAddress"));

        Assert.Equal(nic.GetPhysicalAddress().ToString(), Script.GetLocalMacAddress());
        Assert.Equal(Script.GetLocalMacAddress(), Box("txtMACAddress"));
        Assert.Equal(Script.GetLocalMacAddress(), Script.GetMacAddress(ip));
        Assert.Equal("", Script.GetMacAddress("203.0.113.77"));
    }

    [Fact]
    public void GivesDomainName()
    {
        Assert.Equal(IPGlobalProperties.GetIPGlobalProperties().DomainName, Script.GetDomainName());
    }

    [Fact]
    public void GivesProcessorAndBiosFromWmi()
    {
        string data = Path.GetTempFileName();
        try
        {
            Environment.SetEnvironmentVariable("WMI_STANDIN_FILE", data);
            File.WriteAllLines(data, new[] { "Win32_Processor.ProcessorId=CPU-42", "Win32_BIOS.SerialNumber=BIOS-7" });
            Assert.Equal("CPU-42", Script.GetProcessorID());
            Assert.Equal("BIOS-7", Script.GetBIOSSerialID());

            File.WriteAllLines(data, new[] { "Win32_Processor.ProcessorId=CPU-42" });
            Assert.Equal("", Script.GetBIOSSerialID());
        }
        finally
        {
            Environment.SetEnvironmentVariable("WMI_STANDIN_FILE", null);
            File.Delete(data);
        }
    }
}
