/*
 * Holds one hardware sprite entry as three raw 16-bit attribute words and exposes their bit fields
 * as properties. Getters mask and shift the words. Setters clear their field's bits and OR in the
 * new value, leaving every other bit as it was. GetDimensions turns the size and shape fields into
 * a rectangle relative to the frame's centre, and ToBytes writes the three words back in the order
 * the byte constructor reads them.
 */
using System;
using System.Drawing;

namespace RhythmHeavenOAMEditor
{
    class OamData
    {
        /// <summary>
        /// Indexed as [Size][Shape]. Within each row the first entry is square, the second wider
        /// and the third taller, so Size 2 with Shape 1 gives 32x16.
        /// </summary>
        private static Size[][] OamSizeTable = { 
        new Size[]{
            new Size(8, 8),
            new Size(16, 8),
            new Size(8, 16)},
        new Size[]{
            new Size(16, 16),
            new Size(32, 8),
            new Size(8, 32)}, 
        new Size[]{
            new Size(32, 32),
            new Size(32, 16),
            new Size(16, 32)}, 
        new Size[]{
            new Size(64, 64),
            new Size(64, 32),
            new Size(32, 64)}, 
        };


        /// <summary>
        /// The first word holds Y, the mode flags and shape; the second holds X, the flips and
        /// size; the third holds tile and palette.
        /// </summary>
        private UInt16 attribute1;
        private UInt16 attribute2;
        private UInt16 attribute3;

        public OamData()
        {
            attribute1 = 0;
            attribute2 = 0;
            attribute3 = 0;
        }

        public unsafe OamData(byte[] source, int offset)
        {
            if (offset < 0 || offset > source.Length - 6)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            fixed (byte* ptr = &source[offset])
            {
                // The three words are read in machine byte order from consecutive 2-byte slots.
                attribute1 = *(UInt16*)ptr;
                attribute2 = *(UInt16*)(ptr + 2);
                attribute3 = *(UInt16*)(ptr + 4);
            }
        }



        #region attribute getters

        public SByte YCoordinate
        {
            get
            {
                // The low byte is read as signed, so 0xF0 gives -16.
                return (SByte)(attribute1 & 0x00ff);
            }

            set
            {
                // The upper byte of flags and shape is kept; only the low byte is replaced.
                attribute1 = (UInt16)(attribute1 & 0xFF00);
                attribute1 = (UInt16)(attribute1 | (Byte)value);
            }
        }

        public bool RotationFlag
        {
            get
            {
                return (attribute1 & 0x100) > 0;
            }
        }

        public bool ScalingFlag
        {
            get
            {
                return (attribute1 & 0x200) > 0;
            }
        }

        public bool DiableFlag
        {
            get
            {
                return (attribute1 & 0x200) > 0;
            }
        }

        public int PixelFormat
        {
            get
            {
                // Bit 13, returned as 0 or 1.
                return (attribute1 & 0x2000) >> 13;
            }
        }

        public int Mode
        {
            get
            {
                // Bits 10 and 11, giving 0 to 3.
                return (attribute1 & 0xC00) >> 10;
            }
        }

        public bool Mosaic
        {
            get
            {
                return (attribute1 & 0x1000) > 0;
            }
        }

        public int Shape
        {
            get
            {
                // The top two bits, giving 0 to 3; this value is the column index into
                // OamSizeTable.
                return (attribute1 & 0xC000)>>14;
            }

            set
            {
                attribute1 = (UInt16)(attribute1 & 0x3fff);
                attribute1 = (UInt16)(attribute1 | (value<<14));
            }
        }

        public SByte XCoordinate
        {
            get
            {
                // X occupies 9 bits, but the cast to SByte keeps only the low 8, so 0x1F0 gives
                // -16.
                return (SByte)(attribute2 & 0x1ff);
            }

            set
            {
                attribute2 = (UInt16)(attribute2 & 0xFE00);
                // A negative value sign-extends before the mask, so -16 becomes 0x1F0, the 9-bit
                // two's-complement form.
                attribute2 = (UInt16)(attribute2 | (value & 0x1ff));
            }
        }

        public int RotationParameter
        {
            get
            {
                // Bits 9 to 13, giving 0 to 31.
                return (attribute2 & 0x3E00)>>9;
            }
        }

        public bool HorizonalFlip
        {
            get
            {
                return (attribute2 & 0x1000) > 0;
            }
        }

        public bool VerticalFlip
        {
            get
            {
                return (attribute2 & 0x2000) > 0;
            }
        }

        public int Size
        {
            get
            {
                // The top two bits, giving 0 to 3; this value is the row index into OamSizeTable.
                return (attribute2 & 0xC000) >> 14;
            }

            set
            {
                attribute2 = (UInt16)(attribute2 & 0x3fff);
                attribute2 = (UInt16)(attribute2 | (value << 14));
            }
        }

        public int TileIndex
        {
            get
            {
                // The low 10 bits, giving 0 to 1023.
                return attribute3 & 0x3ff;
            }

            set
            {
                // Bits 10 to 15 are kept, so the palette field survives a tile change.
                attribute3 = (UInt16)(attribute3 & 0xfc00);
                attribute3 = (UInt16)(attribute3 | value);
            }
        }

        public int PaletteIndex
        {
            get
            {
                // The top four bits, giving 0 to 15; FrameData multiplies this by 32 to find the
                // palette's byte offset.
                return (attribute3 & 0xF000)>>12;
            }

            set
            {
                attribute3 = (UInt16)(attribute3 & 0x0fff);
                attribute3 = (UInt16)(attribute3 | (value << 12));
            }
        }

        #endregion

        public Rectangle GetDimensions()
        {
            // The position is relative to the frame origin; FrameData and OamViewer add 128 to
            // place it on the canvas.
            return new Rectangle(new Point(XCoordinate, YCoordinate), OamSizeTable[Size][Shape]);
        }

        public unsafe byte[] ToBytes()
        {
            // This is the inverse of the byte constructor, so a record read and written back
            // unchanged gives the same 6 bytes.
            byte[] result = new byte[6];
            fixed (byte* ptr = &result[0])
            {
                *(UInt16*)ptr = attribute1;
                *(UInt16*)(ptr + 2) = attribute2;
                *(UInt16*)(ptr + 4) = attribute3;
            }
            return result;
        }
    }
}
