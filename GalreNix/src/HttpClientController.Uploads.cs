/*
 * Sends bulk record updates and image uploads to the app's server API, and checks the stored login
 * against the remote login service to decide whether a sync is allowed or the local program data
 * is still valid. Both upload methods first check for a connection, then build an http or https
 * base address from the stored server name and attach the stored login token as a Bearer header.
 * The two login checks build the same URL-encoded login form from the stored user name, the
 * decrypted password and a program id. Each then scans the reply for a matched-program marker. All
 * four methods read connection, server, credential and program state from Radius360XGlobal, and
 * the HTTP paths call ResetToken when the server answers 401.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using static GalreNix.MainLib;

namespace GalreNix
{
    public partial class HttpClientController
    {
        #region"-----HTTP CALL LOG UPDATE-----"
        //HTTPPUT-Bulk update
        private async static Task<String> HTTP_BULK_PUT(string Id, string target_table, string jsondata)
        {
            string responsestringObj = "";
            if (Radius360XGlobal.IsConnection())
            {
                string szToekn = Radius360XGlobal.GetLoginSecurityToken();

                String relativePath = "";
                try
                {
                    var _serverpath = Radius360XGlobal.GetServerName();
                    var strProtocol = "";
                    if (!string.IsNullOrWhiteSpace(_serverpath) && _serverpath.Contains("localhost"))
                    {
                        strProtocol = "http://";
                    }
                    else
                    {
                        strProtocol = "https://";
                    }
                    strProtocol += Radius360XGlobal.GetServerName();
                    var HTTPPUT = new HttpClient(new ModernHttpClient.NativeMessageHandler());
                    HTTPPUT.BaseAddress = new Uri(strProtocol);
                    // The last argument is milliseconds, so the timeout is 200000 ms, which is 200
                    // seconds.
                    TimeSpan _timeSpan = new TimeSpan(0, 0, 0, 0, 200000);
                    HTTPPUT.Timeout = _timeSpan;
                    HTTPPUT.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", szToekn);
                    HttpContent content = null;
                    setAccept(HTTPPUT);
                    setAuthorization(HTTPPUT);

                    // For example, Id "12" and target_table "Orders" give
                    // "/API/Orders/12/bulkUpdate", resolved against the base address set above.
                    relativePath = "/API/" + target_table + "/" + Id + "/bulkUpdate";
                    content = new StringContent(jsondata, Encoding.UTF8, "application/json");

                    HttpResponseMessage response = await HTTPPUT.PutAsync(relativePath, content).ConfigureAwait(false);
                    if (response != null)
                    {
                        var value4 = response.Content;
                        string responsestring = "";
                        responsestring = await value4.ReadAsStringAsync().ConfigureAwait(false);
                        // Any response that arrives is marked as received here, before the status
                        // is checked, so 401 and 400 replies count as well.
                        UpdateDataCommon.SetRequestReceived();

                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // On 401 the stored token is reset and null is returned. The update is
                            // not retried here.
                            ResetToken();
                            return null;
                        }
                        else if (response.StatusCode == HttpStatusCode.OK)
                        {
                            responsestringObj = responsestring;
                            return responsestringObj;
                        }
                        else if (response.StatusCode == HttpStatusCode.BadRequest)
                        {
                            return "Bad Request";
                        }
                    }
                }
                catch (HttpRequestException)
                {
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
        //http put image
        public async static Task<String> HTTP_PUT_IMG(String Ack, String ClientId, List<byte[]> images, List<string> fileName)
        {
            String relativePath = "";
            if (Radius360XGlobal.IsConnection())
            {
                string szToekn = Radius360XGlobal.GetLoginSecurityToken();
                try
                {
                    var _serverpath = Radius360XGlobal.GetServerName();
                    var strProtocol = "";
                    if (!string.IsNullOrWhiteSpace(_serverpath) && _serverpath.Contains("localhost"))
                    {
                        strProtocol = "http://";
                    }
                    else
                    {
                        strProtocol = "https://";
                    }
                    strProtocol += Radius360XGlobal.GetServerName();
                    using (var HTTPPUT_IMG = new HttpClient(new ModernHttpClient.NativeMessageHandler()))
                    {
                        HTTPPUT_IMG.BaseAddress = new Uri(strProtocol);
                        TimeSpan _timeSpan = new TimeSpan(0, 0, 0, 0, 200000);
                        HTTPPUT_IMG.Timeout = _timeSpan;
                        HTTPPUT_IMG.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", szToekn);
                        setAccept(HTTPPUT_IMG);
                        setAuthorization(HTTPPUT_IMG);

                        relativePath = "/API/ImageDocument/FtpImageUpload";

                        var formdata = new MultipartFormDataContent();

                        int imgCounter = 0;
                        foreach (var img in images)
                        {
                            var imagecontent = new ByteArrayContent(img);
                            imagecontent.Headers.ContentType = MediaTypeHeaderValue.Parse("multipart/form-data");
                            // Every part uses the same form field name "file". Each file is told
                            // apart only by the FileName taken from the matching fileName entry.
                            imagecontent.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
                            {
                                FileName = fileName[imgCounter],
                                Name = "file"
                            };
                            formdata.Add(imagecontent);
                            imgCounter++;
                        }

                        // The upload is awaited without blocking the calling thread.
                        var response = await HTTPPUT_IMG.PostAsync(relativePath, formdata).ConfigureAwait(false);
                        if (response.IsSuccessStatusCode)
                        {
                            response.Content.ReadAsStringAsync();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures, including a bad server address or a mismatched fileName list, are
                    // logged with the exception message rather than rethrown.
                    Logger.LogInfo("Http put image", ex.Message);
                }
            }
            return null;
        }
        #endregion

        #region"---ResetTables,LoginUser---"
        /// <summary>
        /// Passes the table name and up to three column names to Radius360XQuery.ResetTable, which
        /// does the actual work. Omitted columns are passed as empty strings.
        /// </summary>
        public static void ResetDuplicateTable(string target_table, string col1, string col2 = "", string col3 = "")
        {
            Radius360XQuery _radius360X = new Radius360XQuery();
            _radius360X.ResetTable(target_table, col1, col2, col3);
        }
        /// <summary>
        /// async void: callers cannot await this or observe its exceptions, so a failed PostAsync
        /// is caught and logged here, and ends the check.
        /// </summary>
        public static async void CheckForMultipleDeviceLogin()
        {
            HttpContent formContent = null;
            var relativePath = "";
            // The login endpoint is built from GetServerAddress, not from the server-name and
            // scheme logic used by the upload methods.
            relativePath = Radius360XGlobal.GetServerAddress() + "/";
            relativePath += "Auth/WebServices/AuthLogin.asmx/UserLoginNEW";
            var formData = "UserName=";
            formData += WebUtility.UrlEncode(Radius360XGlobal.GetLoginUserName());
            formData += "&Password=";
            var tempPassword = Radius360XGlobal.GetLoginUserPassword();
            var auxPassword = Radius360XGlobal.GetLoginUserAuxPassword();
            // The stored password is held encrypted and is decrypted with the auxiliary value
            // before it is URL-encoded into the form.
            var decryptedPassword = Radius360XGlobal.DeryptGivenString(tempPassword, auxPassword);
            formData += WebUtility.UrlEncode(decryptedPassword);
            formData += "&AppID=7&Salt=";

            string displayText;
            using (var sha = System.Security.Cryptography.SHA512.Create())
            {
                // SHA-512 yields 64 bytes, which Base64-encode to 88 characters. The Salt field
                // sends only the first 10 of them.
                displayText = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(decryptedPassword)));
            }
            formData += displayText.Substring(0, 10);
            var lstProgModelByUserName = MainLib.ProgramDB.GetItemsFromIdOfField("loginusername", Radius360XGlobal.GetLoginUserName());
            // A program row stored locally for this login user name takes priority. The global
            // program id is used only when no such row exists.
            if (lstProgModelByUserName != null && lstProgModelByUserName.Any())
            {
                formData += "&RequestedProgramId=" + lstProgModelByUserName.FirstOrDefault().Id;
            }
            else
            {
                formData += "&RequestedProgramId=" + Radius360XGlobal.GetProgramId();
            }

            formData += "&RequestedProgramId=" + Radius360XGlobal.GetProgramId();
            formData += "&DeviceName=" + System.Environment.UserName;
            formData += "&AppVersion=" + MainLib.APPLICATION_VERSION;
            formData += "&IsProgramIdConfirmed=0";
            formData += "&IsProgramIdMatched=0";
            formContent = new StringContent(formData, Encoding.UTF8, "application/x-www-form-urlencoded");
            HttpClient _client = new HttpClient()
            {
                DefaultRequestHeaders =
                {
                    Accept =
                    {
                        new MediaTypeWithQualityHeaderValue("application/json")
                    }
                }
            };
            HttpResponseMessage response;
            try
            {
                response = await _client.PostAsync(relativePath, formContent).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Logger.LogError(S_TAG, "CheckForMultipleDeviceLogin Error: {0}", e.Message);
                return;
            }
            if (response != null)
            {
                // A 401 resets the token, but the body is still read and checked below, so a 401
                // reply normally ends in UPDATE_SYNC(false).
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    ResetToken();
                }
                HttpContent content = response.Content;
                string responsestring = "";
                responsestring = await content.ReadAsStringAsync().ConfigureAwait(false);
                var strIsProgramIdMatched = "\"IsProgramIdMatched\":\"1\"";
                // The match is a plain substring test, not a JSON parse. It only hits the exact
                // text "IsProgramIdMatched":"1" with no spaces, and an empty body also counts as
                // not matched.
                if (!string.IsNullOrWhiteSpace(responsestring) && responsestring.Contains(strIsProgramIdMatched))
                {
                    Radius360XGlobal.UPDATE_SYNC(true);
                }
                else
                {
                    Radius360XGlobal.UPDATE_SYNC(false);
                }


            }
        }

        /// <summary>
        /// Returns true unless the server reports a program-id match, in which case the local
        /// database is reset and false is returned. Demo users skip the check and get true. Any
        /// exception is swallowed, and the result is whatever isValidProgramId held at that point,
        /// which is true unless the reset already completed.
        /// </summary>
        public async static Task<bool> CheckProgramIdFromUserManagment(bool isSaveProgram = false)
        {
            bool isValidProgramId = true;

            try
            {
                //no update for demo user
                if (Radius360XGlobal.IsDemoUser())
                {
                    // Demo users never contact the server, so their local data is never reset by
                    // this check.
                    return isValidProgramId;
                }
                HttpContent formContent = null;
                var relativePath = "";
                relativePath = Radius360XGlobal.GetServerAddress() + "/";
                relativePath += "Auth/WebServices/AuthLogin.asmx/UserLoginNEW";
                var formData = "UserName=";
                formData += WebUtility.UrlEncode(Radius360XGlobal.GetLoginUserName());
                formData += "&Password=";
                var tempPassword = Radius360XGlobal.GetLoginUserPassword();
                var auxPassword = Radius360XGlobal.GetLoginUserAuxPassword();
                var decryptedPassword = Radius360XGlobal.DeryptGivenString(tempPassword, auxPassword);
                formData += WebUtility.UrlEncode(decryptedPassword);
                formData += "&AppID=7&Salt=";

                string displayText;
                using (var sha = System.Security.Cryptography.SHA512.Create())
                {
                    displayText = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(decryptedPassword)));
                }
                formData += displayText.Substring(0, 10);

                var lstProgModelByUserName = MainLib.ProgramDB.GetItemsFromIdOfField("loginusername", Radius360XGlobal.GetLoginUserName());
                if (lstProgModelByUserName != null && lstProgModelByUserName.Any())
                {
                    formData += "&RequestedProgramId=" + lstProgModelByUserName.FirstOrDefault().Id;
                }
                else
                {
                    formData += "&RequestedProgramId=" + Radius360XGlobal.GetProgramId();
                }

                formData += "&DeviceName=" + System.Environment.UserName;
                formData += "&AppVersion=" + MainLib.APPLICATION_VERSION;
                formData += "&IsProgramIdConfirmed=0";
                formData += "&IsProgramIdMatched=0";
                formContent = new StringContent(formData, Encoding.UTF8, "application/x-www-form-urlencoded");
                HttpClient _client = new HttpClient()
                {
                    DefaultRequestHeaders =
                    {
                        Accept =
                        {
                            new MediaTypeWithQualityHeaderValue("application/json")
                        }
                    }
                };
                // Unlike CheckForMultipleDeviceLogin, a failed post is not caught locally. It goes
                // to the outer catch, and the method returns true.
                HttpResponseMessage response = await _client.PostAsync(relativePath, formContent).ConfigureAwait(false);
                if (response != null)
                {
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        ResetToken();
                    }
                    HttpContent content = response.Content;
                    string responsestring = "";
                    responsestring = await content.ReadAsStringAsync().ConfigureAwait(false);
                    var strIsProgramIdMatched = "\"IsProgramIdMatched\":\"1\"";
                    if (!string.IsNullOrWhiteSpace(responsestring) && responsestring.Contains(strIsProgramIdMatched))
                    {
                        // ResetDatabase runs before the flag is cleared, so if it throws, the
                        // outer catch returns true.
                        Radius360XGlobal.ResetDatabase();
                        isValidProgramId = false;

                    }
                    else
                    {
                        //isSaveProgram check if records are inserted correctly
                        if (MainLib.ProgramDB.CheckThisTableExists() & isSaveProgram)
                        {
                            // The whole reply body is deserialized as Authenticates. A body that
                            // does not fit that type throws, and the outer catch swallows it,
                            // leaving the result true.
                            Radius360XGlobal.SaveProgram(JsonConvert.DeserializeObject<Authenticates>(responsestring));
                        }

                    }


                }
            }
            catch (Exception)
            {

            }
            // Reached on a successful no-match reply, a null response or any exception, so true
            // here does not confirm that the server was reached.
            return isValidProgramId;
        }
        #endregion
    }
}
