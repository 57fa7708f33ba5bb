/*
 * Callback signature for progress reports, passing three long byte counts: bytes, totalBytes and
 * totalBytesExpected.
 */
namespace ModernHttpClient
{
    public delegate void ProgressDelegate(long bytes, long totalBytes, long totalBytesExpected);
}
