using System;
using System.Data;
using System.Security;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Management;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Security.Principal;
using System.Runtime.InteropServices;
using ARCOSClientManagerActiveX.Properties;

namespace ARCOSClientManagerActiveX
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("A97C49C1-F16A-402c-8851-D1B049BDF96A")]
    public class ARCOSClientManagerActiveXControl : UserControl, IARCOSClientManagerActiveXControl, IObjectSafety
    {
        private System.Windows.Forms.GroupBox gbActiveXDetails;
        private System.Windows.Forms.Panel pblActiveX;
        private System.Windows.Forms.PictureBox pbxActiveXLogo;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMACAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblActiveXVersion;

        const string _IID_IDispatch = "{00020400-0000-0000-c000-000000000046}";
        const string _IID_IDispatchEx = "{a6ef9860-c720-11d0-9337-00a0c90dcaa9}";
        const string _IID_IPersistStorage = "{0000010a-0000-0000-c000-000000000046}";
        const string _IID_IPersistStream = "{00000109-0000-0000-c000-000000000046}";
        const string _IID_IPersistPropertyBag = "{37d84f60-42cb-11ce-8135-00aa004bb851}";

        const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;

        const int S_OK = 0;
        const int E_FAIL = unchecked((int)0x80004005);
        const int E_NOINTERFACE = unchecked((int)0x80004002);

        bool _fSafeForScripting = true;
        bool _fSafeForInitializing = true;

        public ARCOSClientManagerActiveXControl()
        {
            InitializeComponent();
            ARCOSClientManagerActiveXControl_Load(new object(), new EventArgs());
        }
        
        public string GetActiveXVersion()
        {
            lblActiveXVersion.Text = ARCOSClientManagerActiveXControl.AssemblyVersion;
            return lblActiveXVersion.Text;
        }

        public string GetProcessorID()
        {
            HardwareDetails cpu = new HardwareDetails();
            return cpu.GetProcessorID();
        }

        public string GetBIOSSerialID()
        {
            HardwareDetails bios = new HardwareDetails();
            return bios.GetBIOSSerialID();
        }

       

        public string GetLocalMacAddress()
        {
            IPMACManager ipmac = new IPMACManager();
            txtMACAddress.Text = ipmac.GetLocalMacAddress();
            return txtMACAddress.Text;
        }

        public string GetMacAddress(String pIPAddress)
        {
            IPMACManager ipmac = new IPMACManager();
            return ipmac.GetMacAddress(pIPAddress);
        }

        public string GetLocalIPAddress()
        {
            IPMACManager ipmac = new IPMACManager();
            txtIPAddress.Text = ipmac.GetLocalIPAddress();
            return txtIPAddress.Text;
        }

        public string GetLocalHostName()
        {
            IPMACManager ipmac = new IPMACManager();
            txtHostName.Text = ipmac.GetLocalHostName();
            return txtHostName.Text;
        }

        public void DownloadAndOpenClientExe(String URL, String pActiveXTempFolder, String ExeName, String Parameters, String serverExeVersion)
        {
            try
            {
                bool isSkip = false;
                if (Parameters.Contains("$true$"))
                {
                    isSkip = true;
                    Parameters = Parameters.Replace(" $true$", "");
                }
                bool checkIsNewIni = false;
                bool checkIsDownloaded = false;

                String tempFolder = pActiveXTempFolder;


                String systemTemp = Path.GetTempPath();

                String localPath = "";

                DataTable dt = new DataTable();
                dt.Columns.Add("url", typeof(System.String));
                dt.Columns.Add("local", typeof(System.String));

                if (Directory.Exists(systemTemp))
                {
                    systemTemp += tempFolder;
                    if (!Directory.Exists(systemTemp))
                    {
                        Directory.CreateDirectory(systemTemp);
                    }
                    localPath = Path.Combine(systemTemp, ExeName);



                    DownloadFile(URL + ".ini", localPath + ".new.ini", false);
                    dt.Rows.Add(new object[] { URL + ".ini", localPath + ".new.ini" });
                    if (!string.IsNullOrEmpty(serverExeVersion)  && File.Exists(localPath))
                    {
                        Version localExeVersion = AssemblyName.GetAssemblyName(localPath).Version;
                        if (localExeVersion.ToString() != serverExeVersion)
                        {
                            File.Delete(localPath);
                            DownloadFile(URL, localPath, false);
                            dt.Rows.Add(new object[] { URL, localPath });
                        }
                        else
                        {

                            dt.Rows.Add(new object[] { URL, localPath });
                        }
                    }
                    else
                    {
                        DownloadFile(URL, localPath, false);
                        dt.Rows.Add(new object[] { URL, localPath });
                    }

                    if (File.Exists(localPath + ".new.ini") && File.Exists(localPath + ".ini"))
                    {
                        System.IO.StreamReader sr = new System.IO.StreamReader(new System.IO.FileStream(localPath + ".new.ini", System.IO.FileMode.Open, System.IO.FileAccess.Read));
                        System.IO.StreamReader instr = new System.IO.StreamReader(new System.IO.FileStream(localPath + ".ini", System.IO.FileMode.Open, System.IO.FileAccess.Read));

                        if (sr.ReadLine().ToString().Trim() != instr.ReadLine().ToString().Trim())
                        {
                            checkIsNewIni = true;
                        }

                        if (sr != null)
                        { sr.Close(); }
                        if (instr != null)
                        { instr.Close(); }


                    }
                    else
                    {
                        checkIsNewIni = true;
                    }


                    if (checkIsNewIni)
                    {
                        if (File.Exists(localPath + ".new.ini"))
                        {
                            System.IO.StreamReader InifileStream = new System.IO.StreamReader(new System.IO.FileStream(localPath + ".new.ini", System.IO.FileMode.Open, System.IO.FileAccess.Read));


                            String InifileContent;

                            Int32 currentLine = 1;
                            while ((InifileContent = InifileStream.ReadLine()) != null)
                            {
                                if (currentLine == 2)
                                {
                                    if (System.Convert.ToInt32(InifileContent) > 0)
                                    {
                                        Int32 intValue = System.Convert.ToInt32(InifileContent);
                                        for (Int32 i = 0; i < intValue; i++)
                                        {
                                            InifileContent = InifileStream.ReadLine();
                                            if (InifileContent.IndexOf("/") > 0)
                                            {
                                                if (!Directory.Exists(localPath.Replace(ExeName, InifileContent.Substring(0, InifileContent.IndexOf("/")))))
                                                {
                                                    Directory.CreateDirectory(localPath.Replace(ExeName, InifileContent.Substring(0, InifileContent.IndexOf("/"))));
                                                }
                                            }

                                            if (InifileContent == "ARCOSServerManager.exe.confg")
                                            {
                                                DownloadFile(URL.Replace(ExeName, "ARCOSServerManager.exe.confg"), localPath.Replace(ExeName, "ARCOSServerManager.exe.config"), false);

                                                dt.Rows.Add(new object[] { URL.Replace(ExeName, "ARCOSServerManager.exe.confg"), localPath.Replace(ExeName, "ARCOSServerManager.exe.config") });
                                            }
                                            else
                                            {
                                                if (!DownloadFile(URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")), false))
                                                {
                                                    dt.Rows.Add(new object[] { URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")) });
                                                    checkIsDownloaded = false;
                                                    break;
                                                }
                                                else
                                                {
                                                    dt.Rows.Add(new object[] { URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")) });
                                                    checkIsDownloaded = true;
                                                }


                                            }
                                        }
                                    }
                                }
                                currentLine++;
                            }
                            if (InifileStream != null)
                            {
                                InifileStream.Close();
                            }

                            if (checkIsDownloaded)
                            {
                                KillFile(localPath + ".ini");
                                File.Copy(localPath + ".new.ini", localPath + ".ini");
                            }
                        }


                    }
                    else if (isSkip)
                    {
                        if (SkipMe())
                        {
                            dt.Rows.Add(new object[] { URL, localPath });
                            if (File.Exists(localPath + ".new.ini"))
                            {
                                System.IO.StreamReader InifileStream = new System.IO.StreamReader(new System.IO.FileStream(localPath + ".new.ini", System.IO.FileMode.Open, System.IO.FileAccess.Read));


                                String InifileContent;

                                Int32 currentLine = 1;
                                while ((InifileContent = InifileStream.ReadLine()) != null)
                                {
                                    if (currentLine == 2)
                                    {
                                        if (System.Convert.ToInt32(InifileContent) > 0)
                                        {
                                            Int32 intValue = System.Convert.ToInt32(InifileContent);
                                            for (Int32 i = 0; i < intValue; i++)
                                            {
                                                InifileContent = InifileStream.ReadLine();
                                                if (InifileContent.IndexOf("/") > 0)
                                                {
                                                    if (!Directory.Exists(localPath.Replace(ExeName, InifileContent.Substring(0, InifileContent.IndexOf("/")))))
                                                    {
                                                        Directory.CreateDirectory(localPath.Replace(ExeName, InifileContent.Substring(0, InifileContent.IndexOf("/"))));
                                                    }
                                                }

                                                if (InifileContent == "ARCOSServerManager.exe.confg")
                                                {
                                                    dt.Rows.Add(new object[] { URL.Replace(ExeName, "ARCOSServerManager.exe.confg"), localPath.Replace(ExeName, "ARCOSServerManager.exe.config") });
                                                }
                                                else
                                                {
                                                    if (!DownloadFile(URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")), false))
                                                    {
                                                        dt.Rows.Add(new object[] { URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")) });
                                                    }
                                                    else
                                                    {
                                                        dt.Rows.Add(new object[] { URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")) });
                                                    }
                                                }

                                                if (!File.Exists(localPath.Replace(ExeName, InifileContent.Replace("/", "\\"))))
                                                {
                                                    DownloadFile(URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")), false);
                                                }
                                            }
                                        }
                                    }
                                    currentLine++;
                                }

                                if (InifileStream != null)
                                {
                                    InifileStream.Close();
                                }
                            }
                        }
                    }

                    if (isSkip)
                    {
                        if (SkipMe())
                        {
                            for (int i = 0; i <= dt.Rows.Count - 1; i++)
                            {
                                String fileUrl = dt.Rows[i][0].ToString();
                                String filePath = dt.Rows[i][1].ToString();

                                String localhash = GetHashFromlocal(filePath);
                                String hasFromUrl = GetHashFromUrl(fileUrl);

                                if (!localhash.ToLower().Equals(hasFromUrl.ToLower()))
                                {
                                    File.Delete(filePath);
                                    DownloadFile(fileUrl, filePath, false);
                                }
                            }
                        }
                    }

                    ProcessStartInfo ARCOSProcess = new ProcessStartInfo(localPath);

                    ARCOSProcess.Arguments = Parameters;

                    Process.Start(ARCOSProcess);
                }
                else
                {
                    MessageBox.Show("User Temporary Folder Does Not Exist", "ARCOS Client Manager ActiveX", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }





            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString() + "\n" + URL, "OpenExe - ARCOS Client Manager ActiveX", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void DownloadAndOpenExe(String URL, String pActiveXTempFolder, String ExeName, String Parameters)
        {
            try
            {

                bool isSkip = false;
                if (Parameters.Contains("$true$"))
                {
                    isSkip = true;
                    Parameters = Parameters.Replace(" $true$", "");
                }
                bool checkIsNewIni = false;
                bool checkIsDownloaded = false;

                String tempFolder = pActiveXTempFolder;


                String systemTemp = Path.GetTempPath();

                String localPath = "";

                DataTable dt = new DataTable();
                dt.Columns.Add("url", typeof(System.String));
                dt.Columns.Add("local", typeof(System.String));

                if (Directory.Exists(systemTemp))
                {
                    systemTemp += tempFolder;
                    if (!Directory.Exists(systemTemp))
                    {
                        Directory.CreateDirectory(systemTemp);
                    }
                    localPath = Path.Combine(systemTemp, ExeName);



                    DownloadFile(URL + ".ini", localPath + ".new.ini", false);
                    dt.Rows.Add(new object[] { URL + ".ini", localPath + ".new.ini" });


                    if (File.Exists(localPath + ".new.ini") && File.Exists(localPath + ".ini"))
                    {
                        System.IO.StreamReader sr = new System.IO.StreamReader(new System.IO.FileStream(localPath + ".new.ini", System.IO.FileMode.Open, System.IO.FileAccess.Read));
                        System.IO.StreamReader instr = new System.IO.StreamReader(new System.IO.FileStream(localPath + ".ini", System.IO.FileMode.Open, System.IO.FileAccess.Read));

                        if (sr.ReadLine().ToString().Trim() != instr.ReadLine().ToString().Trim())
                        {
                            checkIsNewIni = true;
                        }

                        if (sr != null)
                        { sr.Close(); }
                        if (instr != null)
                        { instr.Close(); }


                    }
                    else
                    {
                        checkIsNewIni = true;
                    }


                    if (checkIsNewIni)
                    {

                        DownloadFile(URL, localPath, false);
                        dt.Rows.Add(new object[] { URL, localPath });

                        if (File.Exists(localPath + ".new.ini"))
                        {
                            System.IO.StreamReader InifileStream = new System.IO.StreamReader(new System.IO.FileStream(localPath + ".new.ini", System.IO.FileMode.Open, System.IO.FileAccess.Read));


                            String InifileContent;

                            Int32 currentLine = 1;
                            while ((InifileContent = InifileStream.ReadLine()) != null)
                            {
                                if (currentLine == 2)
                                {
                                    if (System.Convert.ToInt32(InifileContent) > 0)
                                    {
                                        Int32 intValue = System.Convert.ToInt32(InifileContent);
                                        for (Int32 i = 0; i < intValue; i++)
                                        {
                                            InifileContent = InifileStream.ReadLine();
                                            if (InifileContent.IndexOf("/") > 0)
                                            {
                                                if (!Directory.Exists(localPath.Replace(ExeName, InifileContent.Substring(0, InifileContent.IndexOf("/")))))
                                                {
                                                    Directory.CreateDirectory(localPath.Replace(ExeName, InifileContent.Substring(0, InifileContent.IndexOf("/"))));
                                                }
                                            }

                                            if (InifileContent == "ARCOSServerManager.exe.confg")
                                            {
                                                DownloadFile(URL.Replace(ExeName, "ARCOSServerManager.exe.confg"), localPath.Replace(ExeName, "ARCOSServerManager.exe.config"), false);

                                                dt.Rows.Add(new object[] { URL.Replace(ExeName, "ARCOSServerManager.exe.confg"), localPath.Replace(ExeName, "ARCOSServerManager.exe.config") });
                                            }
                                            else
                                            {
                                                if (!DownloadFile(URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")), false))
                                                {
                                                    dt.Rows.Add(new object[] { URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")) });
                                                    checkIsDownloaded = false;
                                                    break;
                                                }
                                                else
                                                {
                                                    dt.Rows.Add(new object[] { URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")) });
                                                    checkIsDownloaded = true;
                                                }


                                            }
                                        }
                                    }
                                }
                                currentLine++;
                            }
                            if (InifileStream != null)
                            {
                                InifileStream.Close();
                            }

                            if (checkIsDownloaded)
                            {
                                KillFile(localPath + ".ini");
                                File.Copy(localPath + ".new.ini", localPath + ".ini");
                            }
                        }
                    }
                    else if (isSkip)
                    {
                        if (SkipMe())
                        {
                            dt.Rows.Add(new object[] { URL, localPath });
                            if (File.Exists(localPath + ".new.ini"))
                            {
                                System.IO.StreamReader InifileStream = new System.IO.StreamReader(new System.IO.FileStream(localPath + ".new.ini", System.IO.FileMode.Open, System.IO.FileAccess.Read));


                                String InifileContent;

                                Int32 currentLine = 1;
                                while ((InifileContent = InifileStream.ReadLine()) != null)
                                {
                                    if (currentLine == 2)
                                    {
                                        if (System.Convert.ToInt32(InifileContent) > 0)
                                        {
                                            Int32 intValue = System.Convert.ToInt32(InifileContent);
                                            for (Int32 i = 0; i < intValue; i++)
                                            {
                                                InifileContent = InifileStream.ReadLine();
                                                if (InifileContent.IndexOf("/") > 0)
                                                {
                                                    if (!Directory.Exists(localPath.Replace(ExeName, InifileContent.Substring(0, InifileContent.IndexOf("/")))))
                                                    {
                                                        Directory.CreateDirectory(localPath.Replace(ExeName, InifileContent.Substring(0, InifileContent.IndexOf("/"))));
                                                    }
                                                }

                                                if (InifileContent == "ARCOSServerManager.exe.confg")
                                                {
                                                    dt.Rows.Add(new object[] { URL.Replace(ExeName, "ARCOSServerManager.exe.confg"), localPath.Replace(ExeName, "ARCOSServerManager.exe.config") });
                                                }
                                                else
                                                {
                                                    if (!DownloadFile(URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")), false))
                                                    {
                                                        dt.Rows.Add(new object[] { URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")) });
                                                    }
                                                    else
                                                    {
                                                        dt.Rows.Add(new object[] { URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")) });
                                                    }
                                                }

                                                if (!File.Exists(localPath.Replace(ExeName, InifileContent.Replace("/", "\\"))))
                                                {
                                                    DownloadFile(URL.Replace(ExeName, InifileContent), localPath.Replace(ExeName, InifileContent.Replace("/", "\\")), false);
                                                }
                                            }
                                        }
                                    }
                                    currentLine++;
                                }

                                if (InifileStream != null)
                                {
                                    InifileStream.Close();
                                }
                            }
                        }
                    }

                    if (isSkip)
                    {
                        if (SkipMe())
                        {
                            for (int i = 0; i <= dt.Rows.Count - 1; i++)
                            {
                                String fileUrl = dt.Rows[i][0].ToString();
                                String filePath = dt.Rows[i][1].ToString();

                                String localhash = GetHashFromlocal(filePath);
                                String hasFromUrl = GetHashFromUrl(fileUrl);

                                if (!localhash.ToLower().Equals(hasFromUrl.ToLower()))
                                {
                                    File.Delete(filePath);
                                    DownloadFile(fileUrl, filePath, false);
                                }
                            }
                        }
                    }

                    ProcessStartInfo myProcess = new ProcessStartInfo(localPath);

                    myProcess.Arguments = Parameters;

                    Process.Start(myProcess);
                }
                else
                {
                    MessageBox.Show("User Temporary Folder Does Not Exist", "ARCOS Client Manager ActiveX", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }





            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message.ToString() + "\n" + URL, "OpenExe - ARCOS Client Manager ActiveX", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        Boolean KillFile(String LocalPath)
        {
            try
            {
                File.Delete(LocalPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private string GetHashFromlocal(string path)
        {
            String ret = "";
            using (var md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(path))
                {
                    ret = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant(); return ret;
                }
            }


        }

        private string GetHashFromUrl(String url)
        {
            using (WebClient client = new WebClient())
            {
                byte[] data = client.DownloadData(url);
                using (MD5CryptoServiceProvider md5Check = new MD5CryptoServiceProvider())
                {
                    using (MemoryStream objStream = new MemoryStream(data))
                    {
                        using (BufferedStream objBuffered = new BufferedStream(objStream, 100000))
                        {
                            return BitConverter.ToString(md5Check.ComputeHash(objBuffered)).Replace("-", string.Empty);
                        }
                    }
                }
            }
        }

        Boolean SkipMe()
        {
            try
            {
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\skip.txt"))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        Boolean DownloadFile(String URL, String LocalPath, Boolean CheckForExists)
        {
            try
            {
                WebClient client = new WebClient();
                client.Credentials = CredentialCache.DefaultCredentials;
                ServicePointManager.DefaultConnectionLimit = Int32.MaxValue;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                if (CheckForExists)
                {
                    try
                    {

                        if (!File.Exists(LocalPath))
                        {
                            client.DownloadFile(URL, LocalPath);
                        }
                    }
                    catch (Exception Err)
                    {
                        throw Err;
                    }
                }
                if (!CheckForExists)
                {
                    try
                    {

                        if (!File.Exists(LocalPath))
                        {
                            client.DownloadFile(URL, LocalPath);
                        }
                    }
                    catch (Exception Err)
                    {
                        throw Err;
                    }
                }
                client.Dispose();

                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message.ToString() + "\n" + URL + "\n" + LocalPath, "DownloadFile - ARCOS Client Manager ActiveX", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void InitializeComponent()
        {
            this.gbActiveXDetails = new System.Windows.Forms.GroupBox();
            this.pblActiveX = new System.Windows.Forms.Panel();
            this.pbxActiveXLogo = new System.Windows.Forms.PictureBox();
            this.lblActiveXVersion = new System.Windows.Forms.Label();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMACAddress = new System.Windows.Forms.TextBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbActiveXDetails.SuspendLayout();
            this.pblActiveX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveXLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // gbActiveXDetails
            // 
            this.gbActiveXDetails.Controls.Add(this.txtHostName);
            this.gbActiveXDetails.Controls.Add(this.label3);
            this.gbActiveXDetails.Controls.Add(this.txtMACAddress);
            this.gbActiveXDetails.Controls.Add(this.txtIPAddress);
            this.gbActiveXDetails.Controls.Add(this.label2);
            this.gbActiveXDetails.Controls.Add(this.label1);
            this.gbActiveXDetails.Controls.Add(this.pblActiveX);
            this.gbActiveXDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbActiveXDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbActiveXDetails.ForeColor = System.Drawing.Color.Red;
            this.gbActiveXDetails.Location = new System.Drawing.Point(0, 0);
            this.gbActiveXDetails.Name = "gbActiveXDetails";
            this.gbActiveXDetails.Size = new System.Drawing.Size(333, 102);
            this.gbActiveXDetails.TabIndex = 2;
            this.gbActiveXDetails.TabStop = false;
            this.gbActiveXDetails.Text = "ARCOS Client Manager ActiveX Control Is Installed";
            // 
            // pblActiveX
            // 
            this.pblActiveX.Controls.Add(this.pbxActiveXLogo);
            this.pblActiveX.Controls.Add(this.lblActiveXVersion);
            this.pblActiveX.Dock = System.Windows.Forms.DockStyle.Left;
            this.pblActiveX.Location = new System.Drawing.Point(3, 16);
            this.pblActiveX.Name = "pblActiveX";
            this.pblActiveX.Size = new System.Drawing.Size(53, 83);
            this.pblActiveX.TabIndex = 6;
            // 
            // pbxActiveXLogo
            // 
            this.pbxActiveXLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxActiveXLogo.Image = global::ARCOSClientManagerActiveX.Properties.Resources.ARCOSClientManagerActiveX;
            this.pbxActiveXLogo.Location = new System.Drawing.Point(0, 0);
            this.pbxActiveXLogo.Name = "pbxActiveXLogo";
            this.pbxActiveXLogo.Size = new System.Drawing.Size(53, 67);
            this.pbxActiveXLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbxActiveXLogo.TabIndex = 1;
            this.pbxActiveXLogo.TabStop = false;
            // 
            // lblActiveXVersion
            // 
            this.lblActiveXVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblActiveXVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActiveXVersion.ForeColor = System.Drawing.Color.Black;
            this.lblActiveXVersion.Location = new System.Drawing.Point(0, 67);
            this.lblActiveXVersion.Name = "lblActiveXVersion";
            this.lblActiveXVersion.Size = new System.Drawing.Size(53, 16);
            this.lblActiveXVersion.TabIndex = 3;
            this.lblActiveXVersion.Text = "V 0.0.0";
            this.lblActiveXVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtHostName
            // 
            this.txtHostName.BackColor = System.Drawing.Color.White;
            this.txtHostName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHostName.Location = new System.Drawing.Point(144, 19);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.ReadOnly = true;
            this.txtHostName.Size = new System.Drawing.Size(179, 20);
            this.txtHostName.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(65, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Host Name";
            // 
            // txtMACAddress
            // 
            this.txtMACAddress.BackColor = System.Drawing.Color.White;
            this.txtMACAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMACAddress.Location = new System.Drawing.Point(144, 71);
            this.txtMACAddress.Name = "txtMACAddress";
            this.txtMACAddress.ReadOnly = true;
            this.txtMACAddress.Size = new System.Drawing.Size(179, 20);
            this.txtMACAddress.TabIndex = 12;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.BackColor = System.Drawing.Color.White;
            this.txtIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIPAddress.Location = new System.Drawing.Point(144, 45);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.ReadOnly = true;
            this.txtIPAddress.Size = new System.Drawing.Size(179, 20);
            this.txtIPAddress.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(65, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "MAC Address";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(65, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "IP Address";
            // 
            // ARCOSClientManagerActiveXControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbActiveXDetails);
            this.Name = "ARCOSClientManagerActiveXControl";
            this.Size = new System.Drawing.Size(333, 102);
            this.Load += new System.EventHandler(this.ARCOSClientManagerActiveXControl_Load);
            this.gbActiveXDetails.ResumeLayout(false);
            this.gbActiveXDetails.PerformLayout();
            this.pblActiveX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxActiveXLogo)).EndInit();
            this.ResumeLayout(false);

        }

        private void ARCOSClientManagerActiveXControl_Load(object sender, EventArgs e)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message.ToString(), "Load - ARCOS Client Manager ActiveX", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                return "V " + Assembly.GetExecutingAssembly().GetName().Version.Major.ToString()
                    + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString()
                    + "." + Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();
            }
        }

        public string GetDomainName()
        {
            IPMACManager ipmac = new IPMACManager();
            return ipmac.GetDomainName();
        }

        public int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            int Rslt = E_FAIL;

            string strGUID = riid.ToString("B");
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;

            switch (strGUID)
            {
                case _IID_IDispatch:
                case _IID_IDispatchEx:
                    Rslt = S_OK;
                    pdwEnabledOptions = 0;
                    if (_fSafeForScripting == true)
                        pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER;
                    break;
                case _IID_IPersistStorage:
                case _IID_IPersistStream:
                case _IID_IPersistPropertyBag:
                    Rslt = S_OK;
                    pdwEnabledOptions = 0;
                    if (_fSafeForInitializing == true)
                        pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_DATA;
                    break;
                default:
                    Rslt = E_NOINTERFACE;
                    break;
            }

            return Rslt;
        }

        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            int Rslt = E_FAIL;

            string strGUID = riid.ToString("B");
            switch (strGUID)
            {
                case _IID_IDispatch:
                case _IID_IDispatchEx:
                    if (((dwEnabledOptions & dwOptionSetMask) == INTERFACESAFE_FOR_UNTRUSTED_CALLER) && (_fSafeForScripting == true))
                        Rslt = S_OK;
                    break;
                case _IID_IPersistStorage:
                case _IID_IPersistStream:
                case _IID_IPersistPropertyBag:
                    if (((dwEnabledOptions & dwOptionSetMask) == INTERFACESAFE_FOR_UNTRUSTED_DATA) && (_fSafeForInitializing == true))
                        Rslt = S_OK;
                    break;
                default:
                    Rslt = E_NOINTERFACE;
                    break;
            }

            return Rslt;
        }
    }
}
