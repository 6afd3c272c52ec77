using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ARCOSClientManagerActiveX;

// Does a browser's part for the control, there being no browser or COM here: shows it in a window,
// asks it through IObjectSafety to be safe for scripting, then calls the method of
// IARCOSClientManagerActiveXControl named by the first argument with the other arguments,
// as a page's script would, and prints what it returns.
static class Program
{
    const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
    static readonly Guid IID_IDispatch = new Guid("00020400-0000-0000-C000-000000000046");

    [STAThread]
    static void Main(string[] args)
    {
        ARCOSClientManagerActiveXControl control = new ARCOSClientManagerActiveXControl();
        Form window = new Form();
        window.Text = "ARCOS Client Manager ActiveX";
        window.ClientSize = control.Size;
        window.Controls.Add(control);
        window.Shown += delegate
        {
            Guid iid = IID_IDispatch;
            if (((IObjectSafety)control).SetInterfaceSafetyOptions(ref iid, INTERFACESAFE_FOR_UNTRUSTED_CALLER, INTERFACESAFE_FOR_UNTRUSTED_CALLER) != 0)
            {
                Console.WriteLine("The control is not safe for scripting: nothing is called.");
            }
            else if (args.Length > 0)
            {
                object result = typeof(IARCOSClientManagerActiveXControl).InvokeMember(args[0], BindingFlags.InvokeMethod, null, control, args.Skip(1).ToArray<object>());
                Console.WriteLine(result);
            }
        };
        Application.Run(window);
    }
}
