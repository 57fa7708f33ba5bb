// Stand-in for Mono.Android's Android.Media and Android.Speech.Tts (no device): sound is accepted and not
// played, image readers receive the frames of the camera's captures, and there is no text-to-speech engine.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;

namespace Android.Media
{
    public enum AudioContentType { Music = 2 }

    public enum AudioUsageKind { Media = 1 }

    public enum AudioTrackMode
    {
        Static = 0,
        Stream = 1,
    }

    public enum ChannelOut { Mono = 4 }

    public enum Encoding { Pcm16bit = 2 }

    public enum Stream { Music = 3 }

    public class AudioAttributes : Java.Lang.Object
    {
        AudioAttributes() { }

        public class Builder : Java.Lang.Object
        {
            public Builder SetContentType(AudioContentType contentType) => this;
            public Builder SetUsage(AudioUsageKind usage) => this;
            public AudioAttributes Build() => new AudioAttributes();
        }
    }

    public class AudioFormat : Java.Lang.Object
    {
        AudioFormat() { }

        public class Builder : Java.Lang.Object
        {
            public Builder SetChannelMask(ChannelOut channelMask) => this;
            public Builder SetEncoding(Encoding encoding) => this;
            public Builder SetSampleRate(int sampleRate) => this;
            public AudioFormat Build() => new AudioFormat();
        }
    }

    public class AudioTrack : Java.Lang.Object
    {
        public AudioTrack(Stream streamType, int sampleRateInHz, ChannelOut channelConfig, Encoding audioFormat, int bufferSizeInBytes, AudioTrackMode mode) { }

        AudioTrack() { }

        public class Builder : Java.Lang.Object
        {
            public Builder SetAudioAttributes(AudioAttributes attributes) => this;
            public Builder SetAudioFormat(AudioFormat format) => this;
            public Builder SetBufferSizeInBytes(int bufferSizeInBytes) => this;
            public Builder SetTransferMode(AudioTrackMode mode) => this;
            public AudioTrack Build() => new AudioTrack();
        }

        public int Write(byte[] audioData, int offsetInBytes, int sizeInBytes) => sizeInBytes;

        public void Play() { }

        public void Release() { }
    }

    public abstract class Image : Java.Lang.Object
    {
        public abstract class Plane : Java.Lang.Object
        {
            public abstract Java.Nio.ByteBuffer Buffer { get; }
        }

        public abstract int Width { get; }
        public abstract int Height { get; }
        public abstract Plane[] GetPlanes();
        public abstract void Close();
    }

    public class ImageReader : Java.Lang.Object
    {
        readonly int width, height;
        byte[] latest;
        IOnImageAvailableListener listener;
        Handler handler;

        ImageReader(int width, int height)
        {
            this.width = width;
            this.height = height;
            Surface = new Surface(this);
        }

        public interface IOnImageAvailableListener : Runtime.IJavaObject
        {
            void OnImageAvailable(ImageReader reader);
        }

        /// <summary>
        /// The format and maxImages are ignored: any number of images may be acquired, whereas
        /// Android throws once maxImages are held.
        /// </summary>
        public static ImageReader NewInstance(int width, int height, ImageFormatType format, int maxImages) => new ImageReader(width, height);

        public Surface Surface { get; }

        // The newest frame (its encoded bytes in one plane), or null when none came since the last.
        public Image AcquireLatestImage()
        {
            byte[] data = Interlocked.Exchange(ref latest, null);
            return data == null ? null : new EncodedImage(data, width, height);
        }

        public void SetOnImageAvailableListener(IOnImageAvailableListener listener, Handler handler)
        {
            this.listener = listener;
            this.handler = handler;
        }

        /// <summary>
        /// Closing only drops the listener; unlike Android, AcquireLatestImage still works
        /// afterwards.
        /// </summary>
        public void Close() => listener = null;

        internal void Deliver(byte[] frame)
        {
            latest = frame;
            IOnImageAvailableListener target = listener;
            if (target != null)
                (handler ?? new Handler(Looper.MainLooper)).Post(() => target.OnImageAvailable(this));
        }

        sealed class EncodedImage : Image
        {
            readonly byte[] data;
            readonly int width, height;

            public EncodedImage(byte[] data, int width, int height)
            {
                this.data = data;
                this.width = width;
                this.height = height;
            }

            public override int Width => width;
            public override int Height => height;
            public override Plane[] GetPlanes() => new Plane[] { new EncodedPlane(data) };
            public override void Close() { }
        }

        sealed class EncodedPlane : Image.Plane
        {
            readonly byte[] data;

            public EncodedPlane(byte[] data) { this.data = data; }

            public override Java.Nio.ByteBuffer Buffer => new Java.Nio.ByteBuffer(data);
        }
    }
}

namespace Android.Speech.Tts
{
    public enum OperationResult
    {
        Error = -1,
        Success = 0,
    }

    public enum QueueMode { Flush = 0 }

    // No engine is installed: the listener is told Error, and Speak fails.
    public class TextToSpeech : Java.Lang.Object
    {
        public interface IOnInitListener : Runtime.IJavaObject
        {
            void OnInit(OperationResult status);
        }

        public TextToSpeech(Context context, IOnInitListener listener)
        {
            ThreadPool.QueueUserWorkItem(_ => listener?.OnInit(OperationResult.Error));
        }

        public OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> @params) => OperationResult.Error;
    }
}
