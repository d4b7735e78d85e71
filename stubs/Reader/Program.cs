// Stand-in for the code-reading device (the reader). It plays one reader
// on 127.0.0.1 (or another loopback address given with --address) for the setup program: no decoding and no real imaging. It keeps the parameter values
// it is sent, stores a configuration, accepts a firmware upload, and on a trigger sends the next line
// of a codes file with an image (a file given to it, or a blank bitmap with the code's text drawn on it);
// a line of the codes file may be a whole result element, sent as it stands. A tuning run pushes its
// samples as results carrying tune data (see Device.Tune).
// It reports no licence and no feature key, and refuses every key, licence file and licence request.
// A read result is pushed as the result element that the program's DataManReadResult.Parse reads.
//
// Wire protocol (plain text lines, UTF-8; every frame is one header line, then <len> bytes of payload):
//   request  "<id> <COMMAND> <len> [text]"      reply "<id> OK|ERR|AUTH <len> [text]"
//   event    "* <EVENT> <len> [text]"           (RESULT, FRAME, FIRMWARE, LOG)
// Discovery: a UDP datagram "DISCOVER" to the discovery port is answered with "READER\t" + identity;
// "SETNETWORK\tmac=...\tpassword=...\tdhcp=...\tip=...\tmask=...\tgateway=..." for its MAC sets its network values.
// --address takes only loopback addresses (127.0.0.0/8): readers told apart by address stay on the loopback network.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace Reader
{
    /// <summary>
    /// Starts the stand-in: Reader.exe --port N [--address 127.x.y.z] [--type MODEL] [--codes FILE] [--image FILE]
    /// [--discovery-port N] [--name NAME] [--password PASSWORD] [--serial PTY] [--firmware VERSION] [--setups N].
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Dictionary<string, string> options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                options[args[i].TrimStart('-')] = args[i + 1];
            }
            IPAddress address;
            if (!IPAddress.TryParse(options.ContainsKey("address") ? options["address"] : "127.0.0.1", out address) ||
                address.AddressFamily != AddressFamily.InterNetwork || address.GetAddressBytes()[0] != 127)
            {
                Console.Error.WriteLine("--address takes a loopback address (127.0.0.0/8) only");
                return 2;
            }
            options["address"] = address.ToString();
            if (!options.ContainsKey("port"))
            {
                Console.Error.WriteLine("usage: Reader.exe --port N [--address 127.x.y.z] [--type MODEL] [--codes FILE] [--image FILE] [--discovery-port N] [--name NAME] [--password PASSWORD] [--serial PTY] [--firmware VERSION]");
                return 2;
            }
            Device device = new Device(options);
            TcpListener listener = new TcpListener(address, int.Parse(options["port"]));
            listener.Start();
            if (options.ContainsKey("discovery-port"))
            {
                new Thread(delegate() { device.AnswerDiscovery(address, int.Parse(options["discovery-port"])); }) { IsBackground = true }.Start();
            }
            if (options.ContainsKey("serial"))
            {
                new Thread(delegate() { device.ServeSerial(options["serial"]); }) { IsBackground = true }.Start();
            }
            Console.WriteLine("reader listening on " + address + ":" + options["port"]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                Session session = new Session(device, client.GetStream(), client.GetStream());
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>One connection to the stand-in: reads requests and writes replies and events.</summary>
    public class Session
    {
        private readonly Device mDevice;
        private readonly Stream mStream;
        private readonly Stream mOutput;
        private readonly object mWriteLock = new object();

        /// <summary>Set by LOGIN when the stand-in has a password.</summary>
        public bool LoggedIn;

        /// <summary>A session reading from input and writing to output (the same stream for TCP).</summary>
        public Session(Device device, Stream input, Stream output)
        {
            mDevice = device;
            mStream = input;
            mOutput = output;
        }

        public void Run()
        {
            mDevice.AddSession(this);
            try
            {
                while (true)
                {
                    string line = ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    string[] head = line.Split(new char[] { ' ' }, 4);
                    if (head.Length < 3)
                    {
                        continue;
                    }
                    byte[] payload = ReadBytes(int.Parse(head[2]));
                    string text = head.Length > 3 ? head[3] : "";
                    mDevice.Handle(this, head[0], head[1].ToUpperInvariant(), text, payload);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                mDevice.RemoveSession(this);
                Close();
            }
        }

        /// <summary>Writes one frame; tag is the request id or "*" for an event.</summary>
        public void Send(string tag, string name, string text, byte[] payload)
        {
            payload = payload ?? new byte[0];
            byte[] head = Encoding.UTF8.GetBytes(tag + " " + name + " " + payload.Length + (string.IsNullOrEmpty(text) ? "" : " " + text) + "\n");
            lock (mWriteLock)
            {
                try
                {
                    mOutput.Write(head, 0, head.Length);
                    mOutput.Write(payload, 0, payload.Length);
                    mOutput.Flush();
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        public void Close()
        {
            mStream.Close();
            mOutput.Close();
        }

        private string ReadLine()
        {
            MemoryStream line = new MemoryStream();
            while (true)
            {
                int b = mStream.ReadByte();
                if (b < 0)
                {
                    return null;
                }
                if (b == '\n')
                {
                    return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
                }
                line.WriteByte((byte)b);
            }
        }

        private byte[] ReadBytes(int count)
        {
            byte[] data = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = mStream.Read(data, done, count - done);
                if (n <= 0)
                {
                    throw new IOException("connection closed");
                }
                done += n;
            }
            return data;
        }
    }

    /// <summary>The state of the one device the stand-in plays, and its answers to each command.</summary>
    public class Device
    {
        private const string Realm = "reader";
        private readonly Dictionary<string, string> mOptions;
        private readonly object mLock = new object();
        private readonly List<Session> mSessions = new List<Session>();
        private Dictionary<string, string> mValues = new Dictionary<string, string>();
        private Dictionary<string, string> mSaved = new Dictionary<string, string>();
        private readonly Dictionary<string, string> mScripts = new Dictionary<string, string>();
        private readonly List<byte[]> mBuffer = new List<byte[]>();
        /// <summary>The buffer slot of the last read's image: the buffer is a ring of 10 slots numbered from 1.</summary>
        private int mSlot;
        private readonly List<string> mLog = new List<string>();
        private string[] mCodes;
        private int mNextCode;
        private int mResultId;
        private string mLastCode = "";
        private byte[] mLastImage;
        private string mFirmware;
        private bool mLive;
        private bool mTriggerOn;
        private volatile bool mTuning;

        public Device(Dictionary<string, string> options)
        {
            mOptions = options;
            mFirmware = Option("firmware", "5.0.0");
            mCodes = options.ContainsKey("codes") ? File.ReadAllLines(options["codes"]) : new string[0];
            Log("power on");
        }

        private string Option(string name, string fallback)
        {
            return mOptions.ContainsKey(name) ? mOptions[name] : fallback;
        }

        /// <summary>The identity the device reports on IDENTITY and to discovery, tab-separated key=value.</summary>
        public string Identity()
        {
            return "model=" + Option("type", "DM300") + "\tname=" + Name() +
                "\tfirmware=" + mFirmware + "\tserial=SN" + Option("port", "0") + "\tmac=02-00-00-00-" + (int.Parse(Option("port", "0")) >> 8).ToString("X2") + "-" + (int.Parse(Option("port", "0")) & 255).ToString("X2") +
                "\tip=" + Option("address", "127.0.0.1") + "\tport=" + Option("port", "0") + "\tgroup=" + Value("/Communication/Protocols/MST/Groupname") + "\tfeaturekeys=";
        }

        /// <summary>A value as set, else empty.</summary>
        private string Value(string path)
        {
            lock (mLock)
            {
                return mValues.ContainsKey(path) ? mValues[path] : "";
            }
        }

        /// <summary>The device name: as set through "/Info/Device name", else from the command line.</summary>
        private string Name()
        {
            return mValues.ContainsKey("/Info/Device name") ? mValues["/Info/Device name"] : Option("name", "reader-" + Option("port", "0"));
        }

        /// <summary>Licence values are the device's own: no SET or configuration changes them.</summary>
        private static bool IsLicence(string path)
        {
            return path.IndexOf("licen", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>The values of the "/Info/..." parameters and the MAC address that the identity gives, over the values set.</summary>
        private Dictionary<string, string> ValuesWithInfo()
        {
            Dictionary<string, string> values = new Dictionary<string, string>(mValues);
            values["/Info/Device"] = Option("type", "DM300");
            values["/Info/Device name"] = Name();
            values["/Info/Version"] = mFirmware;
            values["/Info/Serial number"] = "SN" + Option("port", "0");
            values["/Info/Software/Enabled licenses"] = "";
            values["/Communication/Interfaces/EN0/MAC address"] = Identity().Split('\t')[4].Substring(4);
            // With --setups N the device has read setups 1..N-1 ("#id/path" keys), unused until set, beside the main one.
            for (int i = 0; i < int.Parse(Option("setups", "0")); i++)
            {
                values["/Setup control/Version"] = "1";
                string used = (i == 0 ? "" : "#" + i) + "/Setup control/Used";
                if (!values.ContainsKey(used))
                {
                    values[used] = i == 0 ? "True" : "False";
                }
            }
            return values;
        }

        public void AddSession(Session s)
        {
            lock (mLock)
            {
                mSessions.Add(s);
            }
            Log("connected");
        }

        public void RemoveSession(Session s)
        {
            lock (mLock)
            {
                mSessions.Remove(s);
            }
        }

        private void Log(string text)
        {
            lock (mLog)
            {
                mLog.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text);
                if (mLog.Count > 200)
                {
                    mLog.RemoveAt(0);
                }
            }
        }

        private void Push(string name, string text, byte[] payload)
        {
            Session[] sessions;
            lock (mLock)
            {
                sessions = mSessions.ToArray();
            }
            foreach (Session s in sessions)
            {
                s.Send("*", name, text, payload);
            }
        }

        /// <summary>Answers one request; every request gets exactly one reply.</summary>
        public void Handle(Session s, string id, string command, string text, byte[] payload)
        {
            if (mOptions.ContainsKey("password") && !s.LoggedIn && command != "IDENTITY" && command != "LOGIN" && command != "REALM" && command != "PING")
            {
                s.Send(id, "AUTH", Realm, null);
                return;
            }
            string arg = text.Split(' ')[0].ToUpperInvariant();
            string rest = text.IndexOf(' ') < 0 ? "" : text.Substring(text.IndexOf(' ') + 1);
            lock (mLock)
            {
                switch (command)
                {
                    case "PING":
                        s.Send(id, "OK", "", null);
                        return;
                    case "IDENTITY":
                        s.Send(id, "OK", Identity(), null);
                        return;
                    case "REALM":
                        s.Send(id, "OK", Realm, null);
                        return;
                    case "LOGIN":
                        // "LOGIN <user>\t<password>"; the stand-in checks only the password.
                        s.LoggedIn = text.Substring(text.IndexOf('\t') + 1) == Option("password", "");
                        s.Send(id, s.LoggedIn ? "OK" : "AUTH", s.LoggedIn ? "" : Realm, null);
                        return;
                    case "GET":
                        Dictionary<string, string> values = ValuesWithInfo();
                        s.Send(id, "OK", values.ContainsKey(text) ? values[text] : "unknown", null);
                        return;
                    case "SET":
                        // "SET <path>\t<value>": paths hold spaces, values never hold a tab.
                        string[] pv = text.Split(new char[] { '\t' }, 2);
                        if (IsLicence(pv[0]))
                        {
                            s.Send(id, "ERR", "licences are refused", null);
                            return;
                        }
                        mValues[pv[0]] = pv.Length > 1 ? pv[1] : "";
                        Log("set " + pv[0]);
                        s.Send(id, "OK", "", null);
                        return;
                    case "GETALL":
                        s.Send(id, "OK", "", Encoding.UTF8.GetBytes(Serialize(ValuesWithInfo())));
                        return;
                    case "APPLY":
                        mSaved = new Dictionary<string, string>(mValues);
                        Log("apply");
                        s.Send(id, "OK", "", null);
                        return;
                    case "RESET":
                        mValues.Clear();
                        Log("reset to defaults");
                        s.Send(id, "OK", "", null);
                        return;
                    case "REBOOT":
                        s.Send(id, "OK", "", null);
                        Reboot();
                        return;
                    case "CONFIG":
                        if (arg == "PUT" && payload.Length > 0 && Deserialize(Encoding.UTF8.GetString(payload)).Count == 0)
                        {
                            // A file that is not empty but holds no configuration lines is refused; the values stay.
                            s.Send(id, "ERR", "the file holds no configuration", null);
                        }
                        else if (arg == "PUT")
                        {
                            mValues = Deserialize(Encoding.UTF8.GetString(payload));
                            foreach (string path in new List<string>(mValues.Keys))
                            {
                                if (IsLicence(path))
                                {
                                    mValues.Remove(path);
                                }
                            }
                            Log("configuration stored");
                            s.Send(id, "OK", "", null);
                        }
                        else
                        {
                            s.Send(id, "OK", "", Encoding.UTF8.GetBytes(Serialize(mValues)));
                        }
                        return;
                    case "TRIGGER":
                        // ON, SINGLE and the learn triggers (AUTOLEARN, TIMEDLEARNMODE) read; STATUS tells ON or OFF.
                        mTriggerOn = arg == "STATUS" ? mTriggerOn : arg == "ON";
                        Log("trigger " + text);
                        s.Send(id, "OK", arg == "STATUS" ? (mTriggerOn ? "ON" : "OFF") : "", null);
                        if (arg != "OFF" && arg != "STATUS")
                        {
                            Read(null);
                        }
                        return;
                    case "IMAGEUPLOAD":
                        // "IMAGEUPLOAD <name>" with the image: read as if the device had taken it.
                        s.Send(id, payload.Length > 0 ? "OK" : "ERR", payload.Length > 0 ? "" : "empty image", null);
                        if (payload.Length > 0)
                        {
                            Read(payload);
                        }
                        return;
                    case "CONFIGCODE":
                        // "CONFIGCODE [BACKUP]": an image of the configuration code (its text drawn, no encoding).
                        s.Send(id, "OK", "png", MakeImage((arg == "BACKUP" ? "BACKUP " : "CONFIG ") + mValues.Count));
                        return;
                    case "FTP":
                        // "FTP SEND": the stand-in has no FTP client.
                        s.Send(id, "ERR", "no FTP server reachable", null);
                        return;
                    case "FOCUS":
                    case "INPUT":
                    case "READSETUP":
                        // "FOCUS TRAIN", "INPUT <line> ON|OFF", "READSETUP MOVE <id> <index>": the stand-in has
                        // no optics, no input lines and one set of values, so it only logs them.
                        Log(command.ToLowerInvariant() + " " + text);
                        s.Send(id, "OK", "", null);
                        return;
                    case "FORMATTEST":
                        s.Send(id, "OK", "", null);
                        Read(null);
                        return;
                    case "TUNE":
                        // "TUNE START" runs the tuning samples on a thread of their own; "TUNE CANCEL" ends them.
                        s.Send(id, "OK", "", null);
                        if (arg == "CANCEL" || !mTuning)
                        {
                            mTuning = arg != "CANCEL";
                            if (mTuning)
                            {
                                new Thread(Tune) { IsBackground = true }.Start();
                            }
                        }
                        return;
                    case "IMAGE":
                    case "IMAGEAREA":
                        s.Send(id, "OK", "png", mLastImage ?? MakeImage(""));
                        return;
                    case "LIVE":
                        s.Send(id, "OK", "", null);
                        if (arg == "ON" && !mLive)
                        {
                            mLive = true;
                            new Thread(SendFrames) { IsBackground = true }.Start();
                        }
                        mLive = arg == "ON";
                        return;
                    case "BUFFER":
                        if (arg == "DELETE")
                        {
                            mBuffer.Clear();
                            mSlot = 0;
                            s.Send(id, "OK", "", null);
                        }
                        else if (arg == "GET" && int.Parse(rest) > 0 && int.Parse(rest) <= mBuffer.Count)
                        {
                            s.Send(id, "OK", "png", mBuffer[int.Parse(rest) - 1]);
                        }
                        else
                        {
                            s.Send(id, arg == "GET" ? "ERR" : "OK", arg == "GET" ? "no such image slot" : mBuffer.Count.ToString(), null);
                        }
                        return;
                    case "TRAIN":
                        // "TRAIN [<name>]" with the image file trains on that image, else on the last one.
                        mLastImage = payload.Length > 0 ? payload : mLastImage;
                        mValues["/Data Matrix/Learning/Learned"] = (arg != "DELETE").ToString();
                        Log(arg == "DELETE" ? "training data deleted" : "trained");
                        s.Send(id, "OK", "", null);
                        return;
                    case "SCRIPT":
                        if (arg == "PUT")
                        {
                            mScripts[rest] = Encoding.UTF8.GetString(payload);
                        }
                        s.Send(id, "OK", "", arg == "PUT" ? null : Encoding.UTF8.GetBytes(mScripts.ContainsKey(rest) ? mScripts[rest] : ""));
                        return;
                    case "FIRMWARE":
                        UpdateFirmware(s, id, text, payload);
                        return;
                    case "FEATUREKEYS":
                        // The stand-in has no feature key and takes none.
                        s.Send(id, arg == "" || arg == "GET" ? "OK" : "ERR", arg == "" || arg == "GET" ? "" : "feature keys are refused", null);
                        return;
                    case "LICENSE":
                        Log("licence request refused");
                        s.Send(id, "ERR", "licence requests are refused", null);
                        return;
                    case "LOG":
                        if (arg == "DELETE")
                        {
                            lock (mLog)
                            {
                                mLog.Clear();
                            }
                            s.Send(id, "OK", "", null);
                        }
                        else
                        {
                            lock (mLog)
                            {
                                s.Send(id, "OK", "", Encoding.UTF8.GetBytes(string.Join("\n", mLog.ToArray())));
                            }
                        }
                        return;
                    default:
                        s.Send(id, "ERR", "unknown command " + command, null);
                        return;
                }
            }
        }

        /// <summary>
        /// Sends the next code of the codes file with its image (the one given, else the image file,
        /// else the code's text drawn) as a RESULT event: a result element, a good read when there is a code,
        /// its imageCount the number of images in the buffer.
        /// A line that is itself a result element (with validation or code-quality blocks, say) is sent
        /// as it stands, with the image id set; its code attribute is the code.
        /// </summary>
        private void Read(byte[] image)
        {
            string line = mCodes.Length == 0 ? "" : mCodes[mNextCode++ % mCodes.Length];
            XmlDocument document = new XmlDocument();
            if (line.StartsWith("<result"))
            {
                document.LoadXml(line);
            }
            XmlElement result = document.DocumentElement ?? document.CreateElement("result");
            mLastCode = line.StartsWith("<result") ? result.GetAttribute("code") : line;
            mLastImage = image ?? (mOptions.ContainsKey("image") ? File.ReadAllBytes(mOptions["image"]) : MakeImage(mLastCode));
            mSlot = mSlot % 10 + 1;
            if (mBuffer.Count < mSlot)
            {
                mBuffer.Add(mLastImage);
            }
            else
            {
                mBuffer[mSlot - 1] = mLastImage;
            }
            mResultId++;
            Log("read " + mResultId);
            result.SetAttribute("code", mLastCode);
            if (!result.HasAttribute("status"))
            {
                result.SetAttribute("status", mLastCode.Length > 0 ? "NoError" : "NotAvailable");
            }
            result.SetAttribute("imageId", mResultId.ToString());
            result.SetAttribute("imageCount", mBuffer.Count.ToString());
            result.SetAttribute("imageSlot", mSlot.ToString());
            Push("RESULT", result.OuterXml, mLastImage);
        }

        /// <summary>
        /// A tuning run: tries three lightings (exposure and gain rising with each), one every 100 ms, each
        /// pushed as a Running result with its sample and the samples so far; then a Finished result whose
        /// sub-results hold the samples ranked (position 0 = best, the lighting with most segments lit), or
        /// a Canceled result when "TUNE CANCEL" came first.
        /// </summary>
        private void Tune()
        {
            string[] lights = { "SOUTH NORTH", "WEST EAST", "SOUTH WEST NORTH EAST" };
            XmlDocument doc = new XmlDocument();
            XmlElement history = doc.CreateElement("history");
            for (int i = 0; i < lights.Length && mTuning; i++)
            {
                Thread.Sleep(100);
                XmlElement sample = doc.CreateElement("sample");
                sample.SetAttribute("position", (lights.Length - 1 - i).ToString());
                sample.SetAttribute("resultId", Interlocked.Increment(ref mResultId).ToString());
                sample.SetAttribute("current", "1");
                sample.SetAttribute("brightness", (20 + 10 * i).ToString());
                sample.SetAttribute("normScore", (40 + 20 * i).ToString());
                sample.SetAttribute("decodeTime", (30 - 5 * i).ToString());
                sample.SetAttribute("light", i.ToString());
                sample.SetAttribute("inner", lights[i]);
                sample.SetAttribute("outer", lights[i]);
                sample.SetAttribute("exposure", (250 << i).ToString());
                sample.SetAttribute("gain", (10 * (i + 1)).ToString());
                sample.SetAttribute("focus", "0");
                history.AppendChild(sample);
                PushTune(doc, "Running", (i + 1) * 100 / (lights.Length + 1), sample, history, false);
            }
            Thread.Sleep(100);
            PushTune(doc, mTuning ? "Finished" : "Canceled", 100, null, history, mTuning);
            mTuning = false;
        }

        /// <summary>Pushes one tuning result (with the next code and its image); with top, a sub-result per sample.</summary>
        private void PushTune(XmlDocument doc, string status, int progress, XmlElement sample, XmlElement history, bool top)
        {
            lock (mLock)
            {
                mLastCode = mCodes.Length == 0 ? "" : mCodes[mNextCode++ % mCodes.Length];
                mLastImage = MakeImage(mLastCode);
                XmlElement result = doc.CreateElement("result");
                result.SetAttribute("code", mLastCode);
                result.SetAttribute("status", mLastCode.Length > 0 ? "NoError" : "NotAvailable");
                result.SetAttribute("imageId", sample != null ? sample.GetAttribute("resultId") : Interlocked.Increment(ref mResultId).ToString());
                result.SetAttribute("imageCount", "1");
                XmlElement tune = (XmlElement)result.AppendChild(doc.CreateElement("tune"));
                tune.SetAttribute("status", status);
                tune.SetAttribute("progress", progress.ToString());
                if (sample != null)
                {
                    tune.AppendChild(sample.Clone());
                }
                tune.AppendChild(history.Clone());
                foreach (XmlElement s in history.ChildNodes)
                {
                    if (top)
                    {
                        XmlElement sub = (XmlElement)result.AppendChild(doc.CreateElement("result"));
                        sub.SetAttribute("imageId", s.GetAttribute("resultId"));
                        XmlElement subTune = (XmlElement)sub.AppendChild(doc.CreateElement("tune"));
                        subTune.SetAttribute("status", status);
                        subTune.AppendChild(s.Clone());
                    }
                }
                Log("tune " + status.ToLowerInvariant());
                Push("RESULT", result.OuterXml, mLastImage);
            }
        }

        /// <summary>A blank bitmap with the text drawn on it, as PNG bytes.</summary>
        private static byte[] MakeImage(string text)
        {
            using (Bitmap bitmap = new Bitmap(320, 240))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 14f))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(text, font, Brushes.Black, new RectangleF(10, 100, 300, 120));
                bitmap.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        private void SendFrames()
        {
            while (mLive)
            {
                Push("FRAME", "png", MakeImage(DateTime.Now.ToString("HH:mm:ss.fff")));
                Thread.Sleep(200);
            }
        }

        /// <summary>Takes a firmware file, reports its stages, answers with the new version and reboots.</summary>
        private void UpdateFirmware(Session s, string id, string name, byte[] payload)
        {
            if (payload.Length == 0)
            {
                s.Send(id, "ERR", "empty firmware file", null);
                return;
            }
            foreach (string stage in new string[] { "Extract", "Burn", "CleanUp" })
            {
                s.Send("*", "FIRMWARE", stage + " 100", null);
            }
            Match version = Regex.Match(name, @"\d+(\.\d+)+");
            if (version.Success)
            {
                mFirmware = version.Value;
            }
            else
            {
                string[] parts = mFirmware.Split('.');
                parts[parts.Length - 1] = (int.Parse(parts[parts.Length - 1]) + 1).ToString();
                mFirmware = string.Join(".", parts);
            }
            Log("firmware " + mFirmware + " from " + name);
            s.Send(id, "OK", mFirmware + " 1", null);
            Reboot();
        }

        /// <summary>Drops every connection and falls back to the applied values.</summary>
        private void Reboot()
        {
            Log("reboot");
            mLive = false;
            mValues = new Dictionary<string, string>(mSaved);
            foreach (Session session in mSessions.ToArray())
            {
                session.Close();
            }
        }

        private static string Serialize(Dictionary<string, string> values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in values)
            {
                sb.Append(kv.Key).Append('\t').Append(kv.Value).Append('\n');
            }
            return sb.ToString();
        }

        private static Dictionary<string, string> Deserialize(string text)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in text.Split('\n'))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                {
                    values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            }
            return values;
        }

        /// <summary>
        /// Takes "SETNETWORK" fields meant for its MAC (with the password, when it has one): DHCP, and
        /// without DHCP the address, mask and gateway, kept as its network values.
        /// </summary>
        private void SetNetwork(string message)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string field in message.Split('\t'))
            {
                int split = field.IndexOf('=');
                if (split > 0)
                {
                    fields[field.Substring(0, split)] = field.Substring(split + 1);
                }
            }
            string mac = Identity().Split('\t')[4].Substring(4).Replace("-", "");
            if (!fields.ContainsKey("mac") || !string.Equals(fields["mac"].Replace("-", ""), mac, StringComparison.OrdinalIgnoreCase) ||
                (mOptions.ContainsKey("password") && (!fields.ContainsKey("password") || fields["password"] != mOptions["password"])))
            {
                return;
            }
            lock (mLock)
            {
                bool dhcp = fields.ContainsKey("dhcp") && fields["dhcp"] == "True";
                mValues["/Communication/Interfaces/EN0/DHCP"] = dhcp.ToString();
                if (!dhcp)
                {
                    mValues["/Communication/Interfaces/EN0/IP address"] = fields["ip"];
                    mValues["/Communication/Interfaces/EN0/Netmask"] = fields["mask"];
                    mValues["/Communication/Protocols/IP/Gateway"] = fields["gateway"];
                }
                Log("network set");
            }
        }

        /// <summary>Answers "DISCOVER" datagrams on the given UDP port of the stand-in's address, and takes "SETNETWORK" ones.</summary>
        public void AnswerDiscovery(IPAddress address, int port)
        {
            using (UdpClient udp = new UdpClient(new IPEndPoint(address, port)))
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] probe = udp.Receive(ref from);
                    if (Encoding.UTF8.GetString(probe).StartsWith("SETNETWORK\t"))
                    {
                        SetNetwork(Encoding.UTF8.GetString(probe));
                    }
                    if (Encoding.UTF8.GetString(probe).Trim() == "DISCOVER")
                    {
                        byte[] answer = Encoding.UTF8.GetBytes("READER\t" + Identity());
                        udp.Send(answer, answer.Length, from);
                    }
                }
            }
        }

        /// <summary>Serves the same protocol on a serial line (one end of a pseudo-terminal pair).</summary>
        public void ServeSerial(string path)
        {
            while (true)
            {
                // One stream each way: a file stream takes no read and write at once.
                new Session(this, new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1),
                    new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1)).Run();
            }
        }
    }
}
