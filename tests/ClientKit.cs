// Shared helper for tests of the client (002): the device stand-in on a free 127.0.0.1 port, the main
// window built the way Program.Main builds it, private members by name, and answers to modal dialogs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Stubs;
using GalroRa.WipomClient.Forms;
using GalroRa.WipomClient.Helpers;
using Xunit;

// Mono's WinForms is not safe for windows on several threads at once: test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class ClientKit
{
    static readonly Type ProgramType = typeof(FormMain).Assembly.GetType("GalroRa.WipomClient.Program");

    /// <summary>
    /// The client keeps its settings (Config.xml) under ApplicationData, which Mono takes from
    /// XDG_CONFIG_HOME: the tests get a folder of their own, not the user's settings.
    /// </summary>
    static ClientKit()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME",
            Path.Combine(Path.GetTempPath(), "wipom-client-tests-" + Process.GetCurrentProcess().Id));
    }

    /// <summary>Forms that show progress and close themselves; dialog answers leave them alone.</summary>
    public static readonly HashSet<string> NotAnswered = new HashSet<string> { "FormWizardProgress", "FormLongOperation", "FormReadLoggedData" };

    /// <summary>Exceptions the window message loop caught (Application.ThreadException) since OpenMainWindow.</summary>
    public static readonly List<Exception> UiErrors = new List<Exception>();
    private static bool _Watching;

    /// <summary>The client's project file version (FormMain.ClientVersion).</summary>
    public static string ClientVersion
    {
        get { return (string)typeof(FormMain).GetProperty("ClientVersion", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
    }

    /// <summary>The RTU stand-in, serving Modbus TCP on a free 127.0.0.1 port (rtu.Port).</summary>
    public static RtuStandIn StartDevice(HardwareId hw = HardwareId.MCAM_M7, int fw = 457)
    {
        var rtu = new RtuStandIn(hw, fw);
        rtu.Start(0);
        return rtu;
    }

    /// <summary>A second, independent connection to the stand-in, to check what it holds.</summary>
    public static WipomDevice Probe(RtuStandIn rtu)
    {
        var dev = new WipomDevice();
        dev.InitWithTCPAddr("127.0.0.1", rtu.Port, (byte)0);
        dev.ReadHardwareType();
        dev.ReadFirmwareVersion();
        return dev;
    }

    /// <summary>What Program.Main does before it builds the main window: logger, device lock, en-US culture, resources, recent files.</summary>
    public static void StartProgram()
    {
        if (!_Watching)
            Application.ThreadException += (s, e) => UiErrors.Add(e.Exception);
        _Watching = true;
        UiErrors.Clear();
        SetStatic("_Logger", new Logger());
        SetStatic("_DeviceLock", new object());
        var ci = new CultureInfo("en-us");
        Thread.CurrentThread.CurrentCulture = ci;
        Thread.CurrentThread.CurrentUICulture = ci;
        Call(ProgramType, "LoadBrandingResources");
        Call(ProgramType, "GetLastOpenfiles");
    }

    /// <summary>Program.Main's start, then the main window shown (its OnLoad runs).</summary>
    public static FormMain OpenMainWindow(string projectFile = null)
    {
        StartProgram();
        var form = new FormMain { PassedFile = projectFile };
        SetStatic("_MainWindow", form);
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>Connects the main window to the stand-in through Connect_OnClick and the connection wizard's pages.</summary>
    public static DialogAnswers Connect(FormMain form, RtuStandIn rtu, params object[] laterAnswers)
    {
        var answers = Answer(new object[] { SelectTcp(rtu.Port), Click("Start_OnClick") }.Concat(laterAnswers).ToArray());
        using (answers)
            Call(form, "Connect_OnClick", form, EventArgs.Empty);
        return answers;
    }

    /// <summary>Answers page 1 of the wizard (FormSelectCommPort) with a TCP connection to 127.0.0.1:port.</summary>
    public static Action<Form> SelectTcp(int port)
    {
        return f =>
        {
            var page = (FormSelectCommPort)f;
            page.DeviceClient = new WipomDevice();
            page.DeviceClient.InitWithTCPAddr("127.0.0.1", port, (byte)0);
            page.IPAddress = "127.0.0.1";
            page.DialogResult = DialogResult.OK;
        };
    }

    /// <summary>Answers a dialog by running one of its click handlers.</summary>
    public static Action<Form> Click(string handler)
    {
        return f => Call(f, handler, f, EventArgs.Empty);
    }

    /// <summary>
    /// Answers each modal dialog (MessageBox included) that opens while the result is not disposed, in order:
    /// a DialogResult closes it with that result, an Action&lt;Form&gt; does what it likes. Past the list: Cancel.
    /// </summary>
    public static DialogAnswers Answer(params object[] answers)
    {
        return new DialogAnswers(answers);
    }

    public sealed class DialogAnswers : IDisposable
    {
        private readonly Queue<object> _Answers;
        private readonly HashSet<Form> _Done = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer _Timer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>Type name and caption of each dialog answered, in order.</summary>
        public readonly List<string> Dialogs = new List<string>();

        public DialogAnswers(object[] answers)
        {
            _Answers = new Queue<object>(answers);
            _Timer.Tick += OnTick;
            _Timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            _Done.UnionWith(Application.OpenForms.Cast<Form>().Where(o => o.Modal && NotAnswered.Contains(o.GetType().Name)));
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal && o.Visible && !_Done.Contains(o) && !NotAnswered.Contains(o.GetType().Name));
            if (f == null)
                return;
            _Done.Add(f);
            Dialogs.Add(f.GetType().Name + ": " + f.Text);
            object answer = _Answers.Count > 0 ? _Answers.Dequeue() : DialogResult.Cancel;
            if (answer is DialogResult)
                f.DialogResult = (DialogResult)answer;
            else
                ((Action<Form>)answer)(f);
        }

        /// <summary>
        /// The dialogs seen are disposed here, on the UI thread: neither the client nor Mono's MessageBox disposes
        /// them, and Mono's finalizer would detach each from its owner and lay the owner out on the finalizer thread.
        /// </summary>
        public void Dispose()
        {
            _Timer.Stop();
            _Timer.Dispose();
            foreach (Form f in _Done)
                f.Dispose();
        }
    }

    /// <summary>Pumps the window messages until the condition holds (false after the timeout).</summary>
    public static bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (!condition())
        {
            if (DateTime.UtcNow > end)
                return false;
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    /// <summary>
    /// The control whose window the X server shows at a screen point, the one a click there reaches
    /// (Mono's windows are X windows; the order of a Controls collection need not be what is shown).
    /// </summary>
    public static Control ControlAt(Point screen)
    {
        Application.DoEvents();     // Mono's pending window changes reach the server
        IntPtr display = XOpenDisplay(IntPtr.Zero);
        try
        {
            IntPtr root = XDefaultRootWindow(display), window = root, child;
            while (XTranslateCoordinates(display, root, window, screen.X, screen.Y, out _, out _, out child) && child != IntPtr.Zero)
                window = child;
            return Control.FromHandle(window);
        }
        finally
        {
            XCloseDisplay(display);
        }
    }

    [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
    [DllImport("libX11")] static extern bool XTranslateCoordinates(IntPtr display, IntPtr src, IntPtr dest, int x, int y, out int destX, out int destY, out IntPtr child);
    [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);

    /// <summary>Calls a (private) method of an object, or a static one of a Type, by name and argument count.</summary>
    public static object Call(object target, string name, params object[] args)
    {
        Type type = target as Type ?? target.GetType();
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        MethodInfo method = null;
        for (Type t = type; method == null && t != null; t = t.BaseType)
            method = t.GetMethods(all).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
        if (method == null)
            throw new MissingMethodException(type.Name, name);
        try
        {
            return method.Invoke(target is Type ? null : target, args);
        }
        catch (TargetInvocationException ex)
        {
            ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            throw;
        }
    }

    /// <summary>The value of a (private) field or property.</summary>
    public static T Get<T>(object target, string name)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, all);
            if (f != null)
                return (T)f.GetValue(target);
            PropertyInfo p = t.GetProperty(name, all);
            if (p != null)
                return (T)p.GetValue(target);
        }
        throw new MissingMemberException(target.GetType().Name, name);
    }

    public static void Set(object target, string name, object value)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        target.GetType().GetField(name, all).SetValue(target, value);
    }

    private static void SetStatic(string field, object value)
    {
        ProgramType.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
    }
}

/// <summary>A client test: the RTU stand-in and the main window, both closed after each test.</summary>
public abstract class ClientTest : IDisposable
{
    protected readonly RtuStandIn _Rtu = ClientKit.StartDevice();
    protected FormMain _Form;

    /// <summary>Closes both; the test fails where the window's message loop caught an exception.</summary>
    public virtual void Dispose()
    {
        if (_Form != null)
        {
            _Form.Disconnect();
            _Form.Dispose();
        }
        _Rtu.Stop();
        var uiErrors = ClientKit.UiErrors.ToList();
        ClientKit.UiErrors.Clear();
        Assert.Empty(uiErrors);
    }

    /// <summary>The lines of the main window's Software Log tab.</summary>
    protected IEnumerable<string> Log()
    {
        return ClientKit.Get<ListView>(_Form, "_ctrlSoftwareLog").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text);
    }

    /// <summary>The main window opened and connected to the stand-in; later dialogs of the connect get the answers.</summary>
    protected void Online(params object[] laterAnswers)
    {
        _Form = ClientKit.OpenMainWindow();
        ClientKit.Connect(_Form, _Rtu, laterAnswers);
        Assert.Equal(ClientState.Online, ClientKit.Get<ClientState>(_Form, "_ClientState"));
    }
}
