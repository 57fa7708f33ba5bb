// Stand-in for Mono.Android's small namespaces (no device): Android (Manifest, Resource), Android.Runtime,
// Android.OS, Android.Util, Android.Text, Android.Telephony, Android.Bluetooth (a bonded printer with the launcher's --printer).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string SendSms = "android.permission.SEND_SMS";
        }
    }

    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Home = 16908332;
        }
    }
}

namespace Android.Net { internal static class Placeholder { } }
namespace Android.Webkit { internal static class Placeholder { } }
namespace Android.Provider { internal static class Placeholder { } }
namespace Android.Preferences { internal static class Placeholder { } }
namespace Android.Telecom { internal static class Placeholder { } }
namespace Android.Hardware.Lights { internal static class Placeholder { } }

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable { }

    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
                return null;
            return instance as TResult ?? throw new InvalidCastException(instance.GetType() + " is not a " + typeof(TResult));
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        R = 30,
    }

    public static class Build
    {
        public static class VERSION
        {
            // The stand-in behaves as an Android 11 device.
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;
        }
    }

    // A map of string values, as the app fills it for an analytics event.
    public sealed class Bundle : Java.Lang.Object
    {
        internal readonly System.Collections.Generic.Dictionary<string, string> Values = new System.Collections.Generic.Dictionary<string, string>();

        public void PutString(string key, string value) => Values[key] = value;
    }

    // Nothing cancels an operation on the stand-in device.
    public sealed class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled => false;
    }

    // An open file handed from one process to another (the print spooler's spool file).
    public sealed class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string path) { FileDescriptor = new Java.IO.FileDescriptor(System.IO.File.Create(path)); }

        public Java.IO.FileDescriptor FileDescriptor { get; }

        protected override void Dispose(bool disposing) => FileDescriptor.Stream.Dispose();
    }

    public interface IBinder : Runtime.IJavaObject { }

    // The main looper runs the main (UI) thread: one thread that runs the posted actions in order, with a
    // synchronization context that brings awaits on it back to it. Other loopers have no message loop.
    public sealed class Looper : Java.Lang.Object
    {
        static readonly Lazy<Looper> mg_mainLooper = new Lazy<Looper>(() => new Looper("main"));

        readonly BlockingCollection<Action> m_queue;
        readonly Thread m_thread;

        internal Looper() { }

        Looper(string name)
        {
            m_queue = new BlockingCollection<Action>();
            m_thread = new Thread(Loop) { IsBackground = true, Name = name };
            m_thread.Start();
        }

        public static Looper MainLooper => mg_mainLooper.Value;

        public static Looper MyLooper() =>
            mg_mainLooper.IsValueCreated && Thread.CurrentThread == mg_mainLooper.Value.m_thread ? mg_mainLooper.Value : null;

        internal bool HasMessageLoop => m_queue != null;

        internal void Enqueue(Action action) => m_queue.Add(action);

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            foreach (Action action in m_queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception ex) { Console.Error.WriteLine("Unhandled exception on the main thread: " + ex); }
            }
        }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper m_looper;

            public LooperSynchronizationContext(Looper looper) => m_looper = looper;

            public override SynchronizationContext CreateCopy() => this;

            public override void Post(SendOrPostCallback d, object state) => m_looper.Enqueue(() => d(state));
        }
    }

    // Runs posted work on its looper's thread when that looper has a message loop (the main looper); otherwise,
    // as the stand-in has no other message loops, on the thread that posts it or whose timer fires.
    public class Handler : Java.Lang.Object
    {
        readonly List<KeyValuePair<Java.Lang.IRunnable, Timer>> pending = new List<KeyValuePair<Java.Lang.IRunnable, Timer>>();
        readonly Looper looper;

        public Handler() : this(Looper.MyLooper()) { }

        public Handler(Looper looper) { this.looper = looper; }

        public bool Post(Action action)
        {
            Dispatch(action);
            return true;
        }

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis)
        {
            lock (pending)
            {
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    lock (pending)
                    {
                        if (!pending.Remove(new KeyValuePair<Java.Lang.IRunnable, Timer>(runnable, timer)))
                            return;
                    }
                    timer.Dispose();
                    Dispatch(runnable.Run);
                });
                pending.Add(new KeyValuePair<Java.Lang.IRunnable, Timer>(runnable, timer));
                timer.Change(Math.Max(0, delayMillis), Timeout.Infinite);
            }
            return true;
        }

        public void RemoveCallbacks(Java.Lang.IRunnable runnable)
        {
            lock (pending)
            {
                foreach (var entry in pending.FindAll(e => e.Key == runnable))
                {
                    entry.Value.Dispose();
                    pending.Remove(entry);
                }
            }
        }

        void Dispatch(Action action)
        {
            if (looper != null && looper.HasMessageLoop)
                looper.Enqueue(action);
            else
                action();
        }
    }

    public class HandlerThread : Java.Lang.Object
    {
        public HandlerThread(string name) { }

        public Looper Looper { get; private set; }

        public void Start() => Looper = new Looper();

        public bool QuitSafely()
        {
            Looper = null;
            return true;
        }

        public void Join() { }
    }

    public static class Environment
    {
        public const string DirectoryDocuments = "Documents";

        // Shared storage of the stand-in device: $ANDROID_EXTERNAL_STORAGE, or a folder under the temp directory.
        static string ExternalStorageRoot =>
            System.Environment.GetEnvironmentVariable("ANDROID_EXTERNAL_STORAGE")
            ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-external-storage");

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(System.IO.Path.Combine(ExternalStorageRoot, type));
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Runtime.IJavaObject { }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
    }

    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            string line = "D/" + tag + ": " + msg;
            System.Diagnostics.Debug.WriteLine(line);
            return line.Length;
        }
    }

    public sealed class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class SparseIntArray : Java.Lang.Object
    {
        readonly Dictionary<int, int> values = new Dictionary<int, int>();

        public void Append(int key, int value) => values[key] = value;

        public int Get(int key) => values.TryGetValue(key, out int value) ? value : 0;
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        TextVariationPassword = 128,
    }
}

