/*
 * Tests class RC on a fresh connection, opened over the simulation type in the constructor with a
 * temporary copy of the sample CSV and closed in Dispose. A second RC cannot connect while one is
 * connected, which ConnectAndDisconnect checks. Each test calls RC methods and checks the bool
 * result. It then checks ErrorCode and ErrorString, which a failed call leaves set, and the out
 * value given on failure: the marker __error__ for text and an empty list for lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// The native library keeps one connection for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Class RC against the native library's stand-in, each test on its own copy of the sample CSV.
/// </summary>
public class RCTests : IDisposable
{
    readonly string csv = Path.GetTempFileName();
    readonly RC rc = new RC();

    public RCTests()
    {
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "REMOTECONTROL.CSV"), csv, true);
        // ErrorString is the assertion message, so a failed connect reports why it failed.
        Assert.True(rc.Connect(RC.ConnectionType.sim, "", csv), rc.ErrorString);
    }

    public void Dispose()
    {
        // The result is ignored, because a test may already have disconnected or failed to
        // reconnect.
        rc.Disconnect();
        File.Delete(csv);
    }

    [Fact]
    public void ConnectAndDisconnect()
    {
        Assert.True(rc.connected);
        RC other = new RC();
        // The second instance is refused while the first is connected, even with another
        // connection type and device.
        Assert.False(other.Connect(RC.ConnectionType.usb, "FT1234", csv));
        Assert.Equal(RC.RMTCTRLERR_ALREADYCONNECTED, other.ErrorCode);
        Assert.True(rc.Disconnect());
        Assert.False(rc.connected);
        double value;
        // After Disconnect, reads fail with the not-yet-connected code.
        Assert.False(rc.Get("Drive:1", "Speed", out value));
        Assert.Equal(RC.RMTCTRLERR_NOTYETCONNECTED, rc.ErrorCode);
        // Reconnecting over TCP leaves rc connected for Dispose to close.
        Assert.True(rc.Connect(RC.ConnectionType.tcp, "localhost", csv));
    }

    [Fact]
    public void ListsDevicesAndTheirRegisters()
    {
        List<string> devices, registers;
        Assert.True(rc.GetDevices(out devices));
        Assert.Equal(new[] { "Drive:1", "Sensor:2" }, devices);
        // The list stops where GetNextDeviceName reports no more data. Even so, GetDevices leaves
        // the OK code and its text behind.
        Assert.Equal(RC.RMTCTRLERR_OK, rc.ErrorCode);
        Assert.Equal("OK, no error", rc.ErrorString);

        // A device's registers can be listed between two steps of the device list.
        string device;
        Assert.True(rc.GetFirstDeviceName(out device));
        Assert.True(rc.GetRegisters(device, out registers));
        Assert.Equal(new[] { "Speed", "Current", "Acceleration", "Mode" }, registers);
        Assert.Equal(RC.RMTCTRLERR_OK, rc.ErrorCode);
        Assert.True(rc.GetNextDeviceName(out device));
        Assert.Equal("Sensor:2", device);
        // Past the last device the call fails with no-more-data, and the out name is set to the
        // error marker.
        Assert.False(rc.GetNextDeviceName(out device));
        Assert.Equal(RC.RMTCTRLERR_NOMOREDATA, rc.ErrorCode);
        Assert.Equal("__error__", device);

        // An unknown device fails with an empty list rather than null, so the result can be
        // iterated either way.
        Assert.False(rc.GetRegisters("Pump:9", out registers));
        Assert.Equal(RC.RMTCTRLERR_NOSUCHDEVICE, rc.ErrorCode);
        Assert.Empty(registers);
    }

    [Fact]
    public void GetsValuesAsDoubleAndText()
    {
        double value;
        string text;
        Int32 timestamp;
        // This overload passes a timeout of 50 and returns the timestamp of the read.
        Assert.True(rc.Get("Drive:1", "Current", out value, 50, out timestamp));
        Assert.Equal(1.25, value);
        Assert.True(timestamp >= 0);
        Assert.True(rc.Get("Drive:1", "Current", out text));
        Assert.Equal("1.25 A", text);
        Assert.True(rc.Get("Sensor:2", "Alarm", out value));
        // Alarm reads as 0 as a number and as Off as text.
        Assert.Equal(0, value);
        Assert.True(rc.Get("Sensor:2", "Alarm", out text));
        Assert.Equal("Off", text);

        Assert.False(rc.Get("Drive:1", "Torque", out text));
        Assert.Equal("__error__", text);
        Assert.Equal(RC.RMTCTRLERR_NOSUCHREGISTER, rc.ErrorCode);
        Assert.Equal("nonexisting register name", rc.ErrorString);
    }

    [Fact]
    public void SetsValuesWithinTheirLimits()
    {
        string text;
        Assert.True(rc.Set("Drive:1", "Speed", -1200.0));
        Assert.True(rc.Get("Drive:1", "Speed", out text));
        // A double written to Speed reads back as the text -1200.
        Assert.Equal("-1200", text);
        Assert.True(rc.Set("Drive:1", "Mode", "Run"));
        Assert.True(rc.Get("Drive:1", "Mode", out text));
        Assert.Equal("Run", text);

        // Current is read-only, so this write is refused with the read-only code.
        Assert.False(rc.Set("Drive:1", "Current", 2.0));
        Assert.Equal(RC.RMTCTRLERR_READONLY, rc.ErrorCode);
        Assert.Equal("Register is not writeable", rc.ErrorString);
        // Text writes are checked against the same limits as doubles. -3001 is one below Speed's
        // minimum of -3000.
        Assert.False(rc.Set("Drive:1", "Speed", "-3001"));
        Assert.Equal(RC.RMTCTRLERR_LOLIMIT, rc.ErrorCode);
        // An enumerated register refuses a name that is not among its values, and a numeric
        // register refuses text that is not a number. Both give the no-such-value code.
        Assert.False(rc.Set("Drive:1", "Mode", "Fast"));
        Assert.Equal(RC.RMTCTRLERR_NOSUCHVALUE, rc.ErrorCode);
        Assert.False(rc.Set("Drive:1", "Speed", "fast"));
        Assert.Equal(RC.RMTCTRLERR_NOSUCHVALUE, rc.ErrorCode);
    }

    [Fact]
    public void ForceLimitsClampsInsteadOfRefusing()
    {
        double value;
        // The fourth argument forces limits. With false, 5000 is refused as above Speed's maximum.
        // With true, the nearest limit, 3000, is stored instead.
        Assert.False(rc.Set("Drive:1", "Speed", 5000.0, false));
        Assert.Equal(RC.RMTCTRLERR_HILIMIT, rc.ErrorCode);
        Assert.Equal("Not allowed value, too high", rc.ErrorString);
        Assert.True(rc.Set("Drive:1", "Speed", 5000.0, true));
        Assert.True(rc.Get("Drive:1", "Speed", out value));
        Assert.Equal(3000, value);
        // The same holds for text: -5000 is refused, then forced to the minimum, -3000.
        Assert.False(rc.Set("Drive:1", "Speed", "-5000", false));
        Assert.True(rc.Set("Drive:1", "Speed", "-5000", true));
        Assert.True(rc.Get("Drive:1", "Speed", out value));
        Assert.Equal(-3000, value);
    }

    [Fact]
    public void SetNVWritesOnlyNonVolatileRegisters()
    {
        double value;
        // Acceleration and Alarm are non-volatile, so SetNV accepts both a double and a value
        // name. Alarm's High reads back as 2, its position among Off, Low and High.
        Assert.True(rc.SetNV("Drive:1", "Acceleration", 750.0));
        Assert.True(rc.Get("Drive:1", "Acceleration", out value));
        Assert.Equal(750, value);
        Assert.True(rc.SetNV("Sensor:2", "Alarm", "High"));
        Assert.True(rc.Get("Sensor:2", "Alarm", out value));
        Assert.Equal(2, value);

        // Speed is not non-volatile, so both overloads fail with the not-NV code.
        Assert.False(rc.SetNV("Drive:1", "Speed", 10.0));
        Assert.Equal(RC.RMTCTRLERR_NOT_NV, rc.ErrorCode);
        Assert.Equal("Register is not NonVolatile", rc.ErrorString);
        Assert.False(rc.SetNV("Drive:1", "Speed", "10"));
        Assert.Equal(RC.RMTCTRLERR_NOT_NV, rc.ErrorCode);
    }

    [Fact]
    public void ReadsRegisterProperties()
    {
        bool flag;
        double min, max;
        string smin, smax, fmt;
        Assert.True(rc.IsWriteable("Drive:1", "Speed", out flag));
        Assert.True(flag);
        Assert.True(rc.IsWriteable("Drive:1", "Current", out flag));
        Assert.False(flag);
        Assert.True(rc.IsNV("Drive:1", "Acceleration", out flag));
        Assert.True(flag);
        Assert.True(rc.IsNV("Drive:1", "Speed", out flag));
        Assert.False(flag);
        Assert.True(rc.GetMin("Drive:1", "Acceleration", out min));
        Assert.Equal(1, min);
        Assert.True(rc.GetMax("Drive:1", "Acceleration", out max));
        Assert.Equal(10000, max);
        Assert.True(rc.GetMinMax("Drive:1", "Mode", out min, out max));
        Assert.Equal(new[] { 0.0, 2.0 }, new[] { min, max });
        // The string overload returns the limits as text, the same numbers the CSV holds as
        // -3000;3000.
        Assert.True(rc.GetMinMax("Drive:1", "Speed", out smin, out smax));
        Assert.Equal(new[] { "-3000", "3000" }, new[] { smin, smax });
        Assert.True(rc.GetPrintfString("Drive:1", "Current", out fmt));
        Assert.Equal("%.2f A", fmt);

        // The text form is filled in even when the call fails.
        Assert.False(rc.GetMinMax("Drive:1", "Torque", out smin, out smax));
        Assert.Equal(RC.RMTCTRLERR_NOSUCHREGISTER, rc.ErrorCode);
        Assert.Equal("0", smin);
        Assert.False(rc.GetPrintfString("Motor:3", "Speed", out fmt));
        Assert.Equal("__error__", fmt);
        Assert.Equal(RC.RMTCTRLERR_NOSUCHDEVICE, rc.ErrorCode);
    }

    [Fact]
    public void ListsAllowedValues()
    {
        List<string> values;
        string value;
        Assert.True(rc.GetValues("Sensor:2", "Alarm", out values));
        Assert.Equal(new[] { "Off", "Low", "High" }, values);
        Assert.Equal(RC.RMTCTRLERR_OK, rc.ErrorCode);
        Assert.True(rc.GetFirstAllowedValue("Drive:1", "Mode", out value));
        Assert.Equal("Stop", value);
        Assert.True(rc.GetNextAllowedValue("Drive:1", "Mode", out value));
        Assert.Equal("Run", value);

        // Only an end that follows a first value counts as success.
        Assert.False(rc.GetValues("Drive:1", "Speed", out values));
        Assert.Equal(RC.RMTCTRLERR_NOMOREDATA, rc.ErrorCode);
        Assert.Empty(values);
        Assert.False(rc.GetFirstAllowedValue("Drive:1", "Speed", out value));
        Assert.Equal("__error__", value);
    }

    [Fact]
    public void LogsValuesInOrder()
    {
        double value;
        string text;
        Int32 first, second;
        // The text write and the double write below are logged alike, and either entry can be read
        // back in either form.
        Assert.True(rc.StartLog("Drive:1", "Mode", 10));
        Assert.True(rc.Set("Drive:1", "Mode", "Hold"));
        Assert.True(rc.Set("Drive:1", "Mode", 1.0));
        Assert.True(rc.GetLog("Drive:1", "Mode", out text, out first));
        Assert.Equal("Hold", text);
        Assert.True(rc.GetLog("Drive:1", "Mode", out value, out second));
        Assert.Equal(1, value);
        // Timestamps do not decrease from one entry to the next.
        Assert.True(second >= first);
        // A drained log fails with log-empty while logging stays on. After StopLog, both a read
        // and a second StopLog fail with not-logged.
        Assert.False(rc.GetLog("Drive:1", "Mode", out text));
        Assert.Equal(RC.RMTCTRLERR_LOGISEMPTY, rc.ErrorCode);
        Assert.Equal("__error__", text);
        Assert.Equal("Log is empty, no data", rc.ErrorString);
        Assert.True(rc.StopLog("Drive:1", "Mode"));
        Assert.False(rc.GetLog("Drive:1", "Mode", out value));
        Assert.Equal(RC.RMTCTRLERR_NOTLOGGED, rc.ErrorCode);
        Assert.False(rc.StopLog("Drive:1", "Mode"));
        Assert.Equal(RC.RMTCTRLERR_NOTLOGGED, rc.ErrorCode);
    }

    [Fact]
    public void LogReportsOverflowOnceAndRefusesAnEmptyQueue()
    {
        double value;
        Assert.False(rc.StartLog("Drive:1", "Speed", 0));
        Assert.Equal(RC.RMTCTRLERR_MEMORYFULL, rc.ErrorCode);
        Assert.True(rc.StartLog("Drive:1", "Speed", 1));
        // With room for one entry, the second write does not fit. The next read reports the
        // overflow, and the read after it returns the kept first value, 1.
        Assert.True(rc.Set("Drive:1", "Speed", 1.0));
        Assert.True(rc.Set("Drive:1", "Speed", 2.0));
        Assert.False(rc.GetLog("Drive:1", "Speed", out value));
        Assert.Equal(RC.RMTCTRLERR_LOGOVERFLOW, rc.ErrorCode);
        // LOGOVERFLOW has no text of its own: the previous one stays.
        Assert.Equal("OK, no error", rc.ErrorString);
        Assert.True(rc.GetLog("Drive:1", "Speed", out value));
        Assert.Equal(1, value);
    }

    [Fact]
    public void RefusesAMissingOrEditedCsv()
    {
        rc.Disconnect();
        // A path with no file behind it fails with the no-config-file code and leaves rc
        // disconnected.
        Assert.False(rc.Connect(RC.ConnectionType.sim, "", csv + ".missing"));
        Assert.Equal(RC.RMTCTRLERR_NOCFGFILE, rc.ErrorCode);
        Assert.Equal("REMOTECONTROL.CSV is not found", rc.ErrorString);
        Assert.False(rc.connected);

        // Changing Speed's limits in the copy makes the file fail its check, so Connect refuses it
        // as a wrong CSV.
        File.WriteAllText(csv, File.ReadAllText(csv).Replace("-3000;3000", "-9000;9000"));
        Assert.False(rc.Connect(RC.ConnectionType.sim, "", csv));
        Assert.Equal(RC.RMTCTRLERR_WRONGCFGFILE, rc.ErrorCode);
        Assert.Equal("Wrong REMOTECONTROL.CSV, not licensed or contains garbage", rc.ErrorString);
        // A number cast to ConnectionType that the library does not accept fails with the
        // can't-connect code.
        Assert.False(rc.Connect((RC.ConnectionType)7, "", csv));
        Assert.Equal(RC.RMTCTRLERR_CANTCONNECT, rc.ErrorCode);
    }
}
