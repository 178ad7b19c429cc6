/*
 * Sets up the table's shared static state once, on first use: a thread-safe int-to-string cache
 * and an integer key. The key comes from arithmetic on fixed constants. It is then changed
 * according to the method that triggered initialization, found through the call stack, whose
 * declaring type selects one branch that XORs its own value into the seed and sets one trace flag.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
internal static partial class StringTable
{
    /// <summary>
    /// Pairs a source stream with a four-byte buffer.
    /// </summary>
    private sealed class StreamBuffer
    {
        private Stream stream;
        private byte[] buffer;
        public StreamBuffer(Stream source)
        {
            stream = source;
            buffer = new byte[4];
        }
    }
    private static byte[] data;
    private static int dataLength;
    private static StreamBuffer reader;
    private static TraceFlags flags;
    private static byte[] keyBytes;
    private static int keyLength;
    private static ConcurrentDictionary<int, string> cache;
    private static short marker;
    private static int key;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static StringTable()
    {
        int seed;
        int baseValue = 1091427235;
        int depth;
        int offset = 434923904 - baseValue;
        cache = new ConcurrentDictionary<int, string>();
        depth = 2;
        StackFrame frame;
        // After skipping two frames, frame 0 is the method two calls above this constructor; depth
        // then drops to 0, so later depth terms add nothing.
        StackTrace trace = new StackTrace(depth, false);
        depth -= 2;
        frame = trace.GetFrame(depth);
        int frameIndex = depth;
        // With too few frames, falls back to a full trace and its frame 1, this constructor's
        // direct caller.
        if (frame == null)
        {
            trace = new StackTrace();
            frameIndex = 1;
            frame = trace.GetFrame(frameIndex);
        }
        seed = -~~-(-~-~~-~((baseValue ^ 382026957) + offset)) ^ -~-~-~~-(-~~(1990789990 - baseValue ^ offset));
        MethodBase method = frame?.GetMethod();
        if (frame != null)
        {
            seed ^= -~-~~-(-~~(-2062110149 + baseValue - offset));
        }
        Type declaringType = method?.DeclaringType;
        // Exactly one branch runs, each OR-ing one flag into the existing flags.
        if (declaringType == typeof(RuntimeMethodHandle))
        {
            flags = TraceFlags.Reflection | flags;
            seed ^= (1714204393 ^ baseValue) + offset + depth;
        }
        else if (declaringType == null)
        {
            if (am(trace, frameIndex))
            {
                seed ^= -~~-(-~-~~(1747913571 - baseValue ^ offset)) - depth;
                flags |= TraceFlags.Caller;
            }
            else
            {
                seed ^= -~-~~-(-~~-~((baseValue ^ 1714240206) + offset));
                flags = TraceFlags.Anonymous | flags;
            }
        }
        else
        {
            seed ^= ~-(-~~-~-~-~(baseValue + -1747954606 - offset)) - depth;
            flags = TraceFlags.Caller | flags;
        }
        // key has no initializer and starts at zero, so it ends equal to seed.
        key += seed;
    }
}
