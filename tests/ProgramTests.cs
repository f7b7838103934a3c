/*
 * Tests the CRC16 console program end to end: each case feeds one typed line through redirected
 * standard input and checks the single result line printed after the prompt.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace CRC16_Check.Tests
{
    public class ProgramTests
    {
        // Runs the program's own Main as a user does: one line typed in, the line printed after the prompt read back.
        private static string Run(string line)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(line + Environment.NewLine));
            Console.SetOut(output);
            // Invoking the entry point by reflection with empty arguments runs Main in the test
            // process, so it uses the redirected streams set just above.
            Assembly.Load("CRC16_Check").EntryPoint.Invoke(null, new object[] { new string[0] });
            string[] lines = output.ToString().Split(Environment.NewLine);
            Assert.Equal("Enter the hex string (e.g., 01 03 00 00 00 0A):", lines[0]);
            return lines[1];
        }

        [Fact]
        public void TypedFrameGivesModbusCrcLowByteFirst()
        {
            // The Modbus CRC of this frame is 0xCDC5, so C5CD shows the low byte printed first.
            Assert.Equal("CRC Result: C5CD", Run("01 03 00 00 00 0A"));
        }

        [Theory]
        [InlineData("01-03-00-00-00-0A", "CRC Result: C5CD")]
        [InlineData("", "CRC Result: FFFF")]
        public void DashesAreSeparatorsAndEmptyLineGivesStartValue(string line, string expected)
        {
            Assert.Equal(expected, Run(line));
        }

        [Fact]
        public void OddLengthIsReported()
        {
            Assert.Equal("Error: Hex string must have even length.", Run("010"));
        }

        [Fact]
        public void NonHexPairIsReported()
        {
            Assert.StartsWith("Error: ", Run("0G"));
        }
    }
}
