// Example of class RC: connects to the devices that a CSV lists (by default through the native
// library's stand-in in stubs/), reads, writes and logs a register, and disconnects.
using System;
using System.Collections.Generic;

class Example
{
    /// <summary>
    /// A single RC instance serves the whole run, and Check reads its ErrorCode and ErrorString
    /// after a step fails.
    /// </summary>
    static RC rc = new RC();

    /// <summary>
    /// Prints the error code and text of rc when a step failed and returns ok unchanged. This lets
    /// steps be chained with &amp;&amp; so that a chain stops at its first failure.
    /// </summary>
    static bool Check(bool ok, string what)
    {
        if (!ok) Console.WriteLine("{0}: error {1}, {2}", what, rc.ErrorCode, rc.ErrorString);
        return ok;
    }

    static void Main(string[] args)
    {
        // The first command-line argument, if given, names the CSV. Otherwise the default file
        // name is passed on as it stands.
        string path = args.Length > 0 ? args[0] : "REMOTECONTROL.CSV";
        List<string> devices, registers, values;
        double value, min, max;
        string text;
        Int32 timestamp;

        // The simulation type takes an empty hardware device. Every later call needs the
        // connection, so the program ends here if it fails.
        if (!Check(rc.Connect(RC.ConnectionType.sim, "", path), "Connect " + path)) return;
        if (Check(rc.GetDevices(out devices), "GetDevices"))
            foreach (string device in devices)
            {
                Console.WriteLine(device);
                if (Check(rc.GetRegisters(device, out registers), "GetRegisters"))
                    foreach (string register in registers) Console.WriteLine("    " + register);
            }

        // The same register is read twice, once as a number and once as its formatted text.
        if (Check(rc.Get("Drive:1", "Speed", out value), "Get") && Check(rc.Get("Drive:1", "Speed", out text), "Get"))
            Console.WriteLine("Drive:1 Speed = {0} (\"{1}\")", value, text);
        if (Check(rc.Set("Drive:1", "Speed", 1500.0), "Set") && Check(rc.Get("Drive:1", "Speed", out text), "Get"))
            Console.WriteLine("Drive:1 Speed set to {0}", text);
        // With the sample CSV's Speed limits of -3000 to 3000, this write is refused with the
        // high-limit error, which Check prints. No later step depends on it.
        Check(rc.Set("Drive:1", "Speed", 5000.0), "Set Drive:1 Speed to 5000");
        if (Check(rc.GetMinMax("Drive:1", "Speed", out min, out max), "GetMinMax"))
            Console.WriteLine("Drive:1 Speed limits: {0} .. {1}", min, max);
        if (Check(rc.GetValues("Drive:1", "Mode", out values), "GetValues"))
            Console.WriteLine("Drive:1 Mode allowed values: {0}", String.Join(", ", values));

        // A queue of ten entries has room for the three writes below.
        if (Check(rc.StartLog("Drive:1", "Speed", 10), "StartLog"))
        {
            rc.Set("Drive:1", "Speed", 100.0);
            rc.Set("Drive:1", "Speed", 200.0);
            // The third write passes its value as text, and the log still reads it back as a
            // double.
            rc.Set("Drive:1", "Speed", "300");
            // GetLog returns false once the queue is drained. Only the log-empty code is the
            // expected end, and any other code is reported as an error.
            while (rc.GetLog("Drive:1", "Speed", out value, out timestamp))
                Console.WriteLine("Log: {0} at {1} ms", value, timestamp);
            if (rc.ErrorCode != RC.RMTCTRLERR_LOGISEMPTY) Check(false, "GetLog");
            Check(rc.StopLog("Drive:1", "Speed"), "StopLog");
        }
        Check(rc.Disconnect(), "Disconnect");
    }
}
