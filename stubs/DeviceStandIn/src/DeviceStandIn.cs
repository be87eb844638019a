// Stands in for the LPA measuring device (a host these machines lack): the device side of its
// serial/TCP protocol on 127.0.0.1:<port>, with simulated
// wires passing through it. Run: mono DeviceStandIn.exe <port> [scan interval ms, default 1000]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
	/// <summary>One inspected wire: measurement body (300 hex chars), learn body, last image, learn samples and their start.</summary>
	class Wire
	{
		public char[] Measurements = new string('0', 300).ToCharArray();
		public string StoredLearnBody;
		public ushort[] Widths, StartPositions;
		public List<int[]> Learn;
		public DateTime Since;

		/// <summary>The hex field of Measurements at offset o, n chars long.</summary>
		public int this[int o, int n]
		{
			get { return Convert.ToInt32(new string(Measurements, o, n), 16); }
			set { Program.Hex(value, n).CopyTo(0, Measurements, o, n); }
		}

		public Wire(int n)
		{
			// version 5, analysis SealStrip, wire, tolerances and thresholds as the PC's factory
			// defaults, one bad pixel (at scan 40; the other three unused), and targets of the nominal wire
			int[] f = { 0, 2, 5, 70, 2, 1, 72, 2, n, 14, 2, 16, 20, 2, 16, 22, 2, 16, 24, 2, 16, 38, 2, 50, 58, 2, 16,
				60, 2, 16, 74, 2, 0x1A, 76, 4, 15, 80, 4, 200, 84, 4, 40, 88, 2, 0x23, 90, 2, 15, 92, 2, 1, 112, 2, 5,
				194, 2, 50, 226, 2, 130, 228, 2, 105, 230, 2, 85, 256, 2, 50, 258, 2, 50, 260, 2, 10, 262, 2, 10, 274, 2, 1,
				284, 4, 40, 288, 4, 0xFFFF, 292, 4, 0xFFFF, 296, 4, 0xFFFF };
			for (int i = 0; i < f.Length; i += 3) this[f[i], f[i + 1]] = f[i + 2];
			for (int k = 0; k < 7; k++) this[Program.TargetFields[2 * k], Program.TargetFields[2 * k + 1]] = Program.Nominals[k];
			StoredLearnBody = Program.Hex(n, 2) + new string('0', 1056);
		}

		/// <summary>The learn body with the targets as they stand in the measurements.</summary>
		public string LearnBody()
		{
			char[] l = StoredLearnBody.ToCharArray();
			for (int i = 0; i < Program.Map.Length; i += 4)
				Program.Hex(this[Program.Map[i + 2], Program.Map[i + 3]], Program.Map[i + 1]).CopyTo(0, l, Program.Map[i], Program.Map[i + 1]);
			return new string(l);
		}
	}

	static class Program
	{
		const int Cond = 26, Seal = 46, Ins = 36, Bright = 200;
		// targets: strip length, seal position, wire position, conductor area, seal length, seal front/back width
		public static readonly int[] TargetFields = { 10, 4, 16, 4, 62, 4, 100, 8, 232, 4, 240, 4, 248, 4 };
		static readonly int[] ActualFields = { 28, 32, 66, 42, 236, 244, 252 };
		public static readonly int[] Nominals = { 30, 10, 90, 480, 30, 64, 56 };
		// learn body offset/length against measurement offset/length
		public static readonly int[] Map = { 2, 2, 10, 4, 4, 2, 16, 4, 6, 2, 62, 4, 8, 8, 100, 8, 20, 4, 232, 4, 24, 4, 240, 4, 28, 4, 248, 4, 32, 2, 274, 2 };
		// fields the device owns, kept when the PC writes measurements: version, actuals, limits, counters, seal expected, status
		static readonly int[] Own = { 0, 2, 28, 10, 40, 18, 66, 4, 94, 4, 108, 4, 114, 80, 196, 4, 236, 4, 244, 4, 252, 4, 264, 12, 276, 24 };
		static readonly int[] Counters = { 114, 122, 130, 138, 146, 154, 162, 170, 178, 186, 264 };
		static readonly string[] Vers = { "", "B.02", "2.10", "4.12.0.7", "1.01", "1.05" };
		const string EngDefaults = "OPMD=1,SENS=2,RESL=1024,PIXT=14,WIND=1024,SUBS=0,PXDP=8,TMEX=100,TMLN=1000,GAIN=12,OFST=0,OFDG=0,OFAG=0,FILW=3,BACT=0,BENA=1,BSTA=0";
		static readonly byte[] CrcTable = new byte[256];
		static readonly object Sync = new object();
		static readonly Random Rnd = new Random();
		static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
		static readonly Dictionary<string, string> Eng = new Dictionary<string, string>();
		static readonly Wire[] Wires = { new Wire(1), new Wire(2) };
		static Stream io;
		static bool scoping, realtime;
		static int scopeRes = 1024, scopeMs = 100, scopeCol, rtDur, rtLo, rtHi = 100, dark = 20;
		static char rtType = 'I';
		static string saved = EngDefaults;
		static ushort[] upload;
		static Timer live, scope;

		static void Main(string[] a)
		{
			for (int i = 0; i < 256; i++)
			{
				int c = i;
				for (int b = 0; b < 8; b++) c = (c & 0x80) != 0 ? (c << 1) ^ 0x9B : c << 1;
				CrcTable[i] = (byte)c;
			}
			Settings["GN"] = "R500100010001F40FA0010FA0" + Hex((DateTime.Today - new DateTime(2000, 1, 1)).Days, 4) + "0000";
			Settings["CO01"] = "R010000010000003200";
			Settings["CO02"] = "R020001010000003200";
			Settings["CI00"] = "R000001";
			Settings["CI01"] = "R010202";
			Restore(EngDefaults);
			foreach (var w in Wires) Measure(w, Simulate(w));
			var l = new TcpListener(IPAddress.Loopback, int.Parse(a[0]));
			l.Start();
			int ms = a.Length > 1 ? int.Parse(a[1]) : 1000;
			live = new Timer(_ => Scan(), null, ms, ms);
			scope = new Timer(_ => Scope());
			Console.WriteLine("device stand-in listening on 127.0.0.1:" + a[0]);
			while (true)
			{
				var c = l.AcceptTcpClient();
				c.NoDelay = true;
				try { io = c.GetStream(); Serve(); }
				catch (IOException) { }
				lock (Sync) { io = null; scoping = realtime = false; c.Close(); }
			}
		}

		/// <summary>Reads PC frames (':' + command + data + CRC + CR; SD/WD binary, 2053 bytes) and answers them.</summary>
		static void Serve()
		{
			var buf = new List<byte>();
			var b = new byte[8192];
			for (int n; (n = io.Read(b, 0, b.Length)) > 0; )
			{
				buf.AddRange(b.Take(n));
				while (true)
				{
					int s = buf.IndexOf((byte)':'), len = 0, e = 2;
					if (s < 0) { buf.Clear(); break; }
					buf.RemoveRange(0, s);
					if (buf.Count < 3) break;
					if (buf[2] == 'D' && (buf[1] == 'S' || buf[1] == 'W'))
						len = buf.Count < 2053 ? 0 : 2053;
					else // the CRC byte itself may be a CR: take the first CR that a good CRC precedes
						while (len == 0 && (e = buf.IndexOf(13, e + 1)) > 0)
							if (Crc(buf, e - 1) == buf[e - 1]) len = e + 1;
							else if (e + 1 < buf.Count && buf[e + 1] == ':') len = -e - 1;
					if (len == 0) break;
					byte[] f = buf.GetRange(0, Math.Abs(len)).ToArray();
					buf.RemoveRange(0, f.Length);
					if (len > 0 && Crc(f, len - 2) == f[len - 2] && f[len - 1] == 13)
						lock (Sync)
							try { Handle(f); }
							catch (Exception x) when (!(x is IOException)) { } // a malformed command gets no reply
				}
			}
		}

		static void Handle(byte[] f)
		{
			string c = Encoding.ASCII.GetString(f, 1, 2), d = Encoding.ASCII.GetString(f, 3, f.Length - 5), k, v;
			Wire w;
			switch (c)
			{
				case "ID": Send("ID" + (d == "" ? "LPA STAND-IN" : d + Vers[int.Parse(d)])); break;
				case "RC":
					if (d[0] != 'H') realtime = d[0] != 'X' && d[0] != 'U';
					scoping &= realtime;
					Send("00");
					if (d[0] == 'B') Realtime();
					break;
				case "RT":
					rtType = d[0]; rtDur = ParseHex(d, 2, 4); rtLo = ParseHex(d, 6, 2); rtHi = ParseHex(d, 8, 2);
					Send("00");
					break;
				case "SC":
					if (d[0] == 'S') scopeRes = Math.Min(ParseHex(d, 1, 4), 1024);
					else if (d[0] == 'R') scopeMs = Math.Max(ParseHex(d, 1, 4), 20);
					else scoping = d[0] == 'C';
					Send("00");
					scope.Change(scoping ? scopeMs : -1, scoping ? scopeMs : -1);
					break;
				case "GN":
					if (d[0] == 'W' && d.Length == 33) Global(d);
					Send("GN" + Settings["GN"]);
					break;
				case "CO":
				case "CI":
					if (!Settings.TryGetValue(k = c + d.Substring(1, 2), out v)) break;
					if (d[0] == 'W' && d.Length == v.Length) Settings[k] = "R" + d.Substring(1);
					Send(c + Settings[k]);
					break;
				case "VM": Settings["VM" + d.Substring(0, 2)] = Hex(int.Parse(d.Substring(2, 2)), 2); goto case "VQ";
				case "VQ": Send("VM" + d.Substring(0, 2) + (Settings.TryGetValue("VM" + d.Substring(0, 2), out v) ? v : "00")); break;
				case "WR":
					if (d.Length != 300) break;
					w = Wires[ParseHex(d, 72, 2) - 1];
					char[] r = d.ToCharArray();
					for (int i = 0; i < Own.Length; i += 2) Array.Copy(w.Measurements, Own[i], r, Own[i], Own[i + 1]);
					w.Measurements = r;
					if (w[2, 2] == 4) foreach (int o in Counters) w[o, 8] = 0;
					else w.Learn = w[2, 2] == 1 ? new List<int[]>() : null;
					w.Since = DateTime.Now;
					w[2, 2] = w.Learn != null ? 1 : 0;
					goto case "RD";
				case "RD":
				case "AC":
					w = Wires[ParseHex(d, c == "AC" ? 2 : c == "WR" ? 72 : 0, 2) - 1];
					if (c == "AC") // seal detect: a seal at the given scan selects seal-and-strip analysis
					{
						bool seal = w.Widths[Math.Min(ParseHex(d, 4, 2), 1023)] >= Seal;
						w[70, 2] = seal ? 1 : 4;
						w[274, 2] = seal ? 1 : 0;
						w[74, 2] = seal ? w[74, 2] | 8 : w[74, 2] & ~8;
					}
					Send("RD" + new string(w.Measurements));
					break;
				case "WL":
					w = Wires[ParseHex(d, 0, 2) - 1];
					w.StoredLearnBody = d.PadRight(1058, '0');
					for (int i = 0; i < Map.Length - 4; i += 4) w[Map[i + 2], Map[i + 3]] = ParseHex(w.StoredLearnBody, Map[i], Map[i + 1]); // seal expected stays the device's
					goto case "RL";
				case "RL": Send("RL" + Wires[ParseHex(d, 0, 2) - 1].LearnBody()); break;
				case "CV": Block(Wires[ParseHex(d, 0, 2) - 1]); break;
				case "LS":
					k = d.Substring(0, d.IndexOfAny(new[] { '?', '=' }));
					v = d.Substring(k.Length + 1);
					if (d[k.Length] == '=' && k == "SAVE") saved = Dump();
					else if (d[k.Length] == '=' && k == "RSET") Restore(saved);
					else if (d[k.Length] == '=' && Eng.ContainsKey(k)) Eng[k] = int.Parse(v).ToString(); // a value that is no number is refused: no reply
					Send("LS" + (k == "SYST" || k == "RSET" ? Dump() : k == "SAVE" ? "SAVE=1" : k + "=" + Eng[k]));
					break;
				case "SD": upload = WordsFromFrame(f); break;
				case "WD": // an uploaded image is analysed as the next scan of wire 1
					if (upload == null) break;
					Judge(Wires[0], Measure(Wires[0], WordsFromFrame(f), upload));
					break;
			}
		}

		static void Restore(string s)
		{
			foreach (var p in s.Split(',')) Eng[p.Split('=')[0]] = p.Split('=')[1];
		}

		static string Dump() { return string.Join(",", Eng.Select(p => p.Key + "=" + p.Value)); }

		/// <summary>A global settings write: DoubleCapable stays the device's; CCD mode 0 keeps the
		/// threshold, mode 2 calibrates it (2 = covered step measures dark, else the threshold is
		/// worked out between dark and bright).</summary>
		static void Global(string d)
		{
			string g = Settings["GN"];
			int thr = ParseHex(d, 1, 2), mode = ParseHex(d, 3, 2);
			if (mode == 0 || mode == 2 && thr == 2) thr = ParseHex(g, 1, 2);
			if (mode == 2 && ParseHex(d, 1, 2) == 2) dark = 20 + Noise(4);
			else if (mode == 2) thr = (dark + Bright) * 50 / Bright;
			Settings["GN"] = "R" + Hex(thr, 2) + d.Substring(3, 16) + g.Substring(19, 2) + d.Substring(21);
		}

		static int Inspected { get { return Settings["GN"].Substring(9, 2) == "01" ? 2 : 1; } }

		/// <summary>Live scans: each inspected wire passes, is measured, judged and reported.</summary>
		static void Scan()
		{
			lock (Sync)
				try
				{
					for (int i = 0; i < Inspected && io != null && !scoping && !realtime; i++)
						Judge(Wires[i], Measure(Wires[i], Simulate(Wires[i])));
				}
				catch (IOException) { }
		}

		/// <summary>Widths of a wire drawn from its targets with some variation, one in ten with a
		/// strip length far off (not while learning): insulation, seal, insulation, conductor.</summary>
		static ushort[] Simulate(Wire w)
		{
			int[] t = Enumerable.Range(0, 7).Select(k => w[TargetFields[2 * k], TargetFields[2 * k + 1]]).Select((x, k) => x > 0 ? x : Nominals[k]).ToArray();
			int sl = t[0] + Noise(2) + (w.Learn == null && Rnd.Next(10) == 0 ? (Rnd.Next(2) * 44 - 22) : 0), sp = t[1] + Noise(1);
			int end = Math.Min(t[2] + Noise(2), 1023), len = t[4] + Noise(1), cw = Math.Max(4, Math.Min(Cond - 4, t[3] / t[0]));
			int strip = end - Math.Max(sl, 2), s1 = strip - sp, s0 = s1 - len;
			var widths = new ushort[1024];
			for (int i = 0; i < end; i++)
				widths[i] = (ushort)(Noise(1) + (i >= strip ? cw : i < s0 || i >= s1 ? Ins
					: Math.Max(Seal + 2, t[6] + (t[5] - t[6]) * (i - s0) / Math.Max(len - 1, 1))));
			return widths;
		}

		/// <summary>Measures the wire from its widths (from its end: conductor, insulation, seal)
		/// into the actual fields; returns the actuals in target order (conductor area in pixels).</summary>
		static int[] Measure(Wire w, ushort[] widths, ushort[] starts = null)
		{
			int end = Array.FindLastIndex(widths, x => x > 0) + 1, i = end, ca = 0;
			while (i > 0 && widths[i - 1] < Cond) ca += widths[--i];
			int strip = i;
			while (i > 0 && widths[i - 1] < Seal) i--;
			int front = i;
			while (i > 0 && widths[i - 1] >= Seal) i--;
			int[] a = { end - strip, strip - front, end, ca, front - i, front > i ? widths[front - 1] : 0, front > i ? widths[i] : 0 };
			for (int k = 0; k < 7; k++) w[ActualFields[k], 4] = a[k];
			w[42, 4] = w[100, 8] > 0 ? a[3] * 100 / w[100, 8] : 0; // conductor area in % of its target, 100 on target
			w[40, 2] = ca / Math.Max(end - strip, 1);
			w[48, 4] = end - strip;
			w[52, 4] = i;
			w[94, 4] = end;
			w[276, 8]++;
			w.Widths = widths;
			w.StartPositions = starts ?? widths.Select(x => (ushort)(x > 0 ? 78 - x : 0)).ToArray(); // the wire lies on a flat bottom edge
			return a;
		}

		/// <summary>While learning the actuals are samples (mode 1) until enough are taken, then
		/// their means become the targets (mode 0, learn data pushed after the block); a learn
		/// timeout (s) that runs out first fails the learn (warning FailedToLearn, mode 0). Otherwise
		/// pass or fail against the tolerances of the enabled checks, and the counters. Reports
		/// the scan block.</summary>
		static void Judge(Wire w, int[] a)
		{
			int mf = 0, en = w[74, 2], ca = w[100, 8];
			if (w.Learn != null && w[220, 4] > 0 && (DateTime.Now - w.Since).TotalSeconds > w[220, 4] && w.Learn.Count < w[92, 2])
			{
				w.Learn = null;
				w[2, 2] = 0;
				w[36, 2] = 1;
				Send("SMW00" + Hex(w[72, 2], 2));
				Block(w);
				return;
			}
			if (w.Learn != null && w.Learn.Count >= Math.Max(1, w[92, 2]))
			{
				for (int k = 0; k < 7; k++) w[TargetFields[2 * k], TargetFields[2 * k + 1]] = (int)w.Learn.Average(s => s[k]);
				w[274, 2] = w[232, 4] > 0 ? 1 : 0; // a seal was learned
				w.StoredLearnBody = w.StoredLearnBody.Substring(0, 16) + Hex(a[2], 4) + w.StoredLearnBody.Substring(20, 14) + string.Concat(w.Widths.Take(512).Select(x => Hex(x, 2)));
				w.Learn = null;
				w[2, 2] = 0;
				w[36, 2] = 0;
				Block(w);
				Send("RL" + w.LearnBody());
				return;
			}
			if (w.Learn != null) w.Learn.Add(a);
			else if (ca == 0) mf = 1; // no learn
			else
			{
				w[108, 4] = ca * (100 + w[38, 2]) / 100;
				w[196, 4] = ca * (100 - w[194, 2]) / 100;
				if ((en & 2) != 0 && Out(a[0], w[10, 4], w[22, 2], w[14, 2])) mf |= 4;
				if ((en & 8) != 0 && Out(a[1], w[16, 4], w[24, 2], w[20, 2])) mf |= 32;
				if ((en & 16) != 0 && (a[3] < w[196, 4] || a[3] > w[108, 4])) mf |= 16;
				if ((en & 32) != 0 && Out(a[2], w[62, 4], w[58, 2], w[60, 2])) mf |= 8;
			}
			w[36, 2] = mf;
			int[] cnt = { 4, 178, 32, 146, 16, 186, 8, 162 };
			for (int k = 0; k < cnt.Length && w.Learn == null; k += 2) if ((mf & cnt[k]) != 0) w[cnt[k + 1], 8]++;
			if (w.Learn == null) w[mf == 0 ? 114 : 122, 8]++;
			Block(w);
		}

		static bool Out(int act, int tgt, int lower, int upper) { return act < tgt - lower || act > tgt + upper; }

		/// <summary>The scan block: start positions, widths, measurements.</summary>
		static void Block(Wire w)
		{
			Send("CS", w.StartPositions.SelectMany(x => new[] { (byte)(x >> 8), (byte)x }));
			Send("CV", w.Widths.SelectMany(x => new[] { (byte)(x >> 8), (byte)x }));
			Send("RD" + new string(w.Measurements));
		}

		/// <summary>Scope mode: a CCD line (bright, with the wire's shadow from the scans of wire 1).</summary>
		static void Scope()
		{
			lock (Sync)
				try
				{
					var w = Wires[0];
					int shadow = w.Widths[scopeCol++ % Math.Max(w[94, 4], 1)] * 8;
					if (io != null && scoping)
						Send("SCD", Enumerable.Range(0, 1024).Select(i => (byte)(i >= scopeRes ? 0 : Math.Abs(i - 512) * 2 < shadow ? dark + Noise(3) : Bright + Noise(6))));
				}
				catch (IOException) { }
		}

		/// <summary>Realtime capture of the set duration (1 sample/ms): firing pulse per wire,
		/// learn pulse while learning, the CCD (wire 1's widths) against the range, trigger mark.</summary>
		static void Realtime()
		{
			int max = Math.Max(rtDur, 100);
			bool trig = false;
			var w = Wires[0];
			for (int pos = 0, n; pos < max; pos += n)
			{
				n = Math.Min(100, max - pos);
				var sb = new StringBuilder("RS" + Hex(w.Widths.Max(), 4) + Hex(rtDur, 4) + Hex(max, 4) + Hex(pos, 4) + Hex(n, 4));
				for (int i = pos; i < pos + n; i++)
				{
					int ccd = w.Widths[i % 250], fp = i % 250 < 10 ? 1 : 0, lp = w.Learn != null && i % 250 < 20 ? 2 : 0;
					bool now = !trig && (rtType == 'F' ? fp > 0 : rtType == 'L' ? lp > 0 : rtType != 'C' || ccd >= rtLo && ccd <= rtHi);
					trig |= now;
					sb.Append(Hex(fp | lp | (now ? 8 : 0) | (ccd < rtLo ? 16 : ccd > rtHi ? 48 : 32), 2));
				}
				Send(sb.ToString());
			}
		}

		static ushort[] WordsFromFrame(byte[] f) { return Enumerable.Range(0, 1024).Select(i => (ushort)(f[3 + 2 * i] << 8 | f[4 + 2 * i])).ToArray(); }

		/// <summary>Sends one device frame: '>' + text (+ binary data) + CRC + CR, in one write.</summary>
		static void Send(string s, IEnumerable<byte> bin = null)
		{
			if (io == null) return;
			var b = Encoding.ASCII.GetBytes(">" + s).Concat(bin ?? new byte[0]).ToList();
			b.Add(Crc(b, b.Count));
			b.Add(13);
			io.Write(b.ToArray(), 0, b.Count);
		}

		/// <summary>CRC-8, polynomial 0x9B, start 0xFF, MSB first, no final XOR.</summary>
		static byte Crc(IList<byte> b, int n)
		{
			byte c = 0xFF;
			for (int i = 0; i < n; i++) c = CrcTable[b[i] ^ c];
			return c;
		}

		static int Noise(int k) { return Rnd.Next(-k, k + 1); }

		static int ParseHex(string s, int o, int n) { return Convert.ToInt32(s.Substring(o, n), 16); }

		public static string Hex(int v, int n)
		{
			string s = v.ToString("X").PadLeft(n, '0');
			return s.Substring(s.Length - n);
		}
	}
}
