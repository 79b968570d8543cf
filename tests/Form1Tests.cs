using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DemoApplicationEFIS321;
using Xunit;

// Drives the main window through its controls, with the scanner and relay stand-ins of stubs/
// running as processes on free loopback ports.
public class Form1Tests : IDisposable
{
    private readonly Form1 form = new Form1();
    private readonly StandIn relay;
    private readonly int relayPort = FreePort();

    public Form1Tests()
    {
        form.Show();
        relay = new StandIn("relay.py", relayPort.ToString());
    }

    public void Dispose()
    {
        relay.Dispose();
        form.Close();
    }

    // The scanner stand-in sends each image block in two TCP segments, which EFIS321 has to join.
    [Theory]
    [InlineData("EFIS321")]
    [InlineData("EFIS121")]
    public void Enrolled_finger_is_verified_shown_and_opens_its_door(string model)
    {
        string finger = Image(1);
        Enrol(7, finger);
        AddDoor("127.0.0.1", relayPort, 3, 5);

        string leds = Touch(Start(model), finger);

        Assert.Equal("Verified - 100  ID user = 7", form.textBox5.Text);
        Assert.Equal(256, form.pictureBox1.Image.Width);
        Assert.Equal(300, form.pictureBox1.Image.Height);
        Assert.Contains("LED green for 2 s", leds);
        Assert.True(WaitFor(() => relay.Output.Contains("relay mask 0x04 (contacts 3) on for 5 s")), relay.Output);
    }

    [Fact]
    public void Identification_names_the_matching_user_and_refuses_an_unknown_finger()
    {
        string first = Image(1);
        Enrol(1, first);
        Enrol(2, Image(2));
        AddDoor("127.0.0.1", relayPort, 1, 1);
        int port = Start("EFIS321");

        Touch(port, first);
        Assert.Equal("Verified - 100  ID user = 1", form.textBox5.Text);
        Assert.True(WaitFor(() => relay.Output.Contains("relay mask")));

        string leds = Touch(port, Image(3));
        Assert.Equal("No verified", form.textBox5.Text);
        Assert.Contains("LED red for 1 s", leds);
        Assert.Single(relay.Output.Split('\n'), line => line.StartsWith("relay mask"));
    }

    [Fact]
    public void Only_the_callers_door_is_switched_and_a_failed_door_leaves_the_server_running()
    {
        string finger = Image(1);
        Enrol(1, finger);
        AddDoor("10.0.0.9", relayPort, 1, 1);
        AddDoor("127.0.0.1", FreePort(), 1, 1);   // no relay board there
        int port = Start("EFIS121");

        Touch(port, finger);
        Assert.DoesNotContain("Verified", form.textBox5.Text);
        Assert.NotEqual("", form.textBox5.Text);
        Assert.DoesNotContain("relay mask", relay.Output);

        Touch(port, Image(2));
        Assert.Equal("No verified", form.textBox5.Text);
    }

    [Fact]
    public void White_image_on_EFIS321_is_no_finger_and_leaves_the_result_line()
    {
        form.textBox5.Text = "before";
        string leds = Touch(Start("EFIS321"), Image(0));
        Assert.Equal("before", form.textBox5.Text);
        Assert.Equal("", leds);
    }

    [Fact]
    public void Enrolment_with_no_scanner_at_the_address_adds_nobody()
    {
        Fill("textBox2", 1);
        Fill("textBox6", "127.0.0.1");
        Fill("textBox7", FreePort());
        Click("button2");
        Assert.Equal(0, form.num_tempdata);
        Assert.Empty(((ListBox)form.Controls["listBox1"]).Items);
        Assert.Contains("not opened", form.textBox5.Text);
    }

    private void Enrol(int id, string image)
    {
        int port = FreePort();
        using (new StandIn("scanner.py", image, "--listen", port.ToString()))
        {
            Fill("textBox2", id);
            Fill("textBox3", "First" + id);
            Fill("textBox4", "Last" + id);
            Fill("textBox6", "127.0.0.1");
            Fill("textBox7", port);
            Click("button2");
        }
    }

    private void AddDoor(string scannerIp, int relayPort, int contact, int delay)
    {
        Fill("textBox8", scannerIp);
        Fill("textBox9", "127.0.0.1");
        Fill("textBox10", relayPort);
        ((NumericUpDown)form.Controls["numericUpDown1"]).Value = contact;
        ((NumericUpDown)form.Controls["numericUpDown2"]).Value = delay;
        Click("button3");
    }

    private int Start(string model)
    {
        int port = FreePort();
        Fill("textBox1", port);
        ((ComboBox)form.Controls["comboBox1"]).SelectedItem = model;
        Click("button1");
        return port;
    }

    // A scanner with this image dials the server; returns what it printed once the program hung up.
    private static string Touch(int port, string image)
    {
        using (StandIn scanner = new StandIn("scanner.py", image, "--connect", "127.0.0.1:" + port))
        {
            Assert.True(scanner.process.WaitForExit(20000), "the program kept the scanner");
            scanner.process.WaitForExit();   // and its output is read to the end
            return scanner.Output;
        }
    }

    private void Fill(string name, object value) { form.Controls[name].Text = value.ToString(); }

    private void Click(string name) { ((Button)form.Controls[name]).PerformClick(); }

    private static bool WaitFor(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition() && watch.ElapsedMilliseconds < 10000) System.Threading.Thread.Sleep(50);
        return condition();
    }

    private static readonly Random ports = new Random();

    // Above 32767, where a relay port no longer fits a short.
    private static int FreePort()
    {
        while (true)
        {
            TcpListener listener = new TcpListener(IPAddress.Any, ports.Next(33000, 60000));
            try { listener.Start(); }
            catch (SocketException) { continue; }
            listener.Stop();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }
    }

    // A 256 x 300 PGM of random grey (a finger per seed), or white for seed 0.
    private static string Image(int seed)
    {
        byte[] pixels = new byte[256 * 300];
        if (seed == 0) for (int i = 0; i < pixels.Length; i++) pixels[i] = 0xFF;
        else new Random(seed).NextBytes(pixels);
        string path = Path.GetTempFileName();
        using (FileStream file = File.Create(path))
        {
            byte[] header = System.Text.Encoding.ASCII.GetBytes("P5 256 300 255\n");
            file.Write(header, 0, header.Length);
            file.Write(pixels, 0, pixels.Length);
        }
        return path;
    }

    private sealed class StandIn : IDisposable
    {
        public readonly Process process;
        private readonly List<string> lines = new List<string>();

        public StandIn(string script, params string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", script))) dir = Path.GetDirectoryName(dir);
            ProcessStartInfo info = new ProcessStartInfo("python3",
                "-u \"" + Path.Combine(dir, "stubs", script) + "\" " + string.Join(" ", args));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            if (Array.IndexOf(args, "--connect") < 0) Assert.True(WaitFor(() => Output.Contains("listening")));
        }

        public string Output { get { lock (lines) return string.Join("\n", lines); } }

        public void Dispose() { if (!process.HasExited) process.Kill(); }
    }
}
