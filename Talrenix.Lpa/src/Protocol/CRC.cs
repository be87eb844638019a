/*
 * Computes and verifies a table-driven CRC over byte arrays, producing a single CRC byte. The
 * constructor rounds the width up to 8, 16, 24 or 32 bits, derives the width and top-bit masks,
 * and builds the 256-entry table once. CalcCRC, CheckCRC and CheckCRC_ASCII then share the same
 * per-byte table loop, starting from the initial remainder. The two check methods expect the CRC
 * to sit just before one final trailing byte, which they skip.
 */
namespace Talrenix.Lpa.Protocol
{
	using System.Text;
	
	public class CRC
	{
		private ulong INITIAL_REMAINDER;
		private ulong POLYNOMIAL;
		private ulong[] CRCTable;
		
		private int WIDTH;
		private ulong CRCMASK;
		private ulong CRCHIGHBIT;
		
		private const int BYTELENGTH = 8;
		private const uint BYTEMASK = 0xff;
		
		public CRC(int width = 8 , ulong initial = 0xff, ulong polynomial = 155)
		{
			if (width <= 8)
				width = 8;
			else if (width <= 16)
				width = 16;
			else if (width <= 24)
				width = 24;
			else
				width = 32;
				
			
			WIDTH = width;
			// All ones across WIDTH bits: for width 8, ((1 << 7) - 1) << 1 | 1 = 127 << 1 | 1 =
			// 0xFF; for width 16 it gives 0xFFFF.
			CRCMASK = ((((ulong) 1 << (WIDTH - 1)) - 1) << 1) | 1;
			CRCHIGHBIT = ((ulong) 1 << (WIDTH - 1));
			
			INITIAL_REMAINDER = initial;
			POLYNOMIAL = polynomial;
			
			CRCTable = CalcCRCTable();
		}
		
		public ulong[] GetCRCTable()
		{
			return (CRCTable);
		}
		
		private ulong[] CalcCRCTable()
		{
			ulong bite;
			uint uByte;
			uint uBit;
			ulong remainder;
			ulong[] CRCTab = new ulong[256];
			
			for (uByte = 0; uByte < 256; uByte++)
			{
				bite = uByte;
				// Moves the byte into the top eight bits of the register, so the high-bit test
				// below sees its most significant bit first; bits pushed above WIDTH are removed
				// by the final mask.
				bite <<= (WIDTH - BYTELENGTH);
				
				for (uBit = 0; uBit < BYTELENGTH; uBit++)
				{
					remainder = bite & CRCHIGHBIT;
					bite <<= 1;
					
					if (remainder != 0)
						bite ^= POLYNOMIAL;
				}
				
				CRCTab[uByte] = (ulong) (bite & CRCMASK); 
			}
			
			return (CRCTab);
		}
		
		public byte CalcCRC(byte[] message)
		{
			ulong remainder = INITIAL_REMAINDER;
			int dataLength = message.Length;
			int byteIndex;
			
			// Since & binds tighter than ^, the mask applies to the shifted remainder, so the
			// table index stays within 0..255; bits shifted above WIDTH are never read again.
			for (byteIndex = 0 ; byteIndex < dataLength ; byteIndex++)
				remainder = (remainder << BYTELENGTH) ^ CRCTable[(message[byteIndex] ^
				                                                  (remainder >> 
				                                                   			(WIDTH - BYTELENGTH)) & 
				                                                  BYTEMASK)];
			
			// Only the low byte is returned; an empty message returns the initial remainder, which
			// is 0xFF with the defaults.
			return ((byte) (remainder & CRCMASK));
		}
		
		public bool CheckCRC(byte[] message)
		{
			ulong remainder = INITIAL_REMAINDER;
			int dataLength;
			int trimLength;
			byte[] CRCByte = ( new byte[1] );
			
			// A message shorter than two bytes throws IndexOutOfRangeException here.
			trimLength = message.Length - 2;
			CRCByte[0] = message[trimLength];
			dataLength = trimLength;

			for (int byteIndex = 0; byteIndex < dataLength; byteIndex++)
				remainder = (remainder << BYTELENGTH) ^ CRCTable[(message[byteIndex] ^
				                                                  (remainder >>
				                                                   			(WIDTH - BYTELENGTH)) &
				                                                  BYTEMASK)];

			return ( new byte[1]{ (byte)(remainder & CRCMASK) } )[0] == CRCByte[0];
		}

		public bool CheckCRC_ASCII(byte[] message)
		{
			ulong remainder = INITIAL_REMAINDER;
			int dataLength;
			byte[] CRCByte;
			
			// A byte above 127 marks a three-byte CRC field at Length-4 to Length-2, with the data
			// ending before it; otherwise a single CRC byte sits at Length-2.
			if (message[message.Length - 2] > 127)
			{
				CRCByte = (new byte[3]);
				dataLength = message.Length - 4;
				CRCByte[0] = message[message.Length - 4];
				CRCByte[1] = message[message.Length - 3];
				CRCByte[2] = message[message.Length - 2];
			}
			else
			{
				CRCByte = ( new byte[1] );
				dataLength = message.Length - 2;
				CRCByte[0] = message[message.Length - 2];
			}
			
			for (int byteIndex = 0; byteIndex < dataLength; byteIndex++)
				remainder = (remainder << BYTELENGTH) ^ CRCTable[(message[byteIndex] ^
				                                                  (remainder >> 
				                                                   			(WIDTH - BYTELENGTH)) & BYTEMASK)];


			byte[] calcCRC = new byte[1] { (byte)(remainder & CRCMASK) };
			
			if (CRCByte.Length == 1)
				return (calcCRC[0] == CRCByte[0]);

			// A lone byte above 127 is not valid UTF-8, so it decodes to the replacement character
			// and re-encodes as three bytes, which are compared with the received field. A byte
			// below 128 round-trips as one byte, so only CRCByte[0] is compared.
			Encoding utf = Encoding.UTF8;
			string output = utf.GetString(calcCRC);
			byte[] utfbytes = utf.GetBytes(output);
			int utfIndex = 0;
			
			foreach (byte b in utfbytes)
			{
				if (b != CRCByte[utfIndex++])
					return (false);
			}

			return (true);
		}
	}
}
