// Stand-in for Mono.Android's Java.* bindings (no Java VM): Java.Lang, Java.IO, Java.Nio, Java.Util.
using System;
using System.Collections;

namespace Java.Lang
{
    public class Object : IDisposable, Android.Runtime.IJavaObject
    {
        public Object() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(int value) => Integer.ValueOf(value);

        public static explicit operator int(Object value) => ((Number)value).IntValue();
    }

    public sealed class Class : Object
    {
        Class() { }
        /// <summary>
        /// Every call gives a new Class that holds no type, unlike Mono.Android, which returns the
        /// Java class bound to the given type.
        /// </summary>
        public static Class FromType(Type type) => new Class();
    }

    public interface IRunnable : Android.Runtime.IJavaObject
    {
        void Run();
    }

    public abstract class Number : Object
    {
        public abstract int IntValue();
    }

    public sealed class Integer : Number
    {
        readonly int value;
        Integer(int value) { this.value = value; }
        public static Integer ValueOf(int value) => new Integer(value);
        public override int IntValue() => value;
    }

    public static class Long
    {
        public static int Signum(long value) => Math.Sign(value);
    }

    public static class JavaSystem
    {
        public static void Exit(int status) => Environment.Exit(status);
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public void PrintStackTrace() => Console.Error.WriteLine(this);
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class InterruptedException : Exception { }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public class NullPointerException : RuntimeException { }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }
}

namespace Java.Lang.Annotation { internal static class Placeholder { } }
namespace Java.Lang.Reflect { internal static class Placeholder { } }
namespace Java.Util.Concurrent { internal static class Placeholder { } }
namespace Java.Security { internal static class Placeholder { } }
namespace Java.Security.Cert { internal static class Placeholder { } }
namespace Java.Net { internal static class Placeholder { } }
namespace Javax.Net.Ssl { internal static class Placeholder { } }

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        internal File(string path) { Path = path; }
        public string Path { get; }
    }

    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(System.IO.Stream stream) { Stream = stream; }
        internal System.IO.Stream Stream { get; }
    }

    // Writes to an open file; closing the stream closes the file.
    public class FileOutputStream : Java.Lang.Object
    {
        readonly FileDescriptor fd;

        public FileOutputStream(FileDescriptor fdObj) { fd = fdObj ?? throw new Java.Lang.NullPointerException(); }

        public void Write(byte[] buffer, int offset, int count) => fd.Stream.Write(buffer, offset, count);

        public void Close() => fd.Stream.Dispose();

        protected override void Dispose(bool disposing) => Close();
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }
}

namespace Java.Nio
{
    public class ByteBuffer : Java.Lang.Object
    {
        readonly byte[] data;
        int position;

        internal ByteBuffer(byte[] data) { this.data = data; }

        public int Remaining() => data.Length - position;

        public ByteBuffer Get(byte[] dst)
        {
            // Java throws java.nio.BufferUnderflowException here; this stub throws an
            // InvalidOperationException that carries that name only in its message.
            if (dst.Length > Remaining())
                throw new InvalidOperationException("BufferUnderflowException");
            Array.Copy(data, position, dst, 0, dst.Length);
            position += dst.Length;
            return this;
        }
    }
}

namespace Java.Util
{
    using Java.Lang;

    public interface IComparator : Android.Runtime.IJavaObject
    {
        int Compare(Object lhs, Object rhs);
    }

    public sealed class UUID : Object
    {
        internal readonly Guid Value;

        UUID(Guid value) { Value = value; }

        public static UUID FromString(string name) => new UUID(Guid.Parse(name));
    }

    public static class Arrays
    {
        /// <summary>
        /// Gives a growable copy, while Java's Arrays.asList gives a fixed-size list backed by the
        /// given array, so writes through it show in the array.
        /// </summary>
        public static IList AsList(params Object[] items) => new ArrayList(items);
    }

    public static class Collections
    {
        public static Object Max(ICollection items, IComparator comparator) => Pick(items, comparator, 1);

        public static Object Min(ICollection items, IComparator comparator) => Pick(items, comparator, -1);

        static Object Pick(ICollection items, IComparator comparator, int sign)
        {
            Object best = null;
            foreach (Object item in items)
            {
                if (best == null || sign * comparator.Compare(item, best) > 0)
                    best = item;
            }
            // An empty collection, or one holding only nulls, throws an InvalidOperationException
            // named in its message, where Java throws NoSuchElementException.
            if (best == null)
                throw new InvalidOperationException("NoSuchElementException");
            return best;
        }
    }
}
