/*
 * Builds the frame ':' + command + data and its CRC byte, using an 8-bit CRC with initial value
 * 255 and polynomial 155. Without widths, the text Message ends in a space placeholder for the CRC
 * and a closing '\r', and msgBytes stays null. With widths, a binary frame is returned through
 * msgBytes and Message stays null.
 */
using System;
using System.Text;

namespace Talrenix.Lpa.Protocol
{
	using Talrenix.Utilities;
	public struct CommandStructure
	{
		private string _command;
		private string _data;
		private string _message;
		private byte _crcByte;
		
		public string Command { get { return (_command); } }
		public string Data { get { return (_data); } }
		public string Message { get { return(_message); } }
		public byte CrcByte { get { return (_crcByte); } }
		
		public static CommandStructure Generate(string command, string data, 
		                                        out byte[] msgBytes, ushort[] widths = null)
		{
			CommandStructure cs = new CommandStructure();
			cs._command = command;
			cs._data = data;
			
			var msg = ":" + command + data;
			var crc = new CRC(8, 255, 155);
			
			byte[] msgByteArray = null;
			msgBytes = null;
			
			if (widths == null || widths.Length == 0)
			{
				msgByteArray = System.Text.Encoding.UTF8.GetBytes(msg);
				cs._crcByte = crc.CalcCRC(msgByteArray);
				cs._message = msg + " "+ "\r";
			}
			else
			{
				// Copies each ushort in machine byte order; the loop then swaps each pair so
				// values go high byte first, turning 0x1234 into 12 34 on a little-endian host.
				msgByteArray = new byte[widths.Length * sizeof(ushort)];
				Buffer.BlockCopy(widths, 0, msgByteArray, 0 , widths.Length * sizeof(ushort));
				
				var msgLen = msgByteArray.Length;
				for (int i = 0; i < msgLen; i+=2)
				{
					var tempIn = msgByteArray[i];
					msgByteArray[i] = msgByteArray[i+1];
					msgByteArray[i+1] = tempIn;
				}
				
				var byteBuilder = new ByteBuilder();
				
				// Only ':' and the first two command characters go into the binary frame. The data
				// text is not appended, and a command shorter than two characters throws.
				byteBuilder.Append((byte) msg[0]);
				byteBuilder.Append((byte) msg[1]);
				byteBuilder.Append((byte) msg[2]);
				byteBuilder.Append(msgByteArray);
				
				msgBytes = byteBuilder.ToBytes(0, byteBuilder.Length);;
				cs._crcByte = crc.CalcCRC(msgBytes);
				byteBuilder.Append((byte) ' ');
				byteBuilder.Append((byte) '\r');
				
				msgBytes = byteBuilder.ToBytes(0, byteBuilder.Length);
			}
			
			return (cs);
		}
	}
}
