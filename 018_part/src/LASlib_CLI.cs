/*
 * Wraps native allocation and arithmetic-coder models, and adds small helpers for a quadtree and
 * for map coordinates. Each Create method takes memory from NativeNew and builds the model in
 * place. If building throws, the memory goes back through FreeMemory. The matching Destroy method
 * releases the model's own buffer first and then frees the model. Multi-byte integers cross the
 * coder as 16-bit pieces, least significant first. The quadtree wrappers read the tree's level
 * from its first 32-bit field and pass it to the level-taking overloads.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Takes the address as a ulong; ReleaseSymbolModel passes the raw first 8 bytes of a model
    /// here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe partial void* NativeFree(ulong memory);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe partial void FreeMemory(void* memory);

    /// <summary>
    /// Called with 20 bytes for bit models and 56 bytes for symbol models; a null result makes the
    /// Create methods return null without constructing anything.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe partial void* NativeNew(ulong size);

    internal static void SetGlobalFlag()
    {
        GlobalFlag = true;
    }

    internal static unsafe int ChunkSizes(mdx* writer)
    {
        return 0;
    }

    internal static unsafe int ChunkSizes(mdy* writer)
    {
        return 0;
    }

    internal static unsafe int ChunkSizes(mdr* reader)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for every input without touching reader or item, and the ChunkSizes overloads
    /// likewise return 0 for every argument.
    /// </summary>
    internal static unsafe int Initialize(mdr* reader, l1n* item, int size, int context)
    {
        return 1;
    }

    /// <summary>
    /// Like Seek and SeekEnd below, returns 1 for every stream and position.
    /// </summary>
    internal static unsafe int IsSeekable(md0* stream)
    {
        return 1;
    }

    internal static unsafe int Seek(md0* stream, long position)
    {
        return 1;
    }

    internal static unsafe int SeekEnd(md0* stream)
    {
        return 1;
    }

    internal static unsafe int ChunkSizes(mdu* reader)
    {
        return 0;
    }

    internal static unsafe int Initialize(mdu* reader, l1n* item, int size, int context)
    {
        return 1;
    }

    internal static unsafe int ChunkSizes(mds* reader)
    {
        return 0;
    }

    internal static unsafe int Initialize(mds* reader, l1n* item, int size, int context)
    {
        return 1;
    }

    internal static unsafe int ChunkSizes(mdt* reader)
    {
        return 0;
    }

    internal static unsafe int Initialize(mdt* reader, l1n* item, int size, int context)
    {
        return 1;
    }

    /// <summary>
    /// Zeroes only the first 8 bytes of the decoder and returns the same pointer it was given.
    /// </summary>
    internal static unsafe ArithmeticDecoder* InitializeDecoder(ArithmeticDecoder* decoder)
    {
        *(long*)decoder = 0L;

        return decoder;
    }

    internal static unsafe void ClearDecoder(ArithmeticDecoder* decoder)
    {
        *(long*)decoder = 0L;
    }

    /// <summary>
    /// Allocation and construction are split so a throwing constructor cannot leak: constructed
    /// turns true only after ConstructBitModel returns, so the finally block frees the raw block
    /// only on an exception, which then still propagates.
    /// </summary>
    internal static unsafe ArithmeticBitModel* CreateBitModel(ArithmeticDecoder* decoder)
    {
        ArithmeticBitModel* memory = (ArithmeticBitModel*)NativeNew(20uL);
        bool constructed = false;
        ArithmeticBitModel* model;
        try
        {
            model = memory != null ? ConstructBitModel(memory) : null;

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                FreeMemory(memory);
            }
        }

        return model;
    }

    internal static unsafe void InitBitModel(ArithmeticDecoder* decoder, ArithmeticBitModel* model)
    {
        BitModelInit(model);
    }

    /// <summary>
    /// Null is accepted and ignored. Release runs before FreeMemory because it may read the model's
    /// fields, which would already be freed in the other order.
    /// </summary>
    internal static unsafe void DestroyBitModel(ArithmeticDecoder* decoder, ArithmeticBitModel* model)
    {
        if (model != null)
        {
            ReleaseBitModel(model);

            FreeMemory(model);
        }
    }

    internal static unsafe ArithmeticModel* CreateSymbolModel(ArithmeticDecoder* decoder, uint symbols)
    {
        ArithmeticModel* memory = (ArithmeticModel*)NativeNew(56uL);
        bool constructed = false;
        ArithmeticModel* model;
        try
        {
            // The third argument is 0 here and 1 in the encoder overload; that is the only
            // difference between the two CreateSymbolModel versions.
            model = memory != null ? ConstructModel(memory, symbols, 0) : null;

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                FreeMemory(memory);
            }
        }

        return model;
    }

    internal static unsafe void InitSymbolModel(ArithmeticDecoder* decoder, ArithmeticModel* model, uint* table)
    {
        ModelInit(model, table);
    }

    /// <summary>
    /// Release must come first: ReleaseSymbolModel reads a buffer address from the model's first 8
    /// bytes, which would be freed memory after FreeMemory.
    /// </summary>
    internal static unsafe void DestroySymbolModel(ArithmeticDecoder* decoder, ArithmeticModel* model)
    {
        if (model != null)
        {
            ReleaseSymbolModel(model);

            FreeMemory(model);
        }
    }

    /// <summary>
    /// Low half is read first into a local so the two reads happen in stream order; shorts 0x1234
    /// then 0xABCD give 0xABCD1234.
    /// </summary>
    internal static unsafe uint ReadInt(ArithmeticDecoder* decoder)
    {
        uint lower = ReadShort(decoder);

        return ReadShort(decoder) << 16 | lower;
    }

    /// <summary>
    /// Reads four 16-bit pieces, least significant first, mirroring WriteInt64; pieces 1, 2, 3, 4
    /// give 0x0004000300020001.
    /// </summary>
    internal static unsafe ulong ReadInt64(ArithmeticDecoder* decoder)
    {
        uint part0 = ReadShort(decoder);
        uint part1 = ReadShort(decoder);
        uint part2 = ReadShort(decoder);

        return ((ulong)(ReadShort(decoder) << 16) | part2) << 32 | part1 << 16 | part0;
    }

    internal static unsafe void FinishDecoding(ArithmeticDecoder* decoder)
    {
    }

    internal static unsafe ArithmeticBitModel* CreateBitModel(ArithmeticEncoder* encoder)
    {
        ArithmeticBitModel* memory = (ArithmeticBitModel*)NativeNew(20uL);
        bool constructed = false;
        ArithmeticBitModel* model;
        try
        {
            model = memory != null ? ConstructBitModel(memory) : null;

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                FreeMemory(memory);
            }
        }

        return model;
    }

    internal static unsafe void InitBitModel(ArithmeticEncoder* encoder, ArithmeticBitModel* model)
    {
        BitModelInit(model);
    }

    internal static unsafe void DestroyBitModel(ArithmeticEncoder* encoder, ArithmeticBitModel* model)
    {
        if (model != null)
        {
            ReleaseBitModel(model);

            FreeMemory(model);
        }
    }

    internal static unsafe ArithmeticModel* CreateSymbolModel(ArithmeticEncoder* encoder, uint symbols)
    {
        ArithmeticModel* memory = (ArithmeticModel*)NativeNew(56uL);
        bool constructed = false;
        ArithmeticModel* model;
        try
        {
            model = memory != null ? ConstructModel(memory, symbols, 1) : null;

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                FreeMemory(memory);
            }
        }

        return model;
    }

    internal static unsafe void InitSymbolModel(ArithmeticEncoder* encoder, ArithmeticModel* model, uint* table)
    {
        ModelInit(model, table);
    }

    internal static unsafe void DestroySymbolModel(ArithmeticEncoder* encoder, ArithmeticModel* model)
    {
        if (model != null)
        {
            ReleaseSymbolModel(model);

            FreeMemory(model);
        }
    }

    /// <summary>
    /// Writes the low 16 bits before the high 16 bits, the order ReadInt expects.
    /// </summary>
    internal static unsafe void WriteInt(ArithmeticEncoder* encoder, uint value)
    {
        WriteShort(encoder, (ushort)value);
        WriteShort(encoder, (ushort)(value >> 16));
    }

    /// <summary>
    /// Splits into two 32-bit halves and writes each low piece first, giving the same four-piece
    /// order that ReadInt64 reads back.
    /// </summary>
    internal static unsafe void WriteInt64(ArithmeticEncoder* encoder, ulong value)
    {
        uint lower = (uint)value;
        WriteShort(encoder, (ushort)lower);
        WriteShort(encoder, (ushort)(lower >> 16));
        uint upper = (uint)(value >> 32);
        WriteShort(encoder, (ushort)upper);
        WriteShort(encoder, (ushort)(upper >> 16));
    }

    internal static unsafe void ReleaseSymbolModel(ArithmeticModel* model)
    {
        // Treats the first 8 bytes of the model as the address of its buffer; zero means nothing
        // was allocated, so no free is attempted.
        ulong buffer = (ulong)(*(long*)model);

        if (buffer != 0uL)
        {
            NativeFree(buffer);
        }
    }

    internal static unsafe void ReleaseBitModel(ArithmeticBitModel* model)
    {
    }

    internal static unsafe void GetCellBoundingBox(LASquadtree* quadtree, double x, double y, float* min, float* max)
    {
        // Every wrapper below reads the current level as the first int of the quadtree and
        // forwards it to the overload that takes an explicit level.
        CellBoundingBox(quadtree, x, y, (uint)(*(int*)quadtree), min, max);
    }

    internal static unsafe void GetCellBoundingBox(LASquadtree* quadtree, uint cellIndex, float* min, float* max)
    {
        CellBoundingBox(quadtree, cellIndex, (uint)(*(int*)quadtree), min, max);
    }

    internal static unsafe void GetCellBoundingBox(LASquadtree* quadtree, uint cellIndex, double* min, double* max)
    {
        CellBoundingBox(quadtree, cellIndex, (uint)(*(int*)quadtree), min, max);
    }

    internal static unsafe uint GetLevelIndex(LASquadtree* quadtree, double x, double y)
    {
        return LevelIndex(quadtree, x, y, (uint)(*(int*)quadtree));
    }

    internal static unsafe uint GetCellIndexWithBoundingBox(LASquadtree* quadtree, double x, double y, float* min, float* max)
    {
        return LevelIndex(quadtree, x, y, (uint)(*(int*)quadtree), min, max);
    }

    internal static unsafe uint GetCellIndex(LASquadtree* quadtree, double x, double y)
    {
        return CellIndex(quadtree, x, y, (uint)(*(int*)quadtree));
    }

    internal static unsafe uint GetNumberOfCells(LASquadtree* quadtree, uint level)
    {
        // Cells per level are 2^level squared; level 3 gives 8 * 8 = 64. At level 16 the uint
        // product wraps to 0 under unchecked arithmetic, and shift counts are masked to 5 bits, so
        // 1u << 32 is 1.
        return (1u << (int)level) * (1u << (int)level);
    }

    internal static unsafe uint GetNumberOfCells(LASquadtree* quadtree)
    {
        uint level = (uint)(*(int*)quadtree);

        return (1u << (int)level) * (1u << (int)level);
    }

    internal static unsafe uint IntersectRectangle(LASquadtree* quadtree, double minX, double minY, double maxX, double maxY)
    {
        return IntersectRectangleAtLevel(quadtree, minX, minY, maxX, maxY, (uint)(*(int*)quadtree));
    }

    internal static unsafe uint IntersectTile(LASquadtree* quadtree, float lowerLeftX, float lowerLeftY, float size)
    {
        return IntersectTileAtLevel(quadtree, lowerLeftX, lowerLeftY, size, (uint)(*(int*)quadtree));
    }

    internal static unsafe uint IntersectCircle(LASquadtree* quadtree, double centerX, double centerY, double radius)
    {
        return IntersectCircleAtLevel(quadtree, centerX, centerY, radius, (uint)(*(int*)quadtree));
    }

    /// <summary>
    /// Finds the rectangle point nearest the centre by clamping each axis. If the centre lies
    /// outside on both axes, the distance to the nearest corner is compared in squared form. If it
    /// lies outside on one axis, the distance along that axis is compared with the radius. A centre
    /// inside returns 1. Parameter order is minX, maxX, minY, maxY.
    /// </summary>
    internal static unsafe int IntersectCircleWithRectangle(LASquadtree* quadtree, double centerX, double centerY, double radius, float minX, float maxX, float minY, float maxY)
    {
        double dx, dy;
        double radiusSquared = radius * radius;
        if (maxX < centerX)
        {
            dx = centerX - maxX;
            if (maxY < centerY)
            {
                dy = centerY - maxY;
                // Strict less-than means a circle that only touches the corner returns 0; for
                // rectangle [0,1]x[0,1], centre (2,2) and radius 1.5, 1 + 1 = 2 < 2.25 returns 1.
                return dy * dy + dx * dx < radiusSquared ? 1 : 0;
            }
            else if (minY > centerY)
            {
                dy = minY - centerY;
                return dy * dy + dx * dx < radiusSquared ? 1 : 0;
            }
            else
            {
                return dx < radius ? 1 : 0;
            }
        }
        else if (minX > centerX)
        {
            dx = minX - centerX;
            if (maxY < centerY)
            {
                dy = centerY - maxY;
                return dy * dy + dx * dx < radiusSquared ? 1 : 0;
            }
            else if (minY > centerY)
            {
                dy = minY - centerY;
                return dy * dy + dx * dx < radiusSquared ? 1 : 0;
            }
            else
            {
                return dx < radius ? 1 : 0;
            }
        }
        else if (maxY < centerY)
        {
            return centerY - maxY < radius ? 1 : 0;
        }
        else if (minY > centerY)
        {
            return minY - centerY < radius ? 1 : 0;
        }

        return 1;
    }

    internal static unsafe void LatLongToUtm(double* easting, double* northing, double latitude, double longitude)
    {
        *northing = 0.0;

        // Every trigonometric input below is in radians, converted from the degree arguments.
        double secondEccentricity = Math.Sqrt(2.723316066819453e+11) / 6.3567523142e+06;
        double latitudeRad = latitude * Math.PI / 180.0;
        // Offset of the longitude from the centre of its 6-degree band, found as (int)(lon/6 +
        // 31)*6 - 183 degrees. Longitude 10 gives 32*6 - 183 = 9, and -75 gives 18*6 - 183 = -75.
        // The cast truncates toward zero, which equals floor while lon/6 + 31 stays positive.
        double deltaLongitude = longitude * Math.PI / 180.0 - ((int)(longitude / 6.0 + 31.0) * 6 - 183) * 0.017453292519943295;
        double cosLatitude = Math.Cos(latitudeRad);
        double sinProduct = Math.Sin(deltaLongitude) * cosLatitude;
        // Half the log of (1+s)/(1-s) is the inverse hyperbolic tangent of s; it grows without
        // bound as s approaches 1.
        double xi = Math.Log((sinProduct + 1.0) / (1.0 - sinProduct)) * 0.5;
        double eccentricitySquared = secondEccentricity * secondEccentricity;
        double radiusOfCurvature = 6.3970337883536555e+06 / Math.Sqrt(eccentricitySquared * cosLatitude * cosLatitude + 1.0);
        double cosSquared = cosLatitude * cosLatitude;
        double zeta = xi * xi * (eccentricitySquared * 0.5) * cosSquared;
        double sinDoubleLatitude = Math.Sin(latitudeRad * 2.0);
        double a2 = cosSquared * sinDoubleLatitude;
        double j2 = sinDoubleLatitude * 0.5 + latitudeRad;
        double j4 = (j2 * 3.0 + a2) * 0.25;
        double alpha = eccentricitySquared * 0.75;
        *easting = radiusOfCurvature * xi * (zeta / 3.0 + 1.0) + 500000.0;
        double alphaSquared = alpha * alpha;
        // Adds the arc term, which depends on the longitude offset, to a series in the latitude
        // and its double-angle terms, all scaled by the same leading constant as the radius.
        double northingValue = (Math.Atan(Math.Tan(latitudeRad) / Math.Cos(deltaLongitude)) - latitudeRad) * radiusOfCurvature * (zeta + 1.0) + (latitudeRad - alpha * j2 + alphaSquared * 1.6666666666666667 * j4 - (cosSquared * a2 + j4 * 5.0) / 3.0 * (alphaSquared * alpha * 1.2962962962962963)) * 6.3970337883536555e+06;
        *northing = northingValue;
        // For any negative latitude, 10000000 is added to the northing that was just stored, so
        // the result depends on the hemisphere.
        if (latitude < 0.0)
        {
            *northing = northingValue + 10000000.0;
        }
    }
}
