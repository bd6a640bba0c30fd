/*
 * Checks how FrameData and OamData read, write and draw frames, and how OamViewer selects sprites
 * by click and by drag box. The frames are small ones built from little-endian 16-bit words. A
 * viewer subclass feeds canvas points, converted to screen points, into the control's mouse
 * handlers, so selection is tested without showing a window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RhythmHeavenOAMEditor;
using Xunit;

namespace SpriteTools.Tests
{
    public class OamEditorTests
    {
        /// <summary>
        /// Packs each int as a little-endian 16-bit word and keeps only its low 16 bits, so 0x41F0
        /// becomes the bytes F0 41.
        /// </summary>
        static byte[] Words(params int[] words)
        {
            return words.SelectMany(w => BitConverter.GetBytes((ushort)w)).ToArray();
        }

        // A frame of two 16x16 sprites: the first at (-16,-16), the second at (8,0), flipped.
        static readonly byte[] TwoSprites = Words(2, 0x00F0, 0x41F0, 0x0000, 0x0000, 0x5008, 0x0000);

        [Fact]
        public void ReadsAFrameAndWritesItBackByteForByte()
        {
            // The two bytes before the frame and the 0xCC after it check that reading starts at
            // the offset and that ToBytes returns only the frame.
            byte[] data = new byte[] { 0xAA, 0xBB }.Concat(TwoSprites).Concat(new byte[] { 0xCC }).ToArray();

            FrameData frame = new FrameData(data, 2);

            Assert.Equal(2, frame.OAMs.Count);
            Assert.Equal(-16, frame.OAMs[0].XCoordinate);
            Assert.Equal(TwoSprites, frame.ToBytes());
        }

        [Theory]
        [InlineData(11)]
        [InlineData(16)]
        public void RefusesAFrameThatRunsPastTheEndOfTheData(int offset)
        {
            // At 16 there is no room for the count; at 11 the count of 2 has room for no OAM.
            byte[] data = new byte[11].Concat(Words(2, 0, 0)).ToArray();

            // The data is 17 bytes. Offset 16 leaves one byte, and offset 11 leaves four bytes
            // after the count, where two six-byte OAMs would need twelve.
            Assert.Throws<ArgumentOutOfRangeException>(() => new FrameData(data, offset));
        }

        [Fact]
        public void SettersKeepTheOtherBitsOfTheirWord()
        {
            // Every word starts as all ones, so the expected words show which bits each setter
            // clears. Y and Shape leave 0x3F00 in the first word, X and Size leave 0x3E00 in the
            // second, and tile and palette leave 0x0C00 in the third.
            OamData oam = new OamData(Words(0xFFFF, 0xFFFF, 0xFFFF), 0);

            oam.YCoordinate = 0;
            oam.Shape = 0;
            oam.XCoordinate = 0;
            oam.Size = 0;
            oam.TileIndex = 0;
            oam.PaletteIndex = 0;

            Assert.Equal(Words(0x3F00, 0x3E00, 0x0C00), oam.ToBytes());
        }

        [Theory]
        [InlineData(0x0000, 0)]
        [InlineData(0x1000, 7)]
        public void DrawsASpriteAtItsPlaceInItsPaletteHonouringAFlip(int flipbits, int column)
        {
            // An 8x8 sprite at (-8, 4) from tile 1 in palette 2, whose top row is one pixel of
            // colour 1, then colour 0.
            byte[] tiles = new byte[32768];
            // An 8x8 tile at 4 bits per pixel takes 32 bytes, so tile 1 begins at byte 32. The low
            // nibble of its first byte is the leftmost pixel of the top row.
            tiles[32] = 0x01;
            byte[] palette = new byte[512];
            // A palette of 16 two-byte colours takes 32 bytes, so palette 2 begins at byte 64 and
            // byte 66 is colour 1. The 0x1F fills its low five bits, which the test expects drawn
            // as red 0xF8.
            palette[64 + 2] = 0x1F;
            FrameData frame = new FrameData(Words(1, 0x0004, 0x01F8 | flipbits, 0x2001), 0);

            Bitmap drawn = frame.Draw(tiles, palette);

            // With the canvas origin at (128,128), x -8 and y 4 put the top row on pixels 120..127
            // of row 132. The flip moves the coloured pixel from 120 to 127 and leaves the other
            // end transparent.
            Assert.Equal(Color.FromArgb(255, 0xF8, 0, 0).ToArgb(), drawn.GetPixel(120 + column, 132).ToArgb());
            Assert.Equal(0, drawn.GetPixel(127 - column, 132).A);
        }

        class TestViewer : OamViewer
        {
            public TestViewer()
            {
                Frame = new FrameData(TwoSprites, 0);
                TileSource = new byte[32768];
                PaletteSource = new byte[512];
                // Larger than the 512x512 image, which CenterImage draws 44 pixels in.
                Size = new Size(600, 600);
                ScaleFactor = 2;
            }

            static Point OnScreen(int canvasx, int canvasy)
            {
                // A 512-pixel image centred in a 600-pixel viewer starts at (600-512)/2 = 44, and
                // at scale 2 each canvas pixel spans two screen pixels.
                return new Point(44 + canvasx * 2, 44 + canvasy * 2);
            }

            public void Press(int canvasx, int canvasy)
            {
                Point p = OnScreen(canvasx, canvasy);
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }

            public void Drag(int fromx, int fromy, int tox, int toy)
            {
                Press(fromx, fromy);
                Point p = OnScreen(tox, toy);
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }
        }

        [Fact]
        public void SelectsTheSpriteClickedAtScaleTwoInALargerViewer()
        {
            TestViewer viewer = new TestViewer();
            int changes = 0;
            viewer.SelectedOamsChanged += delegate { changes++; };

            // Canvas (140,130) falls inside the second sprite, which at (8,0) from the origin
            // covers 136..151 by 128..143. It falls outside the first sprite, which covers
            // 112..127 both ways.
            viewer.Press(140, 130);

            Assert.Equal(new List<int> { 1 }, viewer.SelectedOams);
            Assert.NotEqual(0, changes);
            Assert.Equal(new Size(512, 512), viewer.Image.Size);

            // A click before any frame is set selects nothing.
            TestViewer empty = new TestViewer { Frame = null };
            empty.Press(140, 130);
            Assert.Empty(empty.SelectedOams);
        }

        /// <summary>
        /// The first box, 100..130 by 100..125, covers only the first sprite. The second box is
        /// dragged up and left over 130..160 by 120..160 and covers only the second sprite.
        /// </summary>
        [Theory]
        [InlineData(100, 100, 130, 125, 0)]
        [InlineData(160, 160, 130, 120, 1)]
        public void SelectsTheSpritesInADragBoxDraggedEitherWay(int fromx, int fromy, int tox, int toy, int expected)
        {
            TestViewer viewer = new TestViewer();

            viewer.Drag(fromx, fromy, tox, toy);

            Assert.Equal(new List<int> { expected }, viewer.SelectedOams);
        }
    }
}