namespace Android.Telephony
{
    // No radio: messages handed over are not sent anywhere.
    public sealed class SmsManager : Java.Lang.Object
    {
        public static SmsManager Default { get; } = new SmsManager();

        public void SendTextMessage(string destinationAddress, string scAddress, string text,
            App.PendingIntent sentIntent, App.PendingIntent deliveryIntent)
        {
            if (string.IsNullOrEmpty(destinationAddress))
                throw new ArgumentException("Invalid destinationAddress");
            if (string.IsNullOrEmpty(text))
                throw new ArgumentException("Invalid message body");
        }
    }
}

namespace Android.Bluetooth
{
    // The device has a Bluetooth adapter only when $ANDROID_BLUETOOTH_PRINTER (the launcher's --printer) names a
    // printer's address: the adapter is bonded to that one printer. Without it, DefaultAdapter is null.
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        internal const string PRINTER_NAME = "Microflash 4te";

        static readonly BluetoothAdapter mg_adapter = new BluetoothAdapter();

        BluetoothAdapter() { }

        internal static string PrinterAddress => System.Environment.GetEnvironmentVariable("ANDROID_BLUETOOTH_PRINTER");

        public static BluetoothAdapter DefaultAdapter => string.IsNullOrEmpty(PrinterAddress) ? null : mg_adapter;

        public ICollection<BluetoothDevice> BondedDevices => new List<BluetoothDevice> { new BluetoothDevice(PrinterAddress) };

        // As on Android, any well-formed address gives a device (six upper-case hex pairs apart by ':'), near or not.
        public BluetoothDevice GetRemoteDevice(string address)
        {
            if (address == null || !System.Text.RegularExpressions.Regex.IsMatch(address, "^([0-9A-F]{2}:){5}[0-9A-F]{2}$"))
                throw new Java.Lang.IllegalArgumentException(address + " is not a valid Bluetooth address");
            return new BluetoothDevice(address);
        }
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice(string address) { Address = address; }

        public string Address { get; }
        public string Name => Address == BluetoothAdapter.PrinterAddress ? BluetoothAdapter.PRINTER_NAME : null;

        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this, uuid);
    }

    // A socket of RFCOMM: it connects only to the bonded printer's serial port profile. What the printer receives goes
    // to the print spooler's folder, one file a connection (bluetooth_N), shown once whole: written under another
    // name, renamed when the socket closes.
    public sealed class BluetoothSocket : Java.Lang.Object
    {
        static readonly Guid SERIAL_PORT_PROFILE = new Guid("00001101-0000-1000-8000-00805F9B34FB");
        static int mg_nLastConnection;

        readonly BluetoothDevice m_device;
        readonly Java.Util.UUID m_uuid;
        string m_sFile;

        internal BluetoothSocket(BluetoothDevice device, Java.Util.UUID uuid)
        {
            m_device = device;
            m_uuid = uuid;
        }

        public System.IO.Stream OutputStream { get; private set; }

        public void Connect()
        {
            if (m_device.Address != BluetoothAdapter.PrinterAddress || m_uuid.Value != SERIAL_PORT_PROFILE)
                throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            System.IO.Directory.CreateDirectory(Print.PrintManager.SpoolerRoot);
            m_sFile = System.IO.Path.Combine(Print.PrintManager.SpoolerRoot, "bluetooth_" + Interlocked.Increment(ref mg_nLastConnection));
            OutputStream = System.IO.File.Create(m_sFile + ".part");
        }

        public void Close()
        {
            if (OutputStream == null)
                return;
            OutputStream.Dispose();
            OutputStream = null;
            System.IO.File.Delete(m_sFile);
            System.IO.File.Move(m_sFile + ".part", m_sFile);
        }
    }
}
