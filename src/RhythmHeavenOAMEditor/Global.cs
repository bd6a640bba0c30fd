using System;
using System.Drawing;

namespace RhythmHeavenOAMEditor
{
    public static class Global
    {
        /// <summary>
        /// Reads 4bpp graphics, returns as a bitmap.
        /// </summary>
        public static unsafe Bitmap Read4BPP(int width, int height, byte[] graphics, int[] palette, int offset = 0)
        {
            //Read 4bpp graphics and apply the palette
            Bitmap result = new Bitmap(width, height);

            System.Drawing.Imaging.BitmapData dat = result.LockBits(new Rectangle(0, 0, width, height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            int* img = (int*)dat.Scan0.ToPointer();
            int graphicspos = 0;

            for (int _ty = 0; _ty < height; _ty += 8)
            {
                for (int _tx = 0; _tx < width; _tx += 8)
                {
                    for (int _y = 0; _y < 8; _y++)
                    {
                        for (int _x = 0; _x < 8; _x++)
                        {
                            byte twopix = graphics[offset + graphicspos];
                            //pixel processor...
                            byte leftcolor, rightcolor;
                            // Each byte holds two pixels, the low nibble being the left one; 0x3A
                            // gives colour 10 then colour 3.
                            rightcolor = (byte)(twopix >> 4);
                            leftcolor = (byte)(twopix & 0xf);
                            (img + _tx + (_ty + _y) * width)[_x] = palette[leftcolor];
                            // The inner loop advances _x twice per byte, once here and once in the
                            // for header.
                            _x++;
                            (img + _tx + (_ty + _y) * width)[_x] = palette[rightcolor];
                            graphicspos++;
                        }
                    }
                }
            }

            result.UnlockBits(dat);

            return result;
        }


        /// <summary>
        /// Reads the 16 colours of the palette starting at offset (16 BGR15 words, 32 bytes) as
        /// ARGB colours. Colour 0 is left transparent, as sprite hardware never draws it.
        /// </summary>
        public static int[] getpalette(byte[] palettesource, int offset)
        {
            int[] palette = new int[16];
            for (int i = 1; i < 16; i++)
            {
                palette[i] = bgr2argb(BitConverter.ToInt16(palettesource, offset + i * 2));
            }
            return palette;
        }

        /// <summary>
        /// Changes a BGR15 color into an ARGB color
        /// </summary>
        public static int bgr2argb(Int16 bgr)
        {
            byte alpha = 0xff;
            byte red = (byte)((bgr & 0x1f) << 3);
            byte green = (byte)(((bgr >> 5) & 0x1f) << 3);
            byte blue = (byte)(((bgr >> 10) & 0x1f) << 3);

            return (alpha << 24) | (red << 16) | (green << 8) | blue;
        }
    }
}
