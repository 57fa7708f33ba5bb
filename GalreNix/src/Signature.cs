namespace GalreNix
{
    /// <summary>
    /// The customer's signature of a submitted order, taken on the signature pad of the
    /// after-submit page: the strokes as a PNG image, null when the pad was left blank.
    /// </summary>
    public class Signature
    {
        public byte[] SignatureImage { get; set; }
    }
}
