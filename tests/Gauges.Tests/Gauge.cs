using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the real forms: a fresh data folder and settings per test, the simulator's side of the
/// shared memory, and the forms' own private handlers and fields.
/// </summary>
internal static class Gauge
{
    /// <summary>
    /// A new empty data folder, the instrument ini inside it, and the settings a gauge started on
    /// its own has.
    /// </summary>
    public static string Fresh()
    {
        string folder = Path.Combine(Path.GetTempPath(), "gauges-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        ApplicationSettings.dataFilePath = folder;
        ApplicationSettings.iniPathInstrument = folder + "Instrument.ini";
        InstrumentSettings.lockInstrument = false;
        InstrumentSettings.showBezel = true;
        InstrumentSettings.instrumentLighting = "";
        InstrumentSettings.enableNightMode = true;
        InstrumentSettings.defaultStepping = 10;
        return folder;
    }

    /// <summary>
    /// Sets values in shared memory the way the simulator does. The map's data is left a fresh
    /// object, so the values reach a form only through its own read of the shared map.
    /// </summary>
    public static void Feed<T>(Action<T> set) where T : new()
    {
        SharedMap<T>.openOrCreate();
        SharedMap<T>.initialize();
        SharedMap<T>.read();
        set(SharedMap<T>.data);
        SharedMap<T>.write();
        SharedMap<T>.data = new T();
    }

    public static T Shown<T>(T form) where T : Form
    {
        form.Show();
        return form;
    }

    public static object Call(object target, string method, params object[] args)
    {
        MethodInfo found = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .First(m => m.Name == method && m.GetParameters().Length == args.Length
                && m.GetParameters().Select((p, i) => p.ParameterType.IsInstanceOfType(args[i])).All(fits => fits));
        try
        {
            return found.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    /// <summary>
    /// Calls a handler that takes (sender, EventArgs).
    /// </summary>
    public static void Click(object target, string handler)
    {
        Call(target, handler, target, EventArgs.Empty);
    }

    public static void Key(object target, string handler, Keys key)
    {
        Call(target, handler, target, new KeyEventArgs(key));
    }

    public static void Wheel(object target, string handler, int delta)
    {
        Call(target, handler, target, new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    public static T Part<T>(object form, string widget, string name) where T : Element
    {
        return (T)Get<IndicatorWidget>(form, widget).Instrument.GetObject(name);
    }

    /// <summary>
    /// Runs open, which shows a dialog modally, and answers the dialog of type T with answer once
    /// it is open.
    /// </summary>
    public static void Answer<T>(Action open, Action<T> answer) where T : Form
    {
        Timer poll = new Timer { Interval = 50 };
        poll.Tick += (sender, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible);
            if (dialog != null)
            {
                poll.Stop();
                answer(dialog);
            }
        };
        poll.Start();
        open();
        poll.Dispose();
    }

    /// <summary>
    /// Presses the left button at a point of the widget, moves it by dy and lets go, as a user
    /// turning a knob does.
    /// </summary>
    public static void Drag(IndicatorWidget widget, int x, int y, int dy)
    {
        Call(widget, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        Call(widget, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x, y + dy, 0));
        Call(widget, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y + dy, 0));
    }

    /// <summary>
    /// Checks the bezel (or panel) menu item: checking it stores the override that hides the
    /// group, unchecking it clears the section and the default shows the group again.
    /// </summary>
    public static void BezelOverride(Form form, string item, string handler, Group bezel, string section, string key)
    {
        ToolStripMenuItem menu = Get<ToolStripMenuItem>(form, item);
        Assert.True(bezel.Visible);
        menu.Checked = true;
        Click(form, handler);
        Assert.False(bezel.Visible);
        Assert.Equal("False", IniFiles.ReadInstrumentIni(section, key));
        menu.Checked = false;
        Click(form, handler);
        Assert.True(bezel.Visible);
        Assert.Null(IniFiles.ReadInstrumentIni(section, key));
    }

    /// <summary>
    /// Saves a position 40, 30 on a monitor that is not there, and zoom 1.5.
    /// </summary>
    public static void SavePosition(string section, string monitor, string x, string y, string zoomSection, string zoom)
    {
        IniFiles.WriteInstrumentIni(section, monitor, "9");
        IniFiles.WriteInstrumentIni(section, x, "40");
        IniFiles.WriteInstrumentIni(section, y, "30");
        IniFiles.WriteInstrumentIni(zoomSection, zoom, "1.5");
    }

    /// <summary>
    /// The saved position lands on the first screen, and the window has the saved zoom's size.
    /// </summary>
    public static void AssertRestored(Form form, Size size)
    {
        Rectangle screen = Screen.AllScreens[0].Bounds;
        Assert.Equal(new Point(screen.X + 40, screen.Y + 30), form.Location);
        Assert.Equal(size, form.Size);
    }

    /// <summary>
    /// While the simulator reports darkness, a tick shows the night group of the chosen lighting
    /// style and leaves the other hidden.
    /// </summary>
    public static void NightLighting(Form form, string tick, Group shown, Group other)
    {
        Feed<EnviroData.Fields>(d => d.IsDark = 1);
        Click(form, tick);
        Assert.True(shown.Visible);
        Assert.False(other.Visible);
        Feed<EnviroData.Fields>(d => d.IsDark = 0);
    }
}
