/*
 * Builds the view model for the account page. The constructor looks up the logged-in user,
 * decrypts the stored password and re-encrypts it with Encrypt. It then places the user name and
 * the re-encrypted password into MyAccountUrl, which the view binds to. PageTitle comes from
 * SetupViewModel for the MyAccountView page.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Xamarin.Forms;
using System.Linq;
using GalreNix;
using System.Collections.ObjectModel;
using System.IO;

namespace GalreNix
{
    public class MyAccountViewModel : BaseViewModel
    {
        private ObservableCollection<EmailSetup> setupList;
        private string pageTitle, myAccountUrl;
        public MyAccountViewModel()
        {
            PageTitle = SetupViewModel.GetTitle(EnumSetupPage.MyAccountView);
            ResetCommand = new Command(() => { ResetExecute(); });
            // Looks up the row whose UserName matches the login name and takes the first match.
            // The next lines read its fields, so a matching row must exist.
            var user = MainDefinitions.UsersDB.GetItemsFromIdOfField("UserName", Radius360XGlobal.GetLoginUserName()).FirstOrDefault();
            // Recovers the plain password from the stored Password and AuxPassword pair before it
            // is encrypted again below.
            var password = Radius360XGlobal.DeryptGivenString(user.Password, user.AuxPassword);
            var encryptedPassword = Encrypt(password);
            // Base64 output can contain '+', '/' and '=', so both values go through
            // Uri.EscapeDataString to keep the query string intact.
            MyAccountUrl = "https://myaccount.companyportal.example/Auth/Login.aspx?TxtUname=" + Uri.EscapeDataString(user.UserName) + "&contxtpwd=" + Uri.EscapeDataString(encryptedPassword);
        }
        /// <summary>
        /// Encrypts the text with AES and returns it as Base64. The key and IV are taken from one
        /// Rfc2898DeriveBytes stream built from a fixed passphrase and salt, so the same input
        /// always gives the same output. The input is read as UTF-16, so a 10-character password is
        /// 20 bytes; the default PKCS7 padding pads it to 32, which gives 44 Base64 characters.
        /// </summary>
        public string Encrypt(string encryptString)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] clearBytes = Encoding.Unicode.GetBytes(encryptString);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[]
                {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
                // 32 bytes select AES-256; the 16 IV bytes that follow come from the same derived
                // stream.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing the CryptoStream writes the final padded block; without it
                        // ms.ToArray() would miss the last block.
                        cs.Close();
                    }
                    encryptString = Convert.ToBase64String(ms.ToArray());
                }
            }
            return encryptString;
        }
        public ObservableCollection<EmailSetup> SetupList
        {
            get
            {
                return setupList;
            }
            set
            {
                SetProperty(ref setupList, value, nameof(SetupList));
            }
        }
        public string PageTitle
        {
            get
            {
                return pageTitle;
            }
            set
            {
                SetProperty(ref pageTitle, value, nameof(PageTitle));
            }
        }
        public string MyAccountUrl
        {
            get
            {
                return myAccountUrl;
            }
            set
            {
                SetProperty(ref myAccountUrl, value, nameof(MyAccountUrl));
            }
        }
        public Command SaveCommand { get; set; }
        public Command ResetCommand { get; set; }
        private void ResetExecute()
        {
        }
    }
}
