// Stand-in for the part of the .NET Framework host that Mono 6.8 lacks: Mono never raises
// SerialPort.DataReceived. This launcher runs the program's own entry point and, from a thread of
// its own, raises DataReceived of each open SerialPort of the open forms while it has bytes to read.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

public static class SerialHost
{
    [STAThread]
    static void Main(string[] args)
    {
        RaiseDataReceived();
        typeof(SpingDar.SpingDar).Assembly.EntryPoint.Invoke(null, new object[] { args });
    }

    public static void RaiseDataReceived()
    {
        const BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
        MethodInfo onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", hidden, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
        object chars = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), hidden, null, new object[] { SerialData.Chars }, null);
        var thread = new Thread(() =>
        {
            while (true)
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form form = Application.OpenForms[i];
                    foreach (FieldInfo field in form.GetType().GetFields(hidden | BindingFlags.Public))
                        if (field.GetValue(form) is SerialPort port && port.IsOpen && port.BytesToRead > 0)
                            onDataReceived.Invoke(port, new[] { chars });
                }
                Thread.Sleep(20);
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }
}
