// Stand-in for the gamepad, a device these machines lack. It attaches virtual game controllers to
// the SDL2 library that MonoGame loads, so MonoGame sees them as pads One, Two, ... and the game's
// GamePad calls run as they are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

public class VirtualPad
{
    const string SDL = "SDL2";
    // SDL's game controller buttons and axes, in SDL's order, under the names of XNA's Buttons.
    static readonly string[] ButtonNames = { "A", "B", "X", "Y", "Back", "BigButton", "Start", "LeftStick", "RightStick", "LeftShoulder", "RightShoulder", "DPadUp", "DPadDown", "DPadLeft", "DPadRight" };
    static readonly string[] AxisNames = { "LeftX", "LeftY", "RightX", "RightY", "LeftTrigger", "RightTrigger" };

    [DllImport(SDL)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
    [DllImport(SDL)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
    [DllImport(SDL)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
    [DllImport(SDL)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
    [DllImport(SDL)] internal static extern uint SDL_WasInit(uint flags);

    static VirtualPad()
    {
        // The same library file that MonoGame loads, so both share one SDL.
        NativeLibrary.SetDllImportResolver(typeof(VirtualPad).Assembly, (name, assembly, path) =>
            NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "runtimes", "linux-x64", "native", "libSDL2-2.0.so.0")));
    }

    IntPtr joystick;

    public static VirtualPad Attach()
    {
        int deviceIndex = SDL_JoystickAttachVirtual(1, AxisNames.Length, ButtonNames.Length, 0);
        return new VirtualPad { joystick = SDL_JoystickOpen(deviceIndex) };
    }

    public void Set(string control, float value)
    {
        int button = Array.IndexOf(ButtonNames, control);
        int axis = Array.IndexOf(AxisNames, control);
        if (button >= 0) SDL_JoystickSetVirtualButton(joystick, button, (byte)(value != 0 ? 1 : 0));
        // Triggers run over SDL's whole axis range from released to fully pulled; SDL's Y grows
        // downward where XNA's grows upward.
        else if (axis >= 4) SDL_JoystickSetVirtualAxis(joystick, axis, (short)Math.Round(-32768 + value * 65535));
        else if (axis == 1 || axis == 3) SDL_JoystickSetVirtualAxis(joystick, axis, (short)Math.Round(-value * 32767));
        else if (axis >= 0) SDL_JoystickSetVirtualAxis(joystick, axis, (short)Math.Round(value * 32767));
        else throw new ArgumentException("no such control: " + control);
    }
}

// Loaded by DOTNET_STARTUP_HOOKS: plays the script that PAD_SCRIPT names, lines of
// "<milliseconds to wait> <pad number> <control> <value>", '#' starting a comment.
class StartupHook
{
    public static void Initialize()
    {
        string script = Environment.GetEnvironmentVariable("PAD_SCRIPT");
        if (string.IsNullOrEmpty(script)) return;
        var steps = new List<string[]>();
        foreach (string line in File.ReadAllLines(script))
        {
            string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 4) steps.Add(words);
        }
        var thread = new Thread(() =>
        {
            while (VirtualPad.SDL_WasInit(0x200) == 0) Thread.Sleep(50);
            var pads = new List<VirtualPad>();
            foreach (string[] step in steps)
                while (pads.Count < int.Parse(step[1])) pads.Add(VirtualPad.Attach());
            foreach (string[] step in steps)
            {
                Thread.Sleep(int.Parse(step[0]));
                pads[int.Parse(step[1]) - 1].Set(step[2], float.Parse(step[3], System.Globalization.CultureInfo.InvariantCulture));
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }
}
