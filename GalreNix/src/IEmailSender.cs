using System.Threading.Tasks;
using SignaturePad.Forms;

namespace GalreNix
{
    public interface IEmailSender
    {
        
       
        /// <summary>
        /// Creates the send mail attachment bytes.
        /// </summary>
        /// <returns>The send mail attachment bytes.</returns>
        /// <param name="pad">Pad.</param>
        Task<byte[]> CreateSendMailAttachmentBytes(SignaturePadCanvasView pad);
    }
}
