/*
 * Reads a line of hex bytes from the console, parses it into bytes with HexStringToByte and prints
 * their Modbus CRC-16 from GetModbusCrc. Any failure, such as odd length, non-hex characters or
 * null input at end of stream, is caught and printed as an error message.
 */
using System;
using System.Globalization;

namespace CRC16_Check
{
    class Program
    {
        static void Main(string[] args)
        {
			Console.WriteLine("Enter the hex string (e.g., 01 03 00 00 00 0A):");
            string input = Console.ReadLine();
			
            try
            {
                // 1. Convert Hex String to Byte Array
                byte[] byteArray = HexStringToByte(input);

                // 2. Calculate Modbus CRC16
                byte[] crcResult = GetModbusCrc(byteArray);

				// 3. Output Result (Low Byte first, High Byte second)
				string fullCrc = BitConverter.ToString(crcResult).Replace("-", "");
				Console.WriteLine($"CRC Result: {fullCrc}");
			}
			catch (Exception ex)
            {
                Console.WriteLine($"Error: {ex.Message}");
            }
        }
        // Converts hex string like "01 03 00" to byte array
        private static byte[] HexStringToByte(string hex)
        {
            // Remove spaces and ensure even length
            hex = hex.Replace(" ", "").Replace("-", "");
            // Each byte needs two digits, so an odd count such as "103" is rejected.
            if (hex.Length % 2 != 0) throw new ArgumentException("Hex string must have even length.");

            byte[] results = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length; i += 2)
            {
                // For "0103", i takes 0 then 2, giving 0x01 and 0x03.
                results[i / 2] = byte.Parse(hex.Substring(i, 2), NumberStyles.HexNumber);
            }
            return results;
        }
        private static byte[] GetModbusCrc(byte[] bytes)
        {
            // The 16-bit register starts at 0xFFFF, split into two bytes, so empty input yields FF
            // FF.
            byte CRCHigh = 0xFF, CRCLow = 0xFF;
            foreach (byte b in bytes)
            {
                CRCLow = (byte)(CRCLow ^ b);
                for (int i = 0; i < 8; i++)
                {
                    byte CRCFlag = (byte)(CRCLow & 0x01);
                    byte tempByte = (byte)(CRCHigh & 0x01);
                    // With the high byte's bit 0 moved into the low byte's bit 7 below, this
                    // shifts the whole register right by one.
                    CRCHigh = (byte)(CRCHigh >> 1);
                    CRCLow = (byte)(CRCLow >> 1);

                    if (tempByte == 0x01)
                        CRCLow = (byte)(CRCLow | 0x80);

                    if (CRCFlag == 0x01)
                    {
                        // If the bit shifted out was 1, this XORs the register with 0xA001, the
                        // reflected Modbus polynomial.
                        CRCHigh = (byte)(CRCHigh ^ 0xA0);
                        CRCLow = (byte)(CRCLow ^ 0x01);
                    }
                }
            }
            // Low byte comes first, the order Modbus sends the CRC.
            return new byte[] { CRCLow, CRCHigh };
        }
    }
}
