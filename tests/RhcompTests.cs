/*
 * Runs the rhcomp program's entry point in this process on a temporary input file of 16-bit
 * values. It compares the .dat and .rle files written beside that input with the expected bytes,
 * and checks that a call without exactly one argument writes neither file.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace SpriteTools.Tests
{
    public class RhcompTests
    {
        static void RunRhcomp(params string[] args)
        {
            // Loads the rhcomp assembly by name and invokes its entry point, passing the arguments
            // as one string array.
            Assembly.Load("rhcomp").EntryPoint.Invoke(null, new object[] { args });
        }

        static string TempFile(byte[] content)
        {
            // A fresh directory for each call keeps the outputs of separate cases apart and lets
            // the last test count the files beside its input.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "input.bin");
            File.WriteAllBytes(path, content);
            return path;
        }

        static byte[] Values(params int[] values)
        {
            byte[] result = new byte[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
                BitConverter.GetBytes((ushort)values[i]).CopyTo(result, i * 2);
            return result;
        }

        public static TheoryData<byte[], byte[], byte[]> Cases()
        {
            // The values 1..300 contain no repeat, so the expected .dat is the input unchanged.
            int[] different = new int[300];
            for (int i = 0; i < different.Length; i++)
                different[i] = i + 1;
            return new TheoryData<byte[], byte[], byte[]>
            {
                // A run ending one value before the end, a run of three, runs reaching the end,
                // counts over 255.
                { Values(1, 2, 2, 3), Values(1, 2, 3), new byte[] { 2, 1, 1 } },
                { Values(1, 2, 2, 2, 3), Values(1, 2, 3), new byte[] { 2, 2, 1 } },
                { new byte[12], Values(0), new byte[] { 1, 5 } },
                { new byte[1002], Values(0), new byte[] { 1, 0, 0xF5 } },
                { Values(different), Values(different), new byte[] { 0, 45 } },
            };
        }

        [Theory]
        [MemberData(nameof(Cases))]
        public void WritesUniqueValuesAndRunCountsBesideTheInput(byte[] input, byte[] dat, byte[] rle)
        {
            string path = TempFile(input);

            RunRhcomp(path);

            Assert.Equal(dat, File.ReadAllBytes(Path.ChangeExtension(path, ".dat")));
            Assert.Equal(rle, File.ReadAllBytes(Path.ChangeExtension(path, ".rle")));
        }

        [Fact]
        public void WritesNothingWithoutExactlyOneArgument()
        {
            string path = TempFile(Values(1, 2));

            RunRhcomp();
            RunRhcomp(path, path);

            // Only the input file remains, so neither call wrote a .dat or .rle file.
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(path)));
        }
    }
}
