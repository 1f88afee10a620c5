// Stand-in for Mono.Android: Android.Graphics and Android.Graphics.Drawables. A bitmap keeps only
// its size, read from a PNG header; the console shows images by name or size.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public override string ToString()
        {
            return "bitmap " + Width + "x" + Height;
        }
    }

    public static class BitmapFactory
    {
        static readonly byte[] pngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        public class Options : Java.Lang.Object
        {
            public bool InScaled { get; set; }

            public int InSampleSize { get; set; }
        }

        /// <summary>Null when the data is not a PNG image, as for data that cannot be decoded.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return Decode(data.Skip(offset).Take(length).ToArray(), 1);
        }

        public static Bitmap DecodeStream(Stream stream, object outPadding, Options opts)
        {
            var data = new MemoryStream();
            stream.CopyTo(data);
            return Decode(data.ToArray(), Math.Max(1, opts?.InSampleSize ?? 1));
        }

        /// <summary>A sample size of n keeps every n-th pixel in each direction.</summary>
        static Bitmap Decode(byte[] data, int sampleSize)
        {
            if (data.Length < 24 || !data.Take(8).SequenceEqual(pngSignature))
                return null;
            return new Bitmap(Math.Max(1, BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)) / sampleSize),
                Math.Max(1, BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)) / sampleSize));
        }
    }

    public struct Color
    {
        readonly int rgb;

        Color(int rgb)
        {
            this.rgb = rgb;
        }

        public static Color White => Rgb(255, 255, 255);

        public static Color Rgb(int red, int green, int blue)
        {
            return new Color(red << 16 | green << 8 | blue);
        }

        public override string ToString()
        {
            return "#" + rgb.ToString("X6");
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>What the console shows: the resource name, a bitmap's size or a colour.</summary>
        internal string Name;
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Name = bitmap?.ToString();
        }
    }
}
