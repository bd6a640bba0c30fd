/*
 * Reads one file as 16-bit words and splits it into runs of differing words, each followed by a
 * run of one repeated word. Recompress puts the literal words in one list and the run lengths in
 * another. Main writes these next to the input as .dat and .rle files.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace rhcomp
{
    unsafe class Program
    {
        /// <summary>
        /// Words A B B B C give literals A B C and counts 2, 2, 1.
        /// </summary>
        static void Recompress(byte[] uncompresseddata, out List<byte> compresseddata, out List<byte> rledata)
        {
            compresseddata = new List<byte>();
            rledata = new List<byte>();

            bool EndReached = false;

            int pos = 0;
            while (!EndReached)
            {
                bool endofuniquedata = false;
                List<byte> uniquedata = new List<byte>();
                fixed(byte* dataptr = &uncompresseddata[0])
                {
                    while (!endofuniquedata && !EndReached)
                    {
                        uniquedata.Add(uncompresseddata[pos]);
                        uniquedata.Add(uncompresseddata[pos + 1]);
                        // A literal run ends once the word just added equals the next word, so the
                        // first copy of a repeated word stays among the literals.
                        endofuniquedata = (pos + 4) < uncompresseddata.Length && *(UInt16*)(dataptr + pos) == *(UInt16*)(dataptr + pos + 2);
                        pos += 2;
                        if (pos >= uncompresseddata.Length)
                            EndReached = true;
                    }

                    compresseddata.AddRange(uniquedata);
                    int uniquecount = uniquedata.Count / 2;
                    // A count above 255 is written as a 0 byte for each 255, then the remainder:
                    // 300 becomes 0, 45.
                    while (uniquecount > 255)
                    {
                        rledata.Add(0);
                        uniquecount -= 255;
                    }
                    rledata.Add((byte)uniquecount);

                    UInt16 val = *(UInt16*)(dataptr + pos);
                    int repeatcount = 0;
                    // Counts the copies of val from pos onward, which excludes the copy already
                    // taken as a literal.
                    while ((pos + repeatcount * 2) < uncompresseddata.Length && *(((UInt16*)(dataptr + pos)) + repeatcount) == val)
                        repeatcount++;
                    pos += repeatcount * 2;
                    if (pos >= uncompresseddata.Length)
                        EndReached = true;
                    while (repeatcount > 255)
                    {
                        rledata.Add(0);
                        repeatcount -= 255;
                    }
                    // A zero repeat count writes no byte, so the last literal count may have no
                    // repeat count after it.
                    if (repeatcount != 0)
                        rledata.Add((byte)repeatcount);
                }
            }
        }

        static void Main(string[] args)
        {
            // Anything other than exactly one argument exits without output.
            if (args.Length != 1)
                return;

            string f = args[0];

            var uncompresseddata = File.ReadAllBytes(f);
            Recompress(uncompresseddata, out List<byte> compresseddata, out List<byte> rlebytes);

            string dest = Path.ChangeExtension(f, ".dat");
            string rledest = Path.ChangeExtension(f, ".rle");
            File.WriteAllBytes(dest, compresseddata.ToArray());
            File.WriteAllBytes(rledest, rlebytes.ToArray());
        }
    }
}
