using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Wellemex.Wrappers.Surfaces
{
   /// <summary>
   /// A triangulated surface (TIN): points x, y, z and triangles of three point indexes.
   /// Its native block (24 bytes): point count and triangle count (uints at 0 and 4), pointer to the
   /// points (x, y, z doubles, point after point) at 8, pointer to the triangles (int triples) at 16.
   /// </summary>
   public class Surface : IDisposable
   {
      private IntPtr _nativePtr;

      /// <summary>
      /// Builds a surface from its points (x, y, z after each other) and triangles (three zero-based
      /// point indexes each).
      /// </summary>
      public Surface(double[] xyz, int[] triangles)
      {
         if (xyz == null || triangles == null) throw new ArgumentNullException(xyz == null ? "xyz" : "triangles");
         if (xyz.Length % 3 != 0 || triangles.Length % 3 != 0) throw new ArgumentException("Points and triangles come in threes.");
         int points = xyz.Length / 3;
         foreach (int index in triangles)
            if (index < 0 || index >= points) throw new ArgumentOutOfRangeException("triangles", "A triangle names a missing point.");
         _nativePtr = Marshal.AllocHGlobal(24);
         Marshal.WriteInt32(_nativePtr, 0, points);
         Marshal.WriteInt32(_nativePtr, 4, triangles.Length / 3);
         IntPtr p = Marshal.AllocHGlobal(Math.Max(1, xyz.Length) * 8), t = Marshal.AllocHGlobal(Math.Max(1, triangles.Length) * 4);
         Marshal.Copy(xyz, 0, p, xyz.Length);
         Marshal.Copy(triangles, 0, t, triangles.Length);
         Marshal.WriteIntPtr(_nativePtr, 8, p);
         Marshal.WriteIntPtr(_nativePtr, 16, t);
      }

      /// <summary>
      /// Reads a surface file: a line "points triangles" with the two counts, then one "x y z" line per
      /// point, then one "a b c" line per triangle (zero-based point indexes); numbers are invariant culture.
      /// </summary>
      public static Surface Load(String path)
      {
         string[] words = File.ReadAllText(path).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
         if (words.Length < 2) throw new InvalidDataException("A surface file begins with its point and triangle counts.");
         int points = int.Parse(words[0], CultureInfo.InvariantCulture), triangles = int.Parse(words[1], CultureInfo.InvariantCulture);
         if (points < 0 || triangles < 0 || words.Length != 2 + 3 * (points + triangles))
            throw new InvalidDataException("The surface file does not hold the points and triangles it counts.");
         var xyz = new double[3 * points];
         var abc = new int[3 * triangles];
         for (int i = 0; i < xyz.Length; i++) xyz[i] = double.Parse(words[2 + i], CultureInfo.InvariantCulture);
         for (int i = 0; i < abc.Length; i++) abc[i] = int.Parse(words[2 + xyz.Length + i], CultureInfo.InvariantCulture);
         return new Surface(xyz, abc);
      }

      public IntPtr GetNativePtr()
      {
         return _nativePtr;
      }

      public void Dispose()
      {
         if (_nativePtr != IntPtr.Zero)
         {
            Marshal.FreeHGlobal(Marshal.ReadIntPtr(_nativePtr, 8));
            Marshal.FreeHGlobal(Marshal.ReadIntPtr(_nativePtr, 16));
            Marshal.FreeHGlobal(_nativePtr);
            _nativePtr = IntPtr.Zero;
         }
         GC.SuppressFinalize(this);
      }
   }
}
