/*
 * Turns an Android Bitmap into one byte stream of printer commands and packed one-bit rows for a
 * print head 832 dots wide. The ONeilPrinterImage constructor does all the work: it reads the
 * pixels, writes a reset block, ESC V and a two-byte row count, then walks the pixels row by row.
 * Each dot is collected as a "0 " or "1 " token in m_sPixelsByte, and every eight tokens are
 * packed into a byte in PrinterCoding. At the end of each row AddPadding fills the rest of the
 * head width with blank dots, and after the last row ESC @ is appended. The three classes share
 * their counters and buffers through inheritance, so these steps depend on running in this order
 * on one object, while optional debug fields build a text picture of the dots alongside.
 */
using Android.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GalreNix.Droid
{
    /// <summary>
    /// Base for the line and image encoders; its fields are the state they all read and write.
    /// </summary>
    public class ONeilMicroflash4teImage
    {      
        /// <summary>
        /// Number of dots across the print head; AddPadding fills each row out to this count.
        /// </summary>
        public int PrintHeadBitsWidth;
        public int PrintHeadByteWidth;
        /// <summary>
        /// Grows as the command stream is built: prefix commands, then packed rows, then the
        /// trailer.
        /// </summary>
        public List<byte> PrinterCoding;        
        public bool m_bDebug;
        /// <summary>
        /// ARGB pixels of the image, row-major with the image width as stride; null until the
        /// ONeilPrinterImage constructor fills it.
        /// </summary>
        public int[] m_vnPixels;
        public bool m_bDebugCreateCode;

        public ONeilMicroflash4teImage()
        {
            PrintHeadBitsWidth = 832;
            // Kept in step with the bit width by hand: 832 / 8 = 104.
            PrintHeadByteWidth = 104;
            PrinterCoding = new List<byte>();                                    
            m_bDebug = false;
            m_vnPixels = null;
            m_bDebugCreateCode = false;
        }
    }

    /// <summary>
    /// Tracks the position in the current row and packs dot tokens into bytes.
    /// </summary>
    public class ONeilPrinterLine : ONeilMicroflash4teImage
    {        
        /// <summary>
        /// Pending dots of the current byte as space-terminated tokens, e.g. "1 0 1 " after three
        /// dots.
        /// </summary>
        public string m_sPixelsByte;
        public string m_sDebugPixelString;
        public string m_sDebugConsoleTop;

        /// <summary>
        /// Dots held in m_sPixelsByte. A byte is flushed when this reaches 8 and another dot is
        /// about to be added, or at the end of AddPadding, so a full byte can stay pending for one
        /// step.
        /// </summary>
        public int m_nByteCounter;
        public int m_nImageWidth;
        public int m_nImageHeight;
        /// <summary>
        /// Dots written in the current row, padding included; reset to 0 when a new row starts.
        /// </summary>
        public int m_nWidthCounter;

        /// <summary>
        /// Set once the first row is finished, after which no more dashes go into
        /// m_sDebugConsoleTop.
        /// </summary>
        public bool m_bConsoleTop;

        public ONeilPrinterLine()
        {            
            m_sPixelsByte = "";
            m_sDebugPixelString = "";
            m_sDebugConsoleTop = "";
            m_nByteCounter = 0;
            m_nImageWidth = 0;
            m_nImageHeight = 0;
            m_nWidthCounter = 0;
            m_bConsoleTop = false;
        }

        /// <summary>
        /// Appends blank dots from the current column up to PrintHeadBitsWidth and returns how many
        /// were added. Example: a row 830 wide leaves 103 bytes flushed and 6 dots pending; two
        /// blanks complete the 104th byte, which the check after the loop flushes. When the row is
        /// already 832 or wider the loop does not run and 0 is returned.
        /// </summary>
        public int AddPadding()
        {
            int i = m_nWidthCounter;
            int iLoop = PrintHeadBitsWidth;
            int cnt = 0;
            int paddingSize = 0;

            for (i = m_nWidthCounter; i < iLoop; i++)
            {
                // Flushing before adding keeps a byte pending until the next dot needs room,
                // including a full byte left over from the image row.
                if (m_nByteCounter == 8)
                {
                    PrinterCoding.Add(ConvertByteStringToByte(m_sPixelsByte));
                    m_sPixelsByte = "";
                    m_nByteCounter = 0;
                    cnt++;
                }
                if (m_bDebug)
                {
                    if (m_bConsoleTop == false)    // Also Add to console line status
                    {
                        m_sDebugConsoleTop += "-";
                    }
                    m_sDebugPixelString += " ";
                }
                m_sPixelsByte += "0 ";
                m_nWidthCounter++;
                m_nByteCounter++;
                paddingSize++;
            }
            // Writes the last byte of the row, which the loop filled but did not flush.
            if (m_nByteCounter == 8)
            {
                PrinterCoding.Add(ConvertByteStringToByte(m_sPixelsByte));
                m_sPixelsByte = "";
                m_nByteCounter = 0;
                cnt++;
            }         
            return paddingSize;
        }

        /// <summary>
        /// Packs up to eight space-terminated '0'/'1' tokens into a byte, first token in the most
        /// significant bit. Other characters are skipped, tokens after the eighth are ignored, and
        /// missing bits stay 0. Example: "1 0 1 0 0 0 0 1 " gives 0xA1; an empty string gives 0.
        /// </summary>
        public byte ConvertByteStringToByte(string sPixelByte)
        {                       
            int iLoop = 0;
            int cnt = sPixelByte.Length;
            byte bit7 = 0;
            byte bit6 = 0;
            byte bit5 = 0;
            byte bit4 = 0;
            byte bit3 = 0;
            byte bit2 = 0;
            byte bit1 = 0;
            byte bit0 = 0;
            byte result = 0;

            int i;                      
            i = 0;
            for (iLoop = 0; iLoop < cnt; iLoop++)
            {
                if (sPixelByte[iLoop] == '0')
                {
                    switch (i)
                    {
                        case 0:
                            bit7 = 0;
                            break;
                        case 1:
                            bit6 = 0;
                            break;
                        case 2:
                            bit5 = 0;
                            break;
                        case 3:
                            bit4 = 0;
                            break;
                        case 4:
                            bit3 = 0;
                            break;
                        case 5:
                            bit2 = 0;
                            break;
                        case 6:
                            bit1 = 0;
                            break;
                        case 7:
                            bit0 = 0;
                            break;
                    }
                }
                else if (sPixelByte[iLoop] == '1')
                {
                    switch (i)
                    {
                        case 0:
                            bit7 = 1;
                            break;
                        case 1:
                            bit6 = 1;
                            break;
                        case 2:
                            bit5 = 1;
                            break;
                        case 3:
                            bit4 = 1;
                            break;
                        case 4:
                            bit3 = 1;
                            break;
                        case 5:
                            bit2 = 1;
                            break;
                        case 6:
                            bit1 = 1;
                            break;
                        case 7:
                            bit0 = 1;
                            break;
                    }
                }
                else if (sPixelByte[iLoop] == ' ')
                {
                    // Only a space moves to the next bit, so two digits with no space between them
                    // set the same bit and the later one wins.
                    i++;
                }
            }

            // bit7 lands in 0x80 and bit0 in 0x01; since each bit is 0 or 1 the sum equals an OR.
            result = (byte)(bit0 + (bit1 << 1) + (bit2 << 2) + (bit3 << 3) + (bit4 << 4) + (bit5 << 5) + (bit6 << 6) + (bit7 << 7));
            return result;
        }

        /// <summary>
        /// When m_bDebugCreateCode is set and pixels are loaded, renders them as text in C# array
        /// syntax, one 1 or 0 per pixel using the encoder's dark test and a line break after every
        /// m_nImageWidth entries; otherwise returns an empty string.
        /// </summary>
        public string DebugCodeCreator()
        {
            if (m_bDebugCreateCode == true)
            {
                if (m_vnPixels != null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("int[] imageBytes = {");

                    int i;
                    int nCr = 0;
                    int nPixel = 0;
                    int nValue = 0;
                    int length = m_vnPixels.Length;

                    for (i = 0; i < length; i++)
                    {
                        if (i > 0)
                        {
                            nCr = i % m_nImageWidth;
                            if (nCr == 0)
                            {
                                sb.Append("\r\n");
                            }
                        }
                        nPixel = m_vnPixels[i];
                        nValue = 0;
                        // Masks off alpha, leaving the RGB bits of the ARGB value.
                        nValue = nPixel & 0xffffff;
                        // A dot is printed only for pure black (RGB 0) with nonzero alpha; a fully
                        // transparent pixel is 0 and any colour, even 0xFF010101, is blank.
                        if (nValue == 0 && nPixel != 0)
                        {
                            sb.Append("1, ");
                        }
                        else
                        {
                            sb.Append("0, ");
                        }
                    }
                    return sb.ToString();
                }
            }
            return("");
        }
    }

    /// <summary>
    /// Does the whole encoding in its constructor; the result is then read with
    /// GetPrinterCodingArray.
    /// </summary>
    public class ONeilPrinterImage : ONeilPrinterLine
    {     
        public Bitmap m_bmImage;

        /// <summary>
        /// For an image up to 832 wide each row becomes 104 bytes, so the data between the row
        /// count and ESC @ is 104 × height bytes.
        /// </summary>
        public ONeilPrinterImage(Bitmap bmImage)
        {            
            int i;
            int length;
            int nPixel; int nValue;
            string sDebugBytes;
            int nPaddingCr = 0;

            m_bmImage = bmImage;
            m_nImageHeight = m_bmImage.Height;
            m_nImageWidth = m_bmImage.Width;
            m_vnPixels = new int[m_nImageHeight * m_nImageWidth];
            // Copies the region starting at (1,1), width-1 by height-1, into the array with stride
            // width; any entry it does not fill keeps 0 and encodes as a blank dot.
            m_bmImage.GetPixels(m_vnPixels, 0, m_nImageWidth, 1, 1, m_nImageWidth - 1, m_nImageHeight - 1);

            // Produces text only when m_bDebugCreateCode is set; the result stays in a local.
            sDebugBytes = DebugCodeCreator();

            // PreFixResetCodes clears PrinterCoding, so it must come first; PreFixN1N2 reads
            // m_nImageHeight, which is already set above.
            PreFixResetCodes();
            PreFixESC_V();
            PreFixN1N2();

            length = m_vnPixels.Length;
            for (i = 0; i < length; i++)
            {                
                // A row is closed when the next pixel arrives, so the last row has to be closed
                // after the loop.
                if (m_nWidthCounter == m_nImageWidth)
                {
                    nPaddingCr = AddPadding();
                    if (m_bDebug == true)
                    {
                        m_sDebugPixelString += "] ";
                        m_sDebugPixelString += nPaddingCr.ToString("d");
                        m_sDebugPixelString += "\r\n";

                        if (m_bConsoleTop == false)
                        {
                            // Insert Debug Console at top
                            string sText = m_sDebugPixelString;
                            // The dashes collected during the first row become a ruler line placed
                            // above it.
                            m_bConsoleTop = true;
                            m_sDebugConsoleTop += "-";
                            m_sDebugPixelString = m_sDebugConsoleTop;
                            m_sDebugPixelString += "\r\n";
                            m_sDebugPixelString += sText;
                        }

                        m_sDebugPixelString += "[";
                    }                    
                    // Starts the next row at column 0 with an empty byte; after a row padded to
                    // 832 the byte counter is already 0.
                    m_nWidthCounter = 0;
                    m_sPixelsByte = "";
                    m_nByteCounter = 0;
                }

                if (m_bDebug == true)
                {
                    if (m_bConsoleTop == false)
                    {
                        m_sDebugConsoleTop += "-";
                    }
                }


                // Writes the previous eight dots before this one is added, the same flush-first
                // order as AddPadding.
                if (m_nByteCounter == 8)
                {
                    PrinterCoding.Add(ConvertByteStringToByte(m_sPixelsByte));
                    m_sPixelsByte = "";
                    m_nByteCounter = 0;
                }
                nPixel = m_vnPixels[i];
                nValue = 0;
                nValue = nPixel & 0xffffff;
                if (nValue == 0 && nPixel != 0)
                {
                    if (m_bDebug == true)
                    {
                        m_sDebugPixelString += "X";
                    }
                    m_sPixelsByte += "1 ";
                }
                else
                {
                    if (m_bDebug == true)
                    {
                        m_sDebugPixelString += " ";
                    }
                    m_sPixelsByte += "0 ";
                }
                m_nWidthCounter++;
                m_nByteCounter++;
            }            
            // Pads and flushes the final row, which the loop never closes.
            nPaddingCr = AddPadding();          
            // ESC @ follows the last row.
            PostFixESC_AT_SIGN();
            if (m_bDebug == true)
            {                
                m_sDebugPixelString += "] ";
                m_sDebugPixelString += nPaddingCr.ToString("d");
                m_sDebugPixelString += "\r\n";

                m_sDebugPixelString += m_sDebugConsoleTop;
            }
        }

        /// <summary>
        /// Returns the finished list as an array; call after construction.
        /// </summary>
        public byte[] GetPrinterCodingArray()
        {
            return PrinterCoding.ToArray();
        }

        public void PreFixResetCodes()
        {
            // Drops anything already in the buffer, so the stream starts with the reset.
            PrinterCoding.Clear();

            PrinterCoding.Add(27);  // escape char
            PrinterCoding.Add(64);  // 0x40 reset command
            PrinterCoding.Add(27);  // escape char
            PrinterCoding.Add(69);  // 0x45 'E'
            PrinterCoding.Add(90);  // 0x5A 'Z'
            PrinterCoding.Add(123); // 0x7B '{'
            PrinterCoding.Add(125); // 0x7D '}'
            PrinterCoding.Add(123); // 0x7B '{'
            PrinterCoding.Add(76); // 0x4C 'L'
            PrinterCoding.Add(80); // 0x50 'P'
            PrinterCoding.Add(125); // 0x7D '}'
        }


        /// <summary>
        /// ESC V begins the image; the two count bytes from PreFixN1N2 must follow it directly.
        /// </summary>
        public void PreFixESC_V()
        {
            PrinterCoding.Add(27); // ESC
            PrinterCoding.Add(86); // V
        }


        public void PreFixN1N2()
        {
            // The line count sent is the image height, one per encoded row. Example: height 300
            // is sent as n1 = 0x01, n2 = 0x2C.
            // Counts up to 255 fit in n2 alone with n1 = 0, which matches the high/low split
            // below.
            if (m_nImageHeight <= 255)
            {
                PrinterCoding.Add((byte)0); // n1 = 00
                PrinterCoding.Add((byte)m_nImageHeight);    // n2
                return;
            }

            // Example: height 1000 is 0x03E8, giving n1 0x03 and n2 0xE8.
            byte highValue = (byte)(m_nImageHeight >> 8); // high byte

            byte lowValue = (byte)(m_nImageHeight & 0xFF);   // low byte
            PrinterCoding.Add(highValue); // n1
            PrinterCoding.Add(lowValue);    // n2
        }

        /// <summary>
        /// Same two bytes as the start of the reset block, sent once all rows are in the buffer.
        /// </summary>
        public void PostFixESC_AT_SIGN()
        {
            PrinterCoding.Add(27);  // escape char
            PrinterCoding.Add(64);  // 0x40 '@' symbol
        }               
    }
}
