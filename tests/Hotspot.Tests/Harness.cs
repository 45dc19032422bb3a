using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the default settings and a fresh state folder for the stand-ins of stubs/
/// (the test command runs with stubs/run); the splash is off, and the update check has no address.
/// </summary>
public abstract class HarnessBase : IDisposable
{
    protected readonly string StubDir = Path.Combine(Path.GetTempPath(), "hotspot-test-" + Guid.NewGuid().ToString("N"));

    protected HarnessBase()
    {
        Directory.CreateDirectory(StubDir);
        Environment.SetEnvironmentVariable("STUB_DIR", StubDir);
        foreach (System.Configuration.SettingsProperty property in Settings.Properties)
        {
            Settings[property.Name] = System.ComponentModel.TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString((string)property.DefaultValue);
        }
        Settings.startupform = false;
        Settings.UpdateUrl = "";
        Settings.Save();
    }

    private protected static mHotspot.Properties.Settings Settings
    {
        get { return mHotspot.Properties.Settings.Default; }
    }

    protected string StubFile(string name)
    {
        string path = Path.Combine(StubDir, name);
        return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
    }

    protected void WriteStations(params string[] lines)
    {
        File.WriteAllLines(Path.Combine(StubDir, "stations"), lines);
    }

    public static object Call(object target, string method, params object[] args)
    {
        try
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    public virtual void Dispose()
    {
        Directory.Delete(StubDir, true);
    }
}

/// <summary>
/// Runs a MainForm in its own message loop, as Program.Main does, on a thread of its own.
/// </summary>
public sealed class MainFormHost : IDisposable
{
    private readonly Thread thread;
    public MainForm Form;

    public MainFormHost()
    {
        ManualResetEvent shown = new ManualResetEvent(false);
        thread = new Thread(() =>
        {
            Form = new MainForm();
            Form.Shown += (sender, e) => shown.Set();
            Application.Run(Form);
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        if (!shown.WaitOne(30000)) throw new TimeoutException("The main window did not show.");
    }

    /// <summary>
    /// Runs code on the window's thread, as the window's own events run.
    /// </summary>
    public T Ui<T>(Func<MainForm, T> code)
    {
        return (T)Form.Invoke(new Func<T>(() => code(Form)));
    }

    public void Ui(Action<MainForm> code)
    {
        Ui<object>(form => { code(form); return null; });
    }

    /// <summary>
    /// Raises a handler of the window with empty event arguments, as a click does.
    /// </summary>
    public void Click(string handler)
    {
        Ui(form => HarnessBase.Call(form, handler, form, EventArgs.Empty));
    }

    public T Control<T>(string name)
    {
        return HarnessBase.Get<T>(Form, name);
    }

    public static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            Thread.Sleep(100);
        }
        return true;
    }

    /// <summary>
    /// Waits for the window's message loop to end; true when it has.
    /// </summary>
    public bool Join(int milliseconds)
    {
        return thread.Join(milliseconds);
    }

    public void Dispose()
    {
        Ui(form => form.Close());
        Join(30000);
    }
}
