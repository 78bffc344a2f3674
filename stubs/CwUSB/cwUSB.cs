// Stand-in for Cleware's USB access library (cwUSB: FCWInitObject, FCWOpenCleware, FCWGetUSBType,
// FCWSetSwitch, FCWCloseCleware, FCWUnInitObject). The USB switch device is simulated: when the
// environment variable CLEWARE_RELAY_FILE names a file, CLEWARE_DEVICES (default 1) switch devices
// numbered from 0 are attached, and every switching is appended to that file as
// "device=<n> switch=<16..31> state=<0|1>". Without the variable no device is attached.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

public static class cwUSB
{
    /// <summary>USB type of a switch device.</summary>
    private const int SWITCH_DEVICE = 8;

    private class Handle
    {
        public bool Open;
        public int Devices;
        public string File;
    }

    private static readonly Dictionary<long, Handle> _handles = new Dictionary<long, Handle>();
    private static long _next;

    public static IntPtr FCWInitObject()
    {
        lock (_handles)
        {
            long id = Interlocked.Increment(ref _next);
            _handles[id] = new Handle();
            return new IntPtr(id);
        }
    }

    /// <summary>Opens the attached devices and returns how many there are.</summary>
    public static int FCWOpenCleware(IntPtr cwHdl)
    {
        Handle h = Get(cwHdl);
        if (h == null)
            return 0;
        h.File = Environment.GetEnvironmentVariable("CLEWARE_RELAY_FILE");
        h.Devices = 0;
        if (!string.IsNullOrEmpty(h.File))
        {
            int n;
            string count = Environment.GetEnvironmentVariable("CLEWARE_DEVICES");
            h.Devices = !string.IsNullOrEmpty(count) && int.TryParse(count, out n) ? n : 1;
        }
        h.Open = h.Devices > 0;
        return h.Devices;
    }

    /// <summary>USB type of device deviceNo, or -1 when there is no such device.</summary>
    public static int FCWGetUSBType(IntPtr cwHdl, int deviceNo)
    {
        Handle h = Get(cwHdl);
        if (h == null || !h.Open || deviceNo < 0 || deviceNo >= h.Devices)
            return -1;
        return SWITCH_DEVICE;
    }

    /// <summary>Sets switch 16..31 of device deviceNo on (1) or off (0); 1 on success, 0 otherwise.</summary>
    public static int FCWSetSwitch(IntPtr cwHdl, int deviceNo, int Switch, int State)
    {
        if (FCWGetUSBType(cwHdl, deviceNo) != SWITCH_DEVICE || Switch < 16 || Switch > 31)
            return 0;
        Handle h = Get(cwHdl);
        lock (_handles)
        {
            File.AppendAllText(h.File, string.Format("device={0} switch={1} state={2}\n", deviceNo, Switch, State != 0 ? 1 : 0));
        }
        return 1;
    }

    public static void FCWCloseCleware(IntPtr cwHdl)
    {
        Handle h = Get(cwHdl);
        if (h != null)
            h.Open = false;
    }

    public static void FCWUnInitObject(IntPtr cwHdl)
    {
        lock (_handles)
        {
            _handles.Remove(cwHdl.ToInt64());
        }
    }

    private static Handle Get(IntPtr cwHdl)
    {
        lock (_handles)
        {
            Handle h;
            return _handles.TryGetValue(cwHdl.ToInt64(), out h) ? h : null;
        }
    }
}
