/*
 * Loads one animation frame's sprite list from a byte buffer, renders it onto a 256x256 canvas and
 * writes it back out. The frame is a 16-bit count at the given offset, followed by that many
 * 6-byte OamData records. ToBytes produces the same layout, so a frame whose sprites are unchanged
 * writes back its original bytes. Draw decodes the tile sheet once per sprite, using that sprite's
 * palette, and keeps the last decoded sheet in TileSet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace RhythmHeavenOAMEditor
{
    class FrameData
    {
        /// <summary>
        /// Position of the count word in the source buffer; the first record starts 2 bytes after
        /// it.
        /// </summary>
        private Int32 m_frameoffset;
        private List<OamData> m_Oams;
        private Bitmap m_tileset;
        /// <summary>
        /// Sprite count at load time; SizeChanged reports true only when the list has grown past
        /// it, so removing sprites does not count as a change.
        /// </summary>
        private int m_originaloamsize;

        public int Offset { get { return m_frameoffset; } }

        public List<OamData> OAMs
        {
            get { return m_Oams; }
            set { m_Oams = value; }
        }

        public Bitmap TileSet { get { return m_tileset; } }

        public unsafe FrameData(byte[] source, int frameoffset)
        {
            m_frameoffset = frameoffset;
            m_Oams = new List<OamData>();

            // Only the count word is range-checked here; each OamData constructor checks its own 6
            // bytes and throws ArgumentOutOfRangeException if the data ends early.
            if (frameoffset < 0 || frameoffset > source.Length - 2)
            {
                throw new ArgumentOutOfRangeException("frameoffset");
            }

                fixed (byte* ptr = &source[0])
                {
                    // The count is read in machine byte order, which is little-endian on x86.
                    UInt16 oamcount = *(UInt16*)(ptr + frameoffset);
                    int i = frameoffset + 2;
                    for (int x = 0; x < oamcount; x++)
                    {
                        m_Oams.Add(new OamData(source, i));
                        i += 6;
                    }
                }
            m_originaloamsize = m_Oams.Count;
        }

        public bool SizeChanged()
        {
            return m_Oams.Count > m_originaloamsize;
        }


        public Bitmap Draw(byte[] tilesource, byte[] palettesource)
        {
            Bitmap result = new Bitmap(256, 256);
            Graphics g = Graphics.FromImage(result);
            // The tileset left by the last call may be shown in the tile picture, so only those
            // decoded and replaced in this call are disposed.
            Bitmap lasttileset = m_tileset;

            // Sprites are painted from last to first, so index 0 ends up on top; OamViewer's click
            // test takes the lowest matching index and so picks that same top sprite.
            for(int i=m_Oams.Count-1;i>=0;i--)
            {
                OamData oam = m_Oams[i];
                if (m_tileset != lasttileset)
                    m_tileset.Dispose();

                // Palettes are 32 bytes each, so PaletteIndex 3 reads from byte 96. After the
                // loop, TileSet holds the sheet in index 0's palette, since index 0 is painted
                // last.
                m_tileset = Global.Read4BPP(256, 256, tilesource, Global.getpalette(palettesource, oam.PaletteIndex*32), 0);
                // The sheet is 32 tiles of 8 pixels across, so TileIndex 70 gives row 2, column 6.
                // The whole sprite is cut as one rectangle starting at pixel (48, 16), and a
                // sprite that would run past the sheet's edge is skipped.
                int tilerow = oam.TileIndex / 32;
                int tilecolumn = oam.TileIndex % 32;

                Size spritesize = oam.GetDimensions().Size;

                if ((tilecolumn * 8) + spritesize.Width <= m_tileset.Width &&
                    (tilerow * 8) + spritesize.Height <= m_tileset.Height)
                {


                    Bitmap tiletodraw = m_tileset.Clone(new Rectangle(new Point(tilecolumn * 8, tilerow * 8), spritesize), m_tileset.PixelFormat);

                    if (oam.HorizonalFlip)
                    {
                        tiletodraw.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }

                    if (oam.VerticalFlip)
                    {
                        // Rotating 180 degrees and then flipping on X amounts to a vertical
                        // mirror.
                        tiletodraw.RotateFlip(RotateFlipType.Rotate180FlipX);
                    }

                    // Sprite coordinates are relative to the canvas centre, so (0, 0) lands at
                    // pixel (128, 128).
                    g.DrawImage(tiletodraw, new Point(128 + oam.XCoordinate, 128 + oam.YCoordinate));
                    tiletodraw.Dispose();
                }
            }

            g.Dispose();
            return result;
        }

        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // BinaryWriter writes the count little-endian, then 6 bytes per sprite, so 3 sprites
            // give 20 bytes.
            bw.Write((UInt16)m_Oams.Count);

            for(int i=0;i<m_Oams.Count;i++)
            {
                bw.Write(m_Oams[i].ToBytes());
            }

            return ms.ToArray();
        }
    }
}
