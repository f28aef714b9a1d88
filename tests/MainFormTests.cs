/*
 * Drives rctest.MainForm through its controls, found by name. Each test gets a fresh form whose
 * CSVLabel holds the path of a temporary copy of the sample CSV. Tests press buttons with
 * PerformClick, pump messages with Application.DoEvents, and then read the text boxes and the
 * RegsDevsTextBox list. A timer closes and counts every other open form, so a message box makes
 * Click or ClickLine fail on the count instead of blocking. Dispose disconnects a still-connected
 * form, so that the next test's Connect is not refused as already connected. It then deletes the
 * copy.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The rctest form driven as its user drives it, against the native library's stand-in, on its own
/// copy of the sample CSV.
/// </summary>
public class MainFormTests : IDisposable
{
    readonly string csv = Path.GetTempFileName();
    readonly rctest.MainForm form = new rctest.MainForm();
    /// <summary>
    /// This is a Windows Forms timer, so it ticks only while messages are pumped. A modal message
    /// box runs its own message loop, which keeps the timer ticking.
    /// </summary>
    readonly Timer closer = new Timer();
    /// <summary>
    /// Counts the forms the timer has closed. Click and ClickLine assert that it is still zero.
    /// </summary>
    int boxes;

    public MainFormTests()
    {
        // A message box is modal: close it, so that a test that raises one fails instead of hanging.
        closer.Tick += (sender, e) =>
        {
            // ToArray takes a copy first, because closing a form removes it from
            // Application.OpenForms while the loop runs.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
            {
                boxes++;
                box.Close();
            }
        };
        closer.Start();
        // Tests edit only their own temporary copy, so the sample CSV beside the test binaries
        // stays unchanged.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "REMOTECONTROL.CSV"), csv, true);
        // The form reads the CSV path from this label, so the label is set before the form is
        // shown and connects.
        Find("CSVLabel").Text = csv;
        form.Show();
        // Lets the form finish showing before a test clicks.
        Application.DoEvents();
    }

    public void Dispose()
    {
        if (Find("DisconnectButton").Enabled) ((Button)Find("DisconnectButton")).PerformClick();
        closer.Dispose();
        form.Close();
        form.Dispose();
        File.Delete(csv);
    }

    Control Find(string name)
    {
        // Searches child controls recursively. Indexing the empty result throws, so a renamed
        // control fails the test at once.
        return form.Controls.Find(name, true)[0];
    }

    void Click(string name)
    {
        ((Button)Find(name)).PerformClick();
        // A message box raised by the handler blocks inside PerformClick until the timer closes
        // it. DoEvents then handles what the click posted before the count is checked.
        Application.DoEvents();
        Assert.Equal(0, boxes);
    }

    void Type(string name, string text)
    {
        Find(name).Text = text;
    }

    string[] Lines()
    {
        return ((RichTextBox)Find("RegsDevsTextBox")).Lines;
    }

    void ConnectAndList()
    {
        Click("ConnectButton");
        Assert.False(Find("ConnectButton").Enabled);
        Click("GetRegsButton");
    }

    /// <summary>
    /// Puts the cursor on a line of the list and raises the list's Click event, as a mouse click does.
    /// </summary>
    void ClickLine(string line)
    {
        RichTextBox box = (RichTextBox)Find("RegsDevsTextBox");
        box.SelectionStart = box.GetFirstCharIndexFromLine(Array.IndexOf(box.Lines, line)) + 1;
        // The form's handler works from the caret position. Control.OnClick is protected, so
        // reflection raises the Click event without a mouse.
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
        Assert.Equal(0, boxes);
    }

    [Fact]
    public void ShowsTheTitleAndTheChecksumButton()
    {
        Assert.Equal("REMOTECONTROL64.DLL test", form.Text);
        Assert.True(Find("ChecksumButton").Visible);
    }

    [Fact]
    public void ConnectAndDisconnectSwapTheButtons()
    {
        Click("ConnectButton");
        Assert.False(Find("ConnectButton").Enabled);
        Assert.True(Find("DisconnectButton").Enabled);
        Click("DisconnectButton");
        Assert.True(Find("ConnectButton").Enabled);
        Assert.False(Find("DisconnectButton").Enabled);
        ((RadioButton)Find("TCPRadioButton")).Checked = true;
        // Connects again, now over TCP with the host taken from IPTextBox. Dispose disconnects it.
        Type("IPTextBox", "localhost");
        Click("ConnectButton");
        Assert.False(Find("ConnectButton").Enabled);
    }

    [Fact]
    public void ListsDevicesWithTheirRegistersIndented()
    {
        ConnectAndList();
        // Devices appear flush left with their registers below them, indented by four spaces.
        // Empty lines are dropped before the comparison.
        Assert.Equal(new[] { "Drive:1", "    Speed", "    Current", "    Acceleration", "    Mode",
            "Sensor:2", "    Temperature", "    Alarm" }, Lines().Where(l => l.Length > 0));
    }

    [Fact]
    public void ClickOnARegisterShowsItsDeviceLimitsValuesAndValue()
    {
        ConnectAndList();
        // Alarm has named values, so the text box shows the name Off while the double box shows 0.
        ClickLine("    Alarm");
        Assert.Equal("Sensor:2", Find("DevnameBox").Text);
        Assert.Equal("Alarm", Find("RegnameBox").Text);
        Assert.Equal("0", Find("MinTextBox").Text);
        Assert.Equal("2", Find("MaxTextBox").Text);
        Assert.Equal("Off, Low, High", Find("ValuesEnumBox").Text);
        Assert.Equal("Off", Find("ValueSTextBox").Text);
        Assert.Equal("0", Find("ValueDTextBox").Text);

        ClickLine("    Current");
        Assert.Equal("Drive:1", Find("DevnameBox").Text);
        Assert.Equal("20", Find("MaxTextBox").Text);
        // A register without named values leaves the values box empty. Its text value carries the
        // register's format, here a unit suffix.
        Assert.Equal("", Find("ValuesEnumBox").Text);
        Assert.Equal("1.25 A", Find("ValueSTextBox").Text);
        // A click on a device line changes only the device box. The register box keeps the
        // register picked last.
        ClickLine("Sensor:2");
        Assert.Equal("Sensor:2", Find("DevnameBox").Text);
        Assert.Equal("Current", Find("RegnameBox").Text);
    }

    /// <summary>
    /// Picks a register, writes a value through one of the set buttons, picks it again and reads
    /// the value back from the other value box.
    /// </summary>
    void SetAndReadBack(string register, string valuebox, string button, string value, string readbox)
    {
        ClickLine(register);
        Type(valuebox, value);
        Click(button);
        // The register is picked again so that the form rereads its value into both boxes.
        ClickLine(register);
        Assert.Equal(value, Find(readbox).Text);
    }

    [Fact]
    public void SetsValuesAsTextAsDoubleAndNonVolatile()
    {
        ConnectAndList();
        // Speed is used for the plain set buttons and Acceleration for the NV buttons, because NV
        // writes are refused on registers that are not non-volatile.
        SetAndReadBack("    Speed", "ValueSTextBox", "SetSButton", "120", "ValueDTextBox");
        SetAndReadBack("    Speed", "ValueDTextBox", "SetDButton", "-250", "ValueSTextBox");
        SetAndReadBack("    Acceleration", "ValueSTextBox", "SetNVSButton", "800", "ValueDTextBox");
        SetAndReadBack("    Acceleration", "ValueDTextBox", "SetNVDButton", "900", "ValueSTextBox");
    }

    [Fact]
    public void LogsValuesAndShowsThemAsTextAndAsDouble()
    {
        ConnectAndList();
        ClickLine("    Mode");
        Type("LogSizeTextBox", "10");
        // Mode's log gets room for ten entries, and the two writes below fill two of them.
        Click("LogStartButton");
        Type("ValueSTextBox", "Run");
        Click("SetSButton");
        Type("ValueSTextBox", "Hold");
        Click("SetSButton");
        // The log replaces the list, one line per entry, oldest first, each ending in " ms: " and
        // the value.
        Click("GetLogSButton");
        string[] lines = Lines();
        Assert.EndsWith(" ms: Run", lines[0]);
        Assert.EndsWith(" ms: Hold", lines[1]);
        // The list shows the log now: a click on it picks nothing.
        ClickLine(lines[0]);
        Assert.Equal("Drive:1", Find("DevnameBox").Text);

        // Listing again replaces the log lines, but the boxes still hold Drive:1 and Mode, so the
        // write below goes to Mode.
        Click("GetRegsButton");
        Type("ValueDTextBox", "0");
        Click("SetDButton");
        Click("GetLogDButton");
        Assert.EndsWith(" ms: 0", Lines()[0]);
        // The first read already took out Run and Hold, so only the new entry is left.
        Assert.Equal("", Lines()[1]);
        ClickLine(Lines()[0]);
        Assert.Equal("Drive:1", Find("DevnameBox").Text);

        Click("LogStopButton");
        // Module1 is internal to the form's assembly, so it is reached by reflection to read the
        // log directly with the form's handle.
        Type module = typeof(rctest.MainForm).Assembly.GetType("rctest.Module1");
        // The last two slots receive the out values. Their initial values only fix the boxed types
        // as double and Int32.
        object[] args = { module.GetField("rcHandle").GetValue(null), "Drive:1", "Mode", 0.0, 0 };
        Assert.Equal(RC.RMTCTRLERR_NOTLOGGED, module.GetMethod("rcGetRegFromLogAsDouble2").Invoke(null, args));
    }

    [Fact]
    public void ChecksumButtonMakesAnEditedCsvConnect()
    {
        // The changed limits make the CSV fail its check. The button makes it connect again, and
        // the form then shows the new minimum.
        File.WriteAllText(csv, File.ReadAllText(csv).Replace("-3000;3000", "-4000;4000"));
        Click("ChecksumButton");
        ConnectAndList();
        ClickLine("    Speed");
        Assert.Equal("-4000", Find("MinTextBox").Text);
    }
}
