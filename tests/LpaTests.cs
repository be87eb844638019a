/*
 * Exercises the LPA protocol library end to end with hand-built device replies. Three helpers
 * build the inputs: Frame appends the CRC and CR that each reply carries, Body makes a fixed
 * 300-character measurement payload with a set version, wire and seed field, and Widths makes a
 * framed binary width block. The tests pass these bytes through instruction building, response
 * parsing, the comm buffer handler, the database logger and reader, and the XML profile store.
 * Each test then checks that what is read back matches what went in. The file-based tests each use
 * their own GUID-named temp file, so no test depends on another's state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    public class LpaTests
    {
        // A device reply: the bytes, then their CRC-8 and the CR.
        static byte[] Frame(byte[] b) { return b.Concat(new[] { new CRC().CalcCRC(b), (byte)13 }).ToArray(); }
        static byte[] Frame(string s) { return Frame(Encoding.ASCII.GetBytes(s)); }
        /// <summary>
        /// Each byte is widened to a char one to one, so a CRC byte above 0x7F can be compared as a
        /// "\x.." escape in a literal, which ASCII decoding would turn into '?'.
        /// </summary>
        static string Text(byte[] b) { return new string(b.Select(c => (char)c).ToArray()); }

        // A 300-char measurement body of mixed hex digits: version 5, wire 1, the seed as pass count.
        static string Body(int seed)
        {
            // Position i gets digit (7i+3) mod 16; since 7 and 16 share no factor, every run of 16
            // positions holds all sixteen digits, e.g. position 0 gets '3' and position 1 gets
            // 'A'.
            var b = new StringBuilder(string.Concat(Enumerable.Range(0, 300).Select(i => "0123456789ABCDEF"[(i * 7 + 3) % 16])));
            // Each Remove is paired with an Insert of the same length, so the body stays 300
            // characters and later offsets do not shift; seed 3 writes "00000003" at offset 114.
            b.Remove(0, 2).Insert(0, "05").Remove(72, 2).Insert(72, "01").Remove(114, 8).Insert(114, seed.ToString("X8"));
            return b.ToString();
        }

        // Start or width data: 1024 big-endian widths.
        static byte[] Widths(string code)
        {
            // Byte i is 0 for even i and i/8 for odd i, so width k is the pair (0, (2k+1)/8);
            // width 1023 is 2047/8 = 255, the value the tests check, and no byte exceeds 255.
            return Frame(Encoding.ASCII.GetBytes(">" + code).Concat(Enumerable.Range(0, 2048).Select(i => (byte)(i % 2 == 1 ? i / 8 : 0))).ToArray());
        }

        [Fact]
        public void Crc8FramesAndCheckValue()
        {
            // The Standard read-ID command is its command bytes followed by their CRC and a CR,
            // the same layout Frame gives replies.
            Assert.Equal(new byte[] { 0x3a, 0x49, 0x44, 0x07, 0x0d }, InstructionGenerator.CreateReadId(ReadIDType.Standard).Command);
            // The CRC of the check string "123456789" pins the CRC-8 parameters, so any change to
            // the table or start value fails here.
            Assert.Equal(0xDA, new CRC().CalcCRC(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void InstructionFramesForSettingsReadAndWrite()
        {
            Assert.Equal(":GNR00000000000000\xB9\r", Text(InstructionGenerator.CreateReadGlobalSettings().Command));
            OutputSettings os;
            // The defaults for output 1 are what CreateWriteOutputs serializes, so changing a
            // default changes the expected frame below.
            LpaDefaults.GetOutputDefaults(1, out os);
            Assert.Equal(":COW010000010000003200\x6C\r", Text(InstructionGenerator.CreateWriteOutputs(os).Command));
        }

        [Fact]
        public void MeasurementBodyParsesAndWritesBackUnchanged()
        {
            string body = Body(3);
            var ms = new MeasurementsSettings(new StringBuilder(body));
            // "05" at offset 0 selects this version, and "01" at offset 72 gives wire 1.
            Assert.Equal(Talrenix.Lpa.Protocol.Version.Oct17_17, ms.Version);
            Assert.Equal(1, ms.WireNumber);
            // LineScans is read as hex from offsets 94 to 97, which Body leaves as generated.
            Assert.Equal(Convert.ToInt32(body.Substring(94, 4), 16), ms.LineScans);
            // Writing every public, settable, non-indexed property back with its own value must
            // leave the text unchanged, so each setter must encode at the same offset and width
            // its getter decodes.
            foreach (var p in typeof(MeasurementsSettings).GetProperties().Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0))
                p.SetValue(ms, p.GetValue(ms));
            Assert.Equal(body, ms.ToString());
        }

        [Fact]
        public void AutoParseDispatchesByCode()
        {
            Func<string, IResponse> parse = s => ResponseParser.AutoParse(Frame(s));
            // AutoParse picks the response type from the two letters after '>'.
            Assert.IsType<GlobalSettingsResponse>(parse(">GN" + new string('0', 33)));
            Assert.IsType<MeasurementsResponse>(parse(">RD" + Body(1)));
            Assert.Equal(2, ((OutputsResponse)parse(">CO0020000010000003200")).Settings.OutputNumber);
            Assert.Equal(InputNumber.Input2Edge, ((InputsResponse)parse(">CI0010201")).Settings.InputNumber);
            Assert.IsType<SystemMessageResponse>(parse(">SMW0100"));
            // The same ID code gives an id response for "LPA125" and a version response for
            // "1.02", so the payload also decides the type.
            Assert.IsType<IdRequestResponse>(parse(">IDLPA125"));
            Assert.IsType<VersionRequestResponse>(parse(">ID1.02"));
            // An instruction's reply, text or binary, is decoded from the bytes in its Tag.
            var ins = new Instruction(null) { Tag = parse(">GN" + new string('0', 33)) };
            Assert.IsType<GlobalSettingsResponse>(ResponseParser.AutoParse(ins));
            // ParseWidthData accepts an instruction whose Tag holds an already parsed width
            // response as well as raw bytes.
            ins.Tag = ResponseParser.ParseWidthData(Widths("CV"));
            Assert.Equal(255, ResponseParser.ParseWidthData(ins).Widths[1023]);
        }

        [Fact]
        public void CommHandlersJoinStartWidthAndMeasurementsIntoOneBlock()
        {
            // The RD frame is chosen so that its CRC byte is 0x0D; a GN frame with a bad CRC goes first.
            byte[] rd = Enumerable.Range(0, 5000).Select(i => Frame(">RD" + Body(i))).First(f => f[f.Length - 2] == 13);
            byte[] bad = Frame(">GN" + new string('0', 33));
            // Flipping bit 0 of the CRC makes the GN frame fail its check; the count of 2 below
            // shows it yields nothing.
            bad[bad.Length - 2] ^= 1;
            byte[] all = bad.Concat(Widths("CS")).Concat(Widths("CV")).Concat(rd).ToArray();
            Connection c = ConnectionFactory.CreateTcpConnection(IPAddress.Loopback, 1);
            // The connection's Tag gets a new LpaCommHelper, created by reflection because the
            // type is looked up by name in the library assembly.
            c.Tag = Activator.CreateInstance(typeof(CommHandlers).Assembly.GetType("Talrenix.Lpa.Library.LpaCommHelper"));
            var got = CommHandlers.BufferHandler(c, new BufferEventArgs(all, 0, all.Length)).Cast<object>().ToList();
            // The results are one Block joining the CS, CV and RD frames, then the RD measurements
            // on their own.
            Assert.Equal(2, got.Count);
            var block = (Block)got[0];
            Assert.Equal("CS", block.StartData.Command);
            Assert.Equal(255, block.WidthData.Widths[1023]);
            // The wire number equals the wire 1 that Body writes at offset 72.
            Assert.Equal(1, block.WidthData.WireNumber);
            Assert.Same(block.Measurements, got[1]);
        }

        [Fact]
        public void DbLoggerRowsReadBackByLogReader()
        {
            string path = Path.Combine(Path.GetTempPath(), "lpa-" + Guid.NewGuid() + ".lpadb");
            // A first logger without a model makes the tables, so a read-only model can open the file.
            var empty = new LpaDbLogger(path);
            empty.Start();
            empty.Dispose();
            var model = new LpaModel(new LpaDbLogReader(path), false);
            model.LpaDeviceInfo = new LpaDeviceID_Info("LPA125", "B1", "F2", "W3", "BF4", "BL5");
            var logger = new LpaDbLogger(path, model);
            logger.Start();
            byte[] rd = Frame(">RD" + Body(5));
            // One row holds a start block, a width block and an RD frame.
            logger.AddNewRow("first", 1, Widths("CS").Concat(Widths("CV")).Concat(rd).ToArray());
            logger.AddNewRow("", 0, Frame(">GN" + new string('0', 33)));
            logger.AddNewRow("second", 2, rd);
            logger.Dispose();

            var reader = new LpaDbLogReader(path);
            reader.Read();
            // Three rows give two entries with one package each; the GN-only row gives none.
            Assert.Equal(new[] { 1, 1 }, reader.Entries.Select(e => e.Count));
            ConvertedPackage p = reader.Entries[0][0];
            Assert.Equal(Body(5), p.Measurements.Settings.ToString());
            Assert.Equal(255, p.WidthData.Widths[1023]);
            Assert.Equal("first", p.Comment);
            Assert.Equal("second", reader.Entries[1][0].Comment);
            string soft;
            // ReadHeader returns the device info stored through the model; "W3" was its fourth
            // argument.
            Assert.Equal("W3", reader.ReadHeader(out soft).FW_Rev);
            reader.Dispose();
        }

        [Fact]
        public void ReadingTheImageOfLongLearnDataLeavesNewLearnDataAtItsPaddedLength()
        {
            var learned = new LearnSettingsData(new StringBuilder(new string('0', 1100)));
            // With 1100 characters, SoAD takes all but the first 34, giving 1066.
            Assert.Equal(1100 - 34, learned.SoAD.Length);
            Assert.Equal(1058, new LearnSettingsData(new StringBuilder()).ToString().Length);
        }

        [Fact]
        public void XmlProfileLoadsBackEqual()
        {
            string path = Path.Combine(Path.GetTempPath(), "lpa-" + Guid.NewGuid() + ".lxa");
            var ms = new MeasurementsSettings(new StringBuilder());
            ms.ResetDefaults();
            ms.AnalysisMode = AnalysisMode.BigSeal;
            ms.StripLengthUpper = 21;
            ms.EnabledBits.WirePosition = true;
            var ld = new LearnSettingsData(new StringBuilder());
            ld.ConductorAreaTarget = 1234;
            ld.SealBackWidthTarget = 56;
            var colors = new PartColors { Seal = Color.Red, Wire = Color.Blue, Stripe = Color.Green };
            Assert.True(LpaXmlConfig.SaveToXml(path, null, colors, ms, ld));
            bool exists;
            LpaXmlConfig cfg = LpaXmlConfig.LoadFromXml(path, out exists);
            // Settings are compared through ToString, so every serialized field must survive the
            // XML round trip.
            Assert.Equal(ms.ToString(), cfg.Tolerances.ToString());
            Assert.Equal(ld.ToString(), cfg.Targets.ToString());
            // Colours are compared by ARGB because Color equality also compares whether a colour
            // is named, and Color.Blue is named.
            Assert.Equal(Color.Blue.ToArgb(), cfg.ColoredParts.Wire.ToArgb());
        }
    }
}
