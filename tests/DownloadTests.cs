using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using ARCOSClientManagerActiveX;
using Microsoft.CSharp;
using Xunit;

// A web server on 127.0.0.1 serving a client exe (which writes the arguments it gets to args.txt beside
// itself), its manifest and the files the manifest lists, one of them in a sub folder.
public class DownloadTests : IDisposable
{
    const string Manifest = "7\n2\nlib.txt\nsub/data.txt\n";
    readonly Dictionary<string, byte[]> served = new Dictionary<string, byte[]>();
    readonly HttpListener server = new HttpListener();
    readonly string url;
    readonly string folder = "arcos-test-" + Guid.NewGuid().ToString("N");
    readonly string local;
    readonly IARCOSClientManagerActiveXControl Script = new ARCOSClientManagerActiveXControl();

    public DownloadTests()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        new Thread(Serve) { IsBackground = true }.Start();
        url = "http://127.0.0.1:" + port + "/app/Client.exe";
        local = Path.Combine(Path.GetTempPath(), folder);

        served["/app/Client.exe"] = ClientExe("2.0.0.0");
        served["/app/Client.exe.ini"] = Encoding.ASCII.GetBytes(Manifest);
        served["/app/lib.txt"] = Encoding.ASCII.GetBytes("library");
        served["/app/sub/data.txt"] = Encoding.ASCII.GetBytes("data");
    }

    public void Dispose()
    {
        server.Close();
        if (Directory.Exists(local))
            Directory.Delete(local, true);
    }

    void Serve()
    {
        while (server.IsListening)
        {
            HttpListenerContext context;
            try { context = server.GetContext(); }
            catch (Exception) { return; }
            byte[] body;
            if (served.TryGetValue(context.Request.Url.AbsolutePath, out body))
                context.Response.OutputStream.Write(body, 0, body.Length);
            else
                context.Response.StatusCode = 404;
            context.Response.Close();
        }
    }

    static byte[] ClientExe(string version)
    {
        string path = Path.Combine(Path.GetTempPath(), "arcos-client-" + Guid.NewGuid().ToString("N") + ".exe");
        CompilerParameters options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = path };
        CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options,
            "[assembly: System.Reflection.AssemblyVersion(\"" + version + "\")]\n" +
            "class Client { static void Main(string[] args) { System.IO.File.WriteAllText(" +
            "System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"args.txt\"), string.Join(\"|\", args)); } }");
        Assert.Empty(results.Errors);
        byte[] exe = File.ReadAllBytes(path);
        File.Delete(path);
        return exe;
    }

    // The control shows an error box where a job fails: a call that does not return fails the test.
    static void Call(ThreadStart job)
    {
        Thread thread = new Thread(job) { IsBackground = true };
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the call did not return: an error box is open");
    }

    string StartedWith()
    {
        string args = Path.Combine(local, "args.txt");
        for (int i = 0; i < 300 && !File.Exists(args); i++)
            Thread.Sleep(100);
        Thread.Sleep(200);
        string text = File.ReadAllText(args);
        File.Delete(args);
        return text;
    }

    string Local(string name) { return File.ReadAllText(Path.Combine(local, name)); }

    [Fact]
    public void DownloadsExeAndListedFilesAndStartsIt()
    {
        Call(() => Script.DownloadAndOpenExe(url, folder, "Client.exe", "alpha beta"));

        Assert.Equal("alpha|beta", StartedWith());
        Assert.Equal(served["/app/Client.exe"], File.ReadAllBytes(Path.Combine(local, "Client.exe")));
        Assert.Equal("library", Local("lib.txt"));
        Assert.Equal("data", Local(Path.Combine("sub", "data.txt")));
        Assert.Equal(Manifest, Local("Client.exe.ini"));
    }

    [Fact]
    public void ReplacesClientExeOfAnotherVersionOnly()
    {
        Directory.CreateDirectory(local);
        string exe = Path.Combine(local, "Client.exe");
        File.WriteAllBytes(exe, ClientExe("1.0.0.0"));

        Call(() => Script.DownloadAndOpenClientExe(url, folder, "Client.exe", "kept", "1.0.0.0"));
        Assert.Equal("kept", StartedWith());
        Assert.Equal(new Version(1, 0, 0, 0), AssemblyName.GetAssemblyName(exe).Version);

        Call(() => Script.DownloadAndOpenClientExe(url, folder, "Client.exe", "replaced", "2.0.0.0"));
        Assert.Equal("replaced", StartedWith());
        Assert.Equal(new Version(2, 0, 0, 0), AssemblyName.GetAssemblyName(exe).Version);
    }

    [Fact]
    public void TrueFlagIsTakenOffAndChangedFilesAreFetchedAgain()
    {
        Call(() => Script.DownloadAndOpenExe(url, folder, "Client.exe", "first"));
        Assert.Equal("first", StartedWith());
        File.WriteAllText(Path.Combine(local, "lib.txt"), "changed");

        Call(() => Script.DownloadAndOpenExe(url, folder, "Client.exe", "second $true$"));
        Assert.Equal("second", StartedWith());
        Assert.Equal("library", Local("lib.txt"));
    }
}
