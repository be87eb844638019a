/*
 * Turns raw device bytes into checksum-checked responses and matches them to instructions awaiting
 * replies. bufferHandler, the iterator behind BufferHandler, passes received bytes through
 * FindResponsesEx into the queue of the LpaCommHelper held in the connection's Tag. It then drains
 * that queue, combining CS and CV width data with a measurement into a Block and yielding both the
 * Block and each response. FindResponsesEx and the string-based FindResponses skip bytes until
 * '>', locate each frame's end, verify its CRC and parse it. The *Expected predicates accept a
 * response for a waiting instruction and store it in Instruction.Tag. IgnoreChecksum and all
 * events are static and shared by every connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public static class CommHandlers
    {
        /// <summary>
        /// When true, frames whose CRC check fails are parsed anyway. FindResponsesEx reads this
        /// field directly, and the shorter FindResponses overload passes it on.
        /// </summary>
        public static bool IgnoreChecksum;
        /// <summary>
        /// bufferHandler is an iterator, so none of its work, including reading the new bytes,
        /// happens until the caller enumerates the result.
        /// </summary>
        public static readonly BufferEventHandler BufferHandler = new BufferEventHandler(bufferHandler);
        public static event TypedEventHandler<Instruction> InstructionSent;

        /// <summary>
        /// Each predicate casts the parsed object with as, so an object of another type becomes
        /// null and is rejected. AnyResponseExpected accepts any Response, and an accepted response
        /// must still pass CheckNumber.
        /// </summary>
        public static readonly PredicateEventHandler<ResponseEventArgs> AnyResponseExpected = 
            (sender, e) => AreEqual(sender, ref e, e.Object as Response);

        public static readonly PredicateEventHandler<ResponseEventArgs> ValidationModeExpected = 
            (sender, e) => AreEqual(sender, ref e, e.Object as ValidationModeResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> InputsExpected =
            (sender, e) => AreEqual(sender, ref e, e.Object as InputsResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> OutputsExpected =
            (sender, e) => AreEqual(sender, ref e, e.Object as OutputsResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> LearnSettingsDataExpected =
            (sender, e) => AreEqual(sender, ref e, e.Object as LearnSettingsDataResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> MeasurementsExpected =
            (sender, e) => AreEqual(sender, ref e, e.Object as MeasurementsResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> IdExpected =
            (sender, e) => AreEqual(sender, ref e, e.Object as IdRequestResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> VerExpected =
            (sender, e) => AreEqual(sender, ref e, e.Object as VersionRequestResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> GlobalSettingsExpected = 
            (sender, e) => AreEqual(sender, ref e, e.Object as GlobalSettingsResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> GenericResponseExpected =
            (sender, e) => AreEqual(sender, ref e, e.Object as GenericResponse);

        public static readonly PredicateEventHandler<ResponseEventArgs> AdvancedCmdResponseExpected =
            (sender, e) => AreEqual(sender, ref e, e.Object as AdvancedCmdResponse);

        /// <summary>
        /// Accepts any Block with no number check and without raising InstructionSent, storing the
        /// boxed Block in the instruction's Tag.
        /// </summary>
        public static readonly PredicateEventHandler<ResponseEventArgs> BlockExpected = 
            delegate(object sender, ResponseEventArgs e)
            {
                if (e.Object is Block)
                {
                    e.Instruction.Tag = e.Object;
                    return true;
                }
                return false;
            };

        /// <summary>
        /// On a match, CheckNumber has already put the response in the instruction's Tag, and
        /// InstructionSent is raised only after that.
        /// </summary>
        private static bool AreEqual(object sender, ref ResponseEventArgs e, Response casted)
        {
            if (casted != null && CheckNumber(casted.Command, e.Instruction, casted))
            {
                if (InstructionSent != null) InstructionSent(sender, e.Instruction);
                return true;
            }
            return false;
        }
		
        /// <summary>
        /// Only CI, CO and RD responses are checked against a number held in the instruction text.
        /// Every other command, and a null command, matches and is stored in i.Tag. int.Parse
        /// throws when the selected characters are not digits.
        /// </summary>
        private static bool CheckNumber(string command, Instruction i, Response r)
        {
            if (command != null)
            {
                switch (command)
                {
                    case "CI":
                        InputsResponse ci = r as InputsResponse;
                        // The two characters taken at offset 4 of the instruction are parsed as
                        // the number the response must carry.
                        int cinumber = int.Parse(CommOps.GetString(i.Command, 4, 2));
                        if ((int)ci.Settings.InputNumber != cinumber) return false;
                        break;
                    case "CO":
                        OutputsResponse co = r as OutputsResponse;
                        int conumber = int.Parse(CommOps.GetString(i.Command, 4, 2));
                        if (co.Settings.OutputNumber != conumber) return false;
                        break;
                    case "RD":
                        MeasurementsResponse cr = r as MeasurementsResponse;
                        // When characters 1 and 2 of the instruction are 'W' and 'R', the wire
                        // number is taken from offset 75 instead of 3.
                        bool isRead = i.Command[1] == 'W' && i.Command[2] == 'R';
                        int crnumber = int.Parse(CommOps.GetString(i.Command, isRead ? 75 : 3, 2));
                        if (cr.Settings.WireNumber != crnumber) return false;
                        break;
                }
            }
            i.Tag = r;
            return true;
        }

        private static IEnumerable bufferHandler(object sender, BufferEventArgs e)
        {
            // The connection's Tag must hold an LpaCommHelper, whose Queue and Block persist
            // between buffers.
            Connection c = sender as Connection;
            LpaCommHelper h = c.Tag as LpaCommHelper;
            bool isLearnInit;
            // Bytes accumulate in the connection's Builder, so an incomplete frame stays there
            // until later bytes complete it.
            FindResponsesEx(ref h.Queue, c.Builder, e, out isLearnInit);
            // Responses are handled in arrival order by repeatedly taking the first queue entry.
            while (h.Queue.Count > 0)
            {
                var result = h.Queue[0];
                h.Queue.RemoveAt(0);
                WidthDataResponse w = result as WidthDataResponse;
                // Width data is stored in the pending Block rather than yielded. CV fills
                // WidthData and CS fills StartData, and a later one replaces an earlier one of the
                // same kind.
                if (w != null)
                {
                    if (NewImageArrival != null) NewImageArrival(sender, null);
                    if (w.Command == "CV")
                        h.Block.WidthData = w;
                    else if (w.Command == "CS")
                        h.Block.StartData = w;
                    continue;
                }
                MeasurementsResponse mm = result as MeasurementsResponse;
                // A measurement completes the Block only when both width parts are present.
                // Otherwise it is yielded alone and the partial Block waits for more data.
                if (mm != null && h.Block.StartData != null && h.Block.WidthData != null)
                {
                    h.Block.Measurements = mm;
                    // Both width sets are stamped with the measurement's wire number so they carry
                    // the same wire as the measurement.
                    h.Block.StartData.WireNumber = mm.Settings.WireNumber;
                    h.Block.WidthData.WireNumber = mm.Settings.WireNumber;
                    // Block is a struct, so the event handlers and the enumerator receive a copy.
                    // Replacing h.Block afterwards starts a fresh Block without affecting that
                    // copy.
                    ResponseParsedEventThrower(c, h.Block);
                    yield return h.Block;
                    h.Block = new Block();
                }
                // The measurement itself is also raised and yielded after its Block.
                ResponseParsedEventThrower(c, result);
                yield return result;
            }
        }

        public static event EventHandler<IncomingResponseParsedEventArgs> ResponseParsed;

        public static event EventHandler NewImageArrival;

        public static event EventHandler ChecksumFailed;

        public static event EventHandler ImageRxComplete;

        public static event EventHandler ImageRxStarting;

        /// <summary>
        /// Throws the ResponseParsed event with a new IncomingResponseParsedEventArgs object built
        /// from the specified Block object.
        /// </summary>
        private static void ResponseParsedEventThrower(Connection c, Block b)
        {
            // Only Block is set on these event arguments; Response stays null.
            if (ResponseParsed != null) ResponseParsed(c, new IncomingResponseParsedEventArgs(b));
        }

        /// <summary>
        /// Throws the ResponseParsed event with a new IncomingResponseParsedEventArgs object built
        /// from the specified IResponse object.
        /// </summary>
        private static void ResponseParsedEventThrower(Connection c, IResponse r)
        {
            // Only Response is set here; Block keeps its default value.
            if (ResponseParsed != null) ResponseParsed(c, new IncomingResponseParsedEventArgs(r));
        }

        public static void FindResponses(ref IList<IResponse> result, StringBuilder builder, string data)
        {
            // Uses the shared IgnoreChecksum setting.
            FindResponses(ref result, builder, data, CommHandlers.IgnoreChecksum);
        }

        /// <summary>
        /// Appends text to the builder and parses every complete frame in it into result. Text
        /// after the last terminator stays in the builder for the next call.
        /// </summary>
        public static void FindResponses(ref IList<IResponse> result, StringBuilder builder, string data, bool ignoreChecksum)
        {
            builder.Append(data);
            int etx = 0;
            while (etx > -1)
            {
                // Anything before a '>' start marker is discarded.
                while (builder.Length > 0 && builder[0] != '>')
                    builder.Remove(0, 1);
                etx = FindEtxIndex(builder);
                if (etx > -1)
                {
                    // The frame includes its terminator, and the CRC is checked over the UTF-8
                    // bytes of this text.
                    string msg = builder.ToString(0, etx + 1);
                    CRC c = new CRC(8, 255, 155);
                    byte[] bytes = Encoding.UTF8.GetBytes(msg);
                    bool isValid = c.CheckCRC_ASCII(bytes);
                    if (ignoreChecksum || isValid)
                    {
                        builder.Remove(0, msg.Length);
                        IResponse response = ResponseParser.AutoParse(bytes);
                        if (response != null)
                            result.Add(response);
                    }
                    else
                    {
                        // A frame that fails the check is logged to the event log, reported
                        // through ChecksumFailed and removed, so parsing continues with the next
                        // frame.
                        LpaOps.WriteEventLogEntry("Checksum failed:\n\n" + msg, System.Diagnostics.EventLogEntryType.Warning);
                        if (ChecksumFailed != null) ChecksumFailed(null, null);
                        builder.Remove(0, msg.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Byte-based counterpart used by bufferHandler. It appends the received slice, then loops
        /// over complete frames, handling image-status notices and the ASCII, binary and scope
        /// frame formats. isLearnInit is always set to false.
        /// </summary>
        public static void FindResponsesEx(ref IList<IResponse> result, ByteBuilder builder, BufferEventArgs e, out bool isLearnInit)
        {
            builder.Append(e.Bytes, e.Offset, e.Count);
            isLearnInit = false;
            bool useBinaryCRC = false;
            int etx = 0;
            while (etx > -1)
            {
                while (builder.Length > 0 && builder[0] != '>')
                {
                    builder.Remove(0, 1);

                    // Catch Guard Band response particular to firmware V4.09.9.15
                    if (builder.Length > 1 && builder[0] == '>' && builder[1] == '\r')
                    {
                        builder.Remove(0, 2);
                    }
                }

                // Ignore optical status and image stream messages for the BC protocol
                int start = 0;
                // start stays 0 throughout, so every frame is taken from the front of the buffer.
                bool isBinary = false;

                if (builder.Length > 2)
                {
                    // Image status messages
                    if (builder.Length >= 7 && builder[start] == '>' && builder[start + 1] == 'H' && builder[start + 2] == 'B' && builder[start + 4] == '>')
                    {
                        // Complete message
                        if (builder[start + 3] == '1')
                        {
                            if (ImageRxComplete != null) ImageRxComplete(null, null);
                        }
                        // Starting message
                        else
                        {
                            if (ImageRxStarting != null) ImageRxStarting(null, null);
                        }

                        builder.Remove(start, 7);
                    }
                }
                else
                {
                    // We have to wait for more data to come in
                    return;
                }

                // By parameter order, useBinaryCRC receives the binary-frame flag and isBinary
                // receives the scope-mode flag.
                etx = FindEtxIndex(builder, (byte)'\r', out useBinaryCRC, out isBinary);
                if (etx > -1)
                {
                    CRC c = new CRC(8, 255, 155);
                    byte[] bytes = builder.ToBytes(start, etx + 1);

                    bool isValid = false;
                    // Binary frames are checked directly on their bytes. ASCII frames are
                    // converted to text and back to UTF-8 before the ASCII check.
                    if (useBinaryCRC)
                    {
                        isValid = c.CheckCRC(bytes);
                    }
                    else
                    {
                        Encoding e1 = Encoding.UTF8;
                        string msg = CommOps.GetString(builder.ToBytes(start, etx + 1));
                        byte[] bytes2 = e1.GetBytes(msg);
                        isValid = c.CheckCRC_ASCII(bytes2);
                    }

                    if (IgnoreChecksum || isValid)
                    {
                        // The frame is cut from the buffer and etx is reset to 0 so the loop looks
                        // for another frame.
                        byte[] scope = Remove(builder, start, etx + 1);

                        etx = 0;

                        IResponse response = ResponseParser.AutoParse(scope);
                        if (response != null)
                            result.Add(response);
                    }
                    else
                    {
                        string msg = "";
                        // For binary frames the whole buffer text goes into the log; for ASCII
                        // frames the message part stays empty.
                        if (useBinaryCRC)
                            msg = CommOps.GetString(builder.ToBytes(0, builder.Length));

                        LpaOps.WriteEventLogEntry(string.Format("Binary = {0}; MsgLen = {1}; ETX Loc = {2}\n\nChecksum failed:\n\n{3}",
                            useBinaryCRC, bytes.Length, etx + 1, msg),
                            System.Diagnostics.EventLogEntryType.Warning);

                        if (ChecksumFailed != null) ChecksumFailed(null, null);
                        // The failed frame is dropped and scanning continues.
                        Remove(builder, start, etx + 1);
                        etx = 0;
                    }
                }
                // Caps the buffer: past 8000 bytes all buffered data is discarded and this call
                // ends.
                if (builder.Length > 8000)
                {
                    Remove(builder, 0, builder.Length);
                    etx = -1;
                }
            }
        }

        private static void WrongChecksum(byte[] data)
        {
            foreach (byte b in data)
            { }
        }

        /// <summary>
        /// Copies the range before removing it, so the bytes are still available for parsing.
        /// </summary>
        private static byte[] Remove(ByteBuilder bb, int index, int length)
        {
            byte[] temp = bb.ToBytes(index, length);
            bb.Remove(index, length);
            return temp;
        }

        private static int _lastTestCount = 0;
        private static int _lastPassCount = 0;
        private static int _lastFailCount = 0;

        /// <summary>
        /// Fixed terminator offsets: binary frames end at byte 2052 (0x804) and scope frames at
        /// byte 1029 (0x405).
        /// </summary>
        private const int BINARY_ETX_BYTELOC = 0x804;
        private const int BIN_SCOPE_ETX_BYTELOC = 0x405;
        private const int MAN_TRIG_MSG_LEN = 0x07;

        /// <summary>
        /// Returns the terminator index of the frame at the front, or -1 when that frame is not
        /// complete yet. The caller ensures at least three bytes are present. Frames starting
        /// "&gt;CS" or "&gt;CV" are binary and "&gt;SCD" marks scope mode, except that the
        /// triggered-measurement layouts beginning "&gt;CV" are treated as ASCII.
        /// </summary>
        private static int FindEtxIndex(ByteBuilder bb, byte etx, out bool isBinary, out bool isScopeMode)
        {
            // Type of message will determine where the ETX index is. Binary will always be at a fixed location, ASCII will be anywhere.
            isBinary = bb[0] == '>' && bb[1] == 'C' && (bb[2] == 'S' || bb[2] == 'V');
            isScopeMode = false;
            if (bb.Length > 3)
            {	// Figure out whether it is a scope message
                isScopeMode = bb[0] == '>' && bb[1] == 'S' && bb[2] == 'C' && bb[3] == 'D';
                if (isScopeMode)
                    isBinary = true;
            }

            bool isMandatoryMeasurements = false;
            if (bb.Length > 7)
            {	// figure out if it's a mandatory triggered measurement message
                if (bb[0] == '>' && bb[1] == 'C' && bb[2] == 'V' && bb[5] == '>' && bb[6] == 'C' && bb[7] == 'V'
                    && bb[10] == '>' && bb[11] == 'R' && bb[12] == 'D')
                {	// triggered message with start&width data
                    isMandatoryMeasurements = true;
                }
                else if (bb[0] == '>' && bb[1] == 'C' && bb[2] == 'V' && bb[5] == '>' && bb[6] == 'R' && bb[7] == 'D')
                { // triggered message without start&width data
                    isMandatoryMeasurements = true;
                }
                if (isMandatoryMeasurements)
                {
                    isBinary = false;		// has to be ascii
                }
            }

            int length = bb.Length;
            // Binary and scope frames are complete only when the buffer reaches past the fixed
            // offset and the terminator byte sits there. Otherwise -1 is returned and the caller
            // waits.
            if (isScopeMode && length > BIN_SCOPE_ETX_BYTELOC)
            {
                if (bb[BIN_SCOPE_ETX_BYTELOC] == etx)
                    return BIN_SCOPE_ETX_BYTELOC;
                // else fall through to bottom and return -1
            }
            else if (isBinary && length > BINARY_ETX_BYTELOC)
            {
                if (bb[BINARY_ETX_BYTELOC] == etx)
                    return BINARY_ETX_BYTELOC;
                // else fall through to bottom and return -1
            }
            else if (!isBinary)
            {
                // ASCII frames end at the first terminator. If a second terminator follows
                // directly, the second one is the end. If '>' follows, or nothing has arrived yet,
                // the first one is the end, and any other byte gives -1. For ">RD..\r>CV" the
                // index of the '\r' is returned.
                for (int i = 0; i < length; ++i)
                {
                    if (bb[i] == etx)
                    {
                        if (i + 1 < bb.Length)
                        {
                            if (bb[i + 1] == etx)
                                return i + 1;
                            else if (bb[i + 1] != '>')
                                return -1;
                        }
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// String variant used by FindResponses: a '\r' followed by '&gt;' ends the frame,
        /// otherwise the next '\r' after it does, or -1 if there is none. For "A\rB\r" the '\r' at
        /// 1 is followed by 'B', so 3 is returned. A '\r' at the very end is returned as is.
        /// </summary>
        private static int FindEtxIndex(StringBuilder sb)
        {
            int etx;
            string temp = sb.ToString();
            etx = temp.IndexOf('\r');
            if (etx > -1 && etx + 1 < temp.Length)
            {
                if (temp[etx + 1] == '>')
                    return etx;
                int add = temp.IndexOf('\r', etx + 1);
                if (add > -1)
                    return add;
                else
                    return -1;
            }
            return etx;
        }
    }
}
