/*
 * Holds the sync engine's helper transfers: direct GETs that return a table's JSON text, the
 * HTTP_GET_BYTES download sender, FTP download, upload and folder creation, and the private
 * accessors that the senders share. A state machine first fills
 * UpdateDataCommon.mg_trRequest.msInternetMap with the service type, URIs, headers and body. The
 * senders read these through the getCommons helpers. When the reply arrives, its text goes into
 * mg_nContentRequested and its length and status into mg_trRequest. The fill methods then copy
 * these into hrStaticResponse and call SetRequestReceived. Order matters: clear the content before
 * appending to it, and set the length before filling, because the fill methods copy
 * nStaticContentLength as it stands.
 */
using ModernHttpClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    public partial class HttpClientController
    {
        /// <summary>
        /// Gets every item of a table from "/API/{target_table}/GetAllItems" with the stored login
        /// token. It returns null when there is no connection, on a 401 (after ResetToken) and on
        /// any exception. It returns "" for any other status that is not 200, and the body text for
        /// a 200. Unlike HTTP_GET, it shows no alert when offline.
        /// </summary>
        public static async Task<String> GetSResponseString(string target_table)
        {
            String sResponse = null;
            if (Radius360XGlobal.IsConnection())
            {
                try
                {
                    string strLoginToken = Radius360XGlobal.GetLoginSecurityToken();
                    string strRequestUri = "";
                    string strServerName = Radius360XGlobal.GetServerName();
                    string strHTTP = "";
                    if (!string.IsNullOrWhiteSpace(strServerName) && strServerName.Contains("localhost"))
                    {
                        strHTTP = "http://";
                    }
                    else
                    {
                        strHTTP = "https://";
                    }
                    // The server name is read a second time here, and this second read is what the
                    // base address is built from.
                    strHTTP += Radius360XGlobal.GetServerName();

                    HttpClient client = new HttpClient(new NativeMessageHandler())
                    {
                        BaseAddress = new Uri(strHTTP)
                    };

                    // The timeout is 200000 ms, that is 200 seconds.
                    TimeSpan tsToWait = new TimeSpan(0, 0, 0, 0, 200000);
                    client.Timeout = tsToWait;
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", strLoginToken);
                    strRequestUri = "/API/" + target_table + "/GetAllItems";

                    // ResponseHeadersRead lets the await finish once the headers are in; the body
                    // is read later by CopyToAsync. ConfigureAwait(false) means the rest of the
                    // method does not have to resume on the calling context.
                    HttpResponseMessage response = await client.GetAsync(strRequestUri, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(continueOnCapturedContext: false);

                    // From here on, a reply that is neither 401 nor 200 comes back as "" rather
                    // than null, so a caller can tell an answered request from a failed one.
                    sResponse = "";
                    if (response != null)
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ResetToken();
                            return null;
                        }
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            // The body is buffered into memory and then read as text. StreamReader
                            // uses UTF-8 unless it finds a byte-order mark.
                            using (MemoryStream ms = new MemoryStream())
                            {
                                await response.Content.CopyToAsync(ms);
                                ms.Seek(0, SeekOrigin.Begin);
                                sResponse = new StreamReader(ms).ReadToEnd();
                            }
                        }
                    }
                    return sResponse;
                }
                catch (Exception)
                {
                    return null;

                }
            }
            else
            {
                return null;
            }         
        }

        /// <summary>
        /// GETs "/API/{target_table}" with an If-Modified-Since header. target_table forms the
        /// route, while tName is the key looked up in the local sync-status table. It uses the same
        /// null, "" and body return rules as GetSResponseString. When offline, it also shows an
        /// alert before returning null.
        /// </summary>
        public static async Task<String> HTTP_GET(String target_table, string tName)
        {
            String sResponse = null;
            if (Radius360XGlobal.IsConnection())
            {
                string strLoginToken = Radius360XGlobal.GetLoginSecurityToken();
                string strRequestUri = "";
                try
                {
                    string strServerName = Radius360XGlobal.GetServerName();
                    string strHTTP = "";
                    if (!string.IsNullOrWhiteSpace(strServerName) && strServerName.Contains("localhost"))
                    {
                        strHTTP = "http://";
                    }
                    else
                    {
                        strHTTP = "https://";
                    }
                    strHTTP += Radius360XGlobal.GetServerName();

                    HttpClient client = new HttpClient(new NativeMessageHandler())
                    {
                        BaseAddress = new Uri(strHTTP)
                    };


                    TimeSpan tsToWait = new TimeSpan(0, 0, 0, 0, 200000);
                    // The default is one hour before now in RFC 1123 ("r") form. For example, at
                    // 14:00 UTC the header reads 13:00:00 GMT. This default is used only when no
                    // sync-status row exists for tName.
                    string ifModifiedSinceDate = DateTime.UtcNow.AddHours(-1.0).ToString("r");
                    client.Timeout = tsToWait;
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", strLoginToken);
                    strRequestUri = "/API/" + target_table;
                    // The result is cast to List, and only the first matching row is used.
                    List<Radius360SyncStatusLocal> radius360SyncStatusLocal = (List<Radius360SyncStatusLocal>)MainLib.Radius360SyncStatusLocalDB.GetItemsFromIdOfField("TableName", tName);
                    if ((radius360SyncStatusLocal != null) && (radius360SyncStatusLocal.Count > 0))
                    {
                        // The row's LastModified, which SetRadiusSyncStatusLocal stamps after a
                        // sync, replaces the one-hour default after conversion through LQDate.
                        ifModifiedSinceDate = LQDate.ChangeAltDateFormatUsingEpoch(radius360SyncStatusLocal[0].LastModified);
                    }
                    // Each call builds a new client, so the header can be added without the
                    // duplicate check that setIfModifiedSince makes.
                    client.DefaultRequestHeaders.Add("If-Modified-Since", ifModifiedSinceDate);
                    HttpResponseMessage response = await client.GetAsync(strRequestUri, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(continueOnCapturedContext: false);

                    sResponse = "";
                    if (response != null)
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ResetToken();
                            return null;
                        }
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                await response.Content.CopyToAsync(ms);
                                ms.Seek(0, SeekOrigin.Begin);
                                sResponse = new StreamReader(ms).ReadToEnd();
                            }
                        }
                    }
                    return sResponse;
                }
                catch (HttpRequestException e)
                {
                    // Both catch blocks log under target_table as the tag and return null, so
                    // callers cannot tell a network error from any other failure.
                    Logger.LogInfo(target_table, e.Message);
                    return null;
                }
                catch (Exception e)
                {
                    Logger.LogInfo(target_table, e.Message);
                    return null;
                }
            }
            else
            {
                // DisplayAlert's task finishes when the user dismisses the alert, so null is
                // returned only after that.
                await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Info", "No network access.", "Ok");
                return null;
            }

        }

        /// <summary>
        /// The download sender reads the GET_BYTES URI and BYTES_NAME from the request map and
        /// applies its Accept, If-Modified-Since and Authorization entries. It buffers the whole
        /// body in memory and hands it to the platform ISQLite service. It then records the file
        /// and fills the shared response. Being async void, it cannot be awaited, so it reports its
        /// outcome only through the shared UpdateDataCommon state and messages.
        /// </summary>
        public static async void HTTP_GET_BYTES()
        {
            string strRequestUri = "";
            string sBytesName = "";
            // This 4096-byte buffer is reused for every read of the body.
            byte[] buffer = new byte[4096];
            string sErrorStatus = "";
            Stream streamResult;
            try
            {
                string strServerName = Radius360XGlobal.GetServerName();
                string strHTTP = "";
                if (!string.IsNullOrWhiteSpace(strServerName) && strServerName.Contains("localhost"))
                {
                    strHTTP = "http://";
                }
                else
                {
                    strHTTP = "https://";
                }
                strHTTP += Radius360XGlobal.GetServerName();

                HttpClient client = new HttpClient(new NativeMessageHandler())
                {
                    BaseAddress = new Uri(strHTTP)
                };

                TimeSpan tsToWait = new TimeSpan(0, 0, 0, 0, 200000);
                client.Timeout = tsToWait;
                setAccept(client);
                setIfModifiedSince(client);
                setAuthorization(client);

                strRequestUri = getCommonsGetBytesRequestUri();
                sBytesName = getCommonsGetBytesName();
  
                HttpResponseMessage response = await client.GetAsync(strRequestUri, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(continueOnCapturedContext: false);

                if (response != null)
                {
                    bool readMore = true;
                    long totalBytesRead = 0;
                    string suggestedFileName = "";
                    // A reply with no Content-Disposition, or one whose type is not "attachment",
                    // is reported by a HttpClientControllerSuspectNoInternet message. The method
                    // then returns before ClearWaitingForServer runs and before the shared
                    // response is filled.
                    if (response.Content.Headers.ContentDisposition == null)
                    {
                        MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = "" },
                                NavigationMessage.eNavigationMessage.HttpClientControllerSuspectNoInternet.ToString());
                        return;
                    }
                    if (response.Content.Headers.ContentDisposition != null)
                    {
                        // After the null return above this branch is always entered. CompareTo
                        // compares by the current culture and is case-sensitive, so only
                        // "attachment" written exactly this way passes.
                        if (response.Content.Headers.ContentDisposition.DispositionType.CompareTo("attachment") != 0)
                        {
                            MessagingCenter.Send<NavigationMessage>(new NavigationMessage() { Parameter = "" },
                                NavigationMessage.eNavigationMessage.HttpClientControllerSuspectNoInternet.ToString());
                            return;
                        }
                    }
                    UpdateDataCommon.ClearWaitingForServer();

                    suggestedFileName = response.Content.Headers.ContentDisposition.FileName;
                    setCommonsContentLength((int)(response.Content.Headers.ContentLength ?? 0));

                    // A default CancellationToken can never be cancelled, so
                    // ThrowIfCancellationRequested below never throws.
                    CancellationToken cancellationToken = new CancellationToken();
                    streamResult = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                    // The downloaded bytes go to the memory stream, not to the text buffer, so
                    // this leaves mg_nContentRequested empty for the response filled below.
                    clearCommonsContent();

                    using (var sqliteZipFileStream = new MemoryStream())
                    {
                        // The loop reads until ReadAsync returns 0 at the end of the stream. For a
                        // 10000-byte body the reads give 4096, 4096, 1808 and then 0, leaving
                        // totalBytesRead at 10000.
                        do
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            var numBytesRead = await streamResult.ReadAsync(buffer, 0, buffer.Length, cancellationToken)
                                    .ConfigureAwait(continueOnCapturedContext: false);
                            if (numBytesRead == 0)
                            {
                                readMore = false;
                            }
                            else
                            {
                                sqliteZipFileStream.Write(buffer, 0, numBytesRead);
                                totalBytesRead += numBytesRead;
                            }

                        } while (readMore);
                        Logger.LogInfo(S_TAG, "Suggested file name: {0}", suggestedFileName);
                        // A server file name of "Empty" skips processing, but the request is still
                        // marked received and the file is still recorded.
                        if (suggestedFileName != "Empty")
                        {
                            // Passes the buffered stream, the BYTES_NAME value, the server's file
                            // name and the login user name to the platform implementation.
                            DependencyService.Get<ISQLite>().ProcessSqliteFile(sqliteZipFileStream, sBytesName, suggestedFileName, Radius360XGlobal.GetLoginUserName());
                        }
                        // This signals receipt before the response fields are filled;
                        // fillBytesRequestCommons signals again once they are set.
                        UpdateDataCommon.SetRequestReceived();
                        if (UpdateDataCommon.mg_fsdFiles != null)
                        {
                            // The download is recorded in mg_fsdFiles only when that object
                            // exists.
                            UpdateDataCommon.mg_fsdFiles.SaveFileToDatabase(sBytesName, suggestedFileName);
                        }
                    }

                    // The header length is preferred; otherwise the count of bytes read is used.
                    // For example, a 10000-byte reply without Content-Length reports 10000.
                    setCommonStaticContentLength((int)(response.Content.Headers.ContentLength ?? totalBytesRead));
                    setCommonsStatusCode(response.StatusCode);

                    // The fill runs whatever the length, so the machine sees bReturn true with an
                    // empty buffer. clearUnneededRequestCommons then resets it if a token fetch
                    // failed.
                    fillBytesRequestCommons();
                    clearUnneededRequestCommons();

                    if (UpdateDataCommon.mg_fsdFiles != null)
                    {
                        UpdateDataCommon.mg_fsdFiles.ClearApplicationFileDownloading();
                    }
                    // Only a download named "BYTES_DATABASE" triggers the install operations.
                    if (sBytesName.Equals("BYTES_DATABASE"))
                    {
                        Radius360XGlobal.ProcessInstallOperations();
                    }
                    return;
                }
            }
            catch (HttpRequestException e)
            {
                // The error is logged and, if a token fetch was under way, it is marked as failed
                // before the response is finalized.
                setTryTokenFail("HTTP_GET_BYTES", e.Message);
                finalizeCommonsRequest();
            }
            catch (Exception e)
            {
                sErrorStatus = e.Message;
                setTryTokenFail("HTTP_GET_BYTES", sErrorStatus);
                finalizeCommonsRequest();
            }
            // Control reaches this line after either catch block, and also when GetAsync gives a
            // null response.
            finalizeCommonsRequest();
            return;
        }

        /// <summary>
        /// Downloads sFtpUrl + "/" + sFTPPath in passive binary mode without SSL, using the SFTP
        /// account in Radius360XGlobal, and writes it to sFUllyQualifiedDevicePath. If
        /// sDeviceDirectory is given, it is created under the platform file location. The file
        /// itself goes to the full path, so the caller must make the two agree. It returns true
        /// only once the file is written; any exception is logged and gives false.
        /// </summary>
        public static bool FTP_GET_BINARY_FILE(string sFtpUrl, string sFTPPath, string sDeviceDirectory, string sFUllyQualifiedDevicePath)
        {
            bool bReturn = false;
            // For example, a URL U and a path "a/b.db" give "U/a/b.db".
            string ftpURI = sFtpUrl;
            ftpURI += "/";
            ftpURI += sFTPPath;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpURI);
                request.Method = WebRequestMethods.Ftp.DownloadFile;

                request.Credentials = new NetworkCredential(Radius360XGlobal.SFTPUSERNAME, Radius360XGlobal.SFTPPASSWORD);
                request.UsePassive = true;
                request.UseBinary = true;
                request.EnableSsl = false;

                // GetResponse is synchronous, so the calling thread blocks until the server
                // answers.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                using (MemoryStream ms = new MemoryStream())
                {
                    // The whole file is held in memory before anything is written to the device.
                    response.GetResponseStream().CopyTo(ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    var devicePath = DependencyService.Get<ISQLiteFiles>().GetFileLocation();
                    if ((sDeviceDirectory != null) && (sDeviceDirectory.Length > 0))
                    {
                        var targetDirectory = Path.Combine(devicePath, sDeviceDirectory);

                        if (!Directory.Exists(targetDirectory))
                        {
                            Directory.CreateDirectory(targetDirectory);
                            Logger.LogInfo(S_TAG, "FTP_GET_BINARY_FILE: Directory {0} did not exist.  Creating.", sDeviceDirectory);
                        }
                    }

                    // FileMode.Create overwrites any file already at the target path.
                    using (FileStream targetStream = new FileStream(sFUllyQualifiedDevicePath, FileMode.Create))
                    {
                        ms.CopyTo(targetStream);
                        targetStream.Flush();
                    }
                    bReturn = true;
                }
            }
            catch (HttpRequestException e)
            {
                Logger.LogError(S_TAG, "FTP_GET_BINARY_FILE Error HttpRequestException: ", e.Message);

                if (e.InnerException != null)
                {
                    Logger.LogError(S_TAG, "FTP_GET_BINARY_FILE Error HttpRequestException Inner Exception: {0}", e.InnerException.Message);
                }
                return bReturn;
            }
            catch (InvalidOperationException e)
            {
                Logger.LogError(S_TAG, "FTP_GET_BINARY_FILE Error InvalidOperationException: ", e.Message);
                if (e.InnerException != null)
                {
                    Logger.LogError(S_TAG, "FTP_GET_BINARY_FILE Error InvalidOperationException Inner Exception: {0}", e.InnerException.Message);
                }
                return bReturn;
            }
            catch
            {
                // The bare catch takes any other failure and returns false.
                Logger.LogError(S_TAG, "FTP_GET_BINARY_FILE Error: Uncaught Exception");
                return bReturn;
            }

            return bReturn;
        }

        /// <summary>
        /// Sends an FTP MakeDirectory for sFtpUrl + "/" + sDirectory with the SFTP account. Any
        /// failure, including a folder that already exists, is only logged, so the caller cannot
        /// tell success from failure.
        /// </summary>
        public static void FTP_CREATE_DIRECTORY(string sFtpUrl, string sDirectory)
        {
            string ftpURI = sFtpUrl;
            ftpURI += "/";
            ftpURI += sDirectory;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpURI);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.Credentials = new NetworkCredential(Radius360XGlobal.SFTPUSERNAME, Radius360XGlobal.SFTPPASSWORD);
                request.UseBinary = true;

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                // The response stream and the response are closed at once; nothing is read from
                // them.
                Stream responseStream = response.GetResponseStream();
                responseStream.Close();
                response.Close();
            }
            catch(Exception e)
            {
                Logger.LogInfo(S_TAG, "FTP_CREATE_DIRECTORY ftp: {0}, Directory: {1}", sFtpUrl, sDirectory);
                Logger.LogInfo(S_TAG, "FTP_CREATE_DIRECTORY Directory [{0}] Already Exists: {1}", sDirectory, e.Message);
            }


            return;
        }

        /// <summary>
        /// Works like FTP_CREATE_DIRECTORY, but it picks one of two credential pairs by whether
        /// SERVER_NAME contains "apitwo" instead of using the SFTP account. Its log lines carry the
        /// FTP_CREATE_DIRECTORY text.
        /// </summary>
        public static void FTP_CREATE_IMAGE_DIRECTORY(string sFtpUrl, string sDirectory)
        {
            string ftpURI = sFtpUrl;
            ftpURI += "/";
            ftpURI += sDirectory;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpURI);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                if (Radius360XGlobal.SERVER_NAME.Contains("apitwo"))
                {
                    request.Credentials = new NetworkCredential("<FTP_USERNAME>", "<FTP_PASSWORD>");
                }
                else
                {
                    request.Credentials = new NetworkCredential("<FTP_DEVELOP_USERNAME>", "<FTP_DEVELOP_PASSWORD>");
                }
                request.UseBinary = true;

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                responseStream.Close();
                response.Close();
            }
            catch (Exception e)
            {
                Logger.LogInfo(S_TAG, "FTP_CREATE_DIRECTORY ftp: {0}, Directory: {1}", sFtpUrl, sDirectory);
                Logger.LogInfo(S_TAG, "FTP_CREATE_DIRECTORY Directory [{0}] Already Exists: {1}", sDirectory, e.Message);
            }


            return;
        }
        /// <summary>
        /// Reads the whole device file into memory, sets ContentLength to its size and writes it in
        /// one call. It then calls GetResponse to finish the upload and log the server's status. It
        /// returns true on success and false on any exception, after logging the FTP URL, the FTP
        /// path and the device path.
        /// </summary>
        public static bool FTP_PUT_BINARY_FILE(string sFtpUrl, string sFTPPath, string sFullyQualifiedDevicePath)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(sFtpUrl + "/" + sFTPPath);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(Radius360XGlobal.SFTPUSERNAME, Radius360XGlobal.SFTPPASSWORD);
                request.UseBinary = true;

                byte[] fileContents;
                fileContents = File.ReadAllBytes(sFullyQualifiedDevicePath);
                request.ContentLength = fileContents.Length;

                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(fileContents, 0, fileContents.Length);
                }

                // The response is requested only after the request stream is disposed, which
                // completes the upload.
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    Logger.LogInfo(S_TAG, "FTP_PUT_BINARY_FILE: Upload File Complete, status: {0}", response.StatusDescription);
                }
                return true;
            }
            catch (HttpRequestException e)
            {
                Logger.LogError(S_TAG, "FTP_PUT_BINARY_FILE ftp: {0}, ftpPath: {1}, devicePath: {2}", sFtpUrl, sFTPPath, sFullyQualifiedDevicePath);
                Logger.LogError(S_TAG, "FTP_PUT_BINARY_FILE Error HttpRequestException: {0}", e.Message);

                if (e.InnerException != null)
                {
                    Logger.LogError(S_TAG, "FTP_PUT_BINARY_FILE Error HttpRequestException Inner Exception: {0}", e.InnerException.Message);
                }
            }
            catch (InvalidOperationException e)
            {
                Logger.LogError(S_TAG, "FTP_PUT_BINARY_FILE ftp: {0}, ftpPath: {1}, devicePath: {2}", sFtpUrl, sFTPPath, sFullyQualifiedDevicePath);
                Logger.LogError(S_TAG, "FTP_PUT_BINARY_FILE Error InvalidOperationException: {0}", e.Message);
                if (e.InnerException != null)
                {
                    Logger.LogError(S_TAG, "FTP_PUT_BINARY_FILE Error InvalidOperationException Inner Exception: {0}", e.InnerException.Message);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(S_TAG, "FTP_PUT_BINARY_FILE ftp: {0}, ftpPath: {1}, devicePath: {2}", sFtpUrl, sFTPPath, sFullyQualifiedDevicePath);
                Logger.LogError(S_TAG, "FTP_PUT_BINARY_FILE Error: {0}", e.Message);
            }
            return false;
        }

        /// <summary>
        /// Stamps the first sync-status row for tableName with the current time as LastModified and
        /// LastRun, and stores msg followed by the count in Info. An empty msg becomes "Single
        /// Reset Count: ", so a count of 42 gives "Single Reset Count: 42". A msg of "loader"
        /// changes nothing. With no row, nothing is saved, and any exception is swallowed. HTTP_GET
        /// later reads this LastModified for If-Modified-Since.
        /// </summary>
        static void SetRadiusSyncStatusLocal(string tableName, int nItemCounterReceived, string msg)
        {
            try
            {
                if (msg == "")
                {
                    msg = "Single Reset Count: ";
                }
                else if (msg == "loader")
                {
                    return;
                }
                List<Radius360SyncStatusLocal> rlist = (List<Radius360SyncStatusLocal>)MainLib.Radius360SyncStatusLocalDB.GetItemsFromIdOfField("TableName", tableName);

                if (rlist.Count > 0)
                {
                    Radius360SyncStatusLocal syncItem = rlist[0];
                    syncItem.LastModified = Radius360XGlobal.FormulateDateGivenDate(DateTime.UtcNow);
                    syncItem.LastRun = Radius360XGlobal.FormulateDateGivenDate(DateTime.UtcNow);
                    syncItem.Info = msg + nItemCounterReceived.ToString("D");
                    MainLib.Radius360SyncStatusLocalDB.SaveItem(syncItem);
                }
            }
            catch (Exception)
            {
            }
        }

        /*	
        * isPutData
        * */
        public static bool IsPutData()
        {
            // These public wrappers expose the private service-type checks, which all read
            // UpdateDataCommon.mg_trRequest.
            return isPut();
        }

        /*	
        * isPostData
        * */
        public static bool IsPostData()
        {
            return isPost();
        }

        /*	
        * isHttpsPostData
        * */
        public static bool IsHttpsPostData()
        {
            return isHttpsPost();
        }


        /*	
        * isGetBytesData
        * */
        public static bool IsGetBytesData()
        {
            return isGetBytes();
        }

        /*
        * Post process on http transaction
        * */
        static void finalizeCommonsRequest()
        {
            // The order matters. A token attempt is ended first, then the response is emptied if
            // the token fetch failed, and only then is the content copied. The copy happens only
            // if the content has at least two characters.
            clearTryToken();
            clearUnneededRequestCommons();
            fillRequestCommons();
        }

        /*	
        * returns if this is a put transaction
        * */
        static bool isPut()
        {
            // True only when HTTP_SERVICE_TYPE is present and equals "PUT" under a
            // culture-sensitive, case-sensitive compare; a missing key gives false.
            if ((UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("HTTP_SERVICE_TYPE"))
                && (UpdateDataCommon.mg_trRequest.msInternetMap["HTTP_SERVICE_TYPE"].CompareTo("PUT") == 0))
            {
                return true;
            }
            return false;
        }



        /*	
        * returns if this is a post transaction
        * */
        static bool isPost()
        {
            if ((UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("HTTP_SERVICE_TYPE"))
                    && (UpdateDataCommon.mg_trRequest.msInternetMap["HTTP_SERVICE_TYPE"].CompareTo("POST") == 0))
            {
                return true;
            }
            return false;
        }

        /*	
        * returns if this is an https post transaction
        * */
        static bool isHttpsPost()
        {
            // The gate is the presence of the "HTTPS_POST" key, but the value compared is
            // HTTP_SERVICE_TYPE. That entry must therefore also be present whenever HTTPS_POST is,
            // or the indexer throws KeyNotFoundException.
            if ((UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("HTTPS_POST"))
                    && (UpdateDataCommon.mg_trRequest.msInternetMap["HTTP_SERVICE_TYPE"].CompareTo("HTTPS_POST") == 0))
            {
                return true;
            }
            return false;
        }

        /*	
        * returns if this is a get bytes transaction
        * */
        static bool isGetBytes()
        {
            if ((UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("HTTP_SERVICE_TYPE"))
                    && (UpdateDataCommon.mg_trRequest.msInternetMap["HTTP_SERVICE_TYPE"].CompareTo("GET_BYTES") == 0))
            {
                return true;
            }
            return false;
        }


        /*
        * set the request's accept header
        * */
        static void setAccept(HttpClient client)
        {
            if (UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("Accept"))
            {
                // The Accept value is parsed as a media type, and an invalid one throws
                // FormatException. Accept-Charset and Accept-Language are added only when an
                // Accept entry is present too.
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(UpdateDataCommon.mg_trRequest.msInternetMap["Accept"]));
                if ((UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("Accept-Charset"))
                        && (!client.DefaultRequestHeaders.Contains("Accept-Charset"))) {
                    client.DefaultRequestHeaders.Add("Accept-Charset", UpdateDataCommon.mg_trRequest.msInternetMap["Accept-Charset"]);
                }
                if ((UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("Accept-Language"))
                        && (!client.DefaultRequestHeaders.Contains("Accept-Language"))) {
                    client.DefaultRequestHeaders.Add("Accept-Language", UpdateDataCommon.mg_trRequest.msInternetMap["Accept-Language"]);
                }
            }
        }

        /*
        * set the request's if-modified-since header
        * */
        static void setIfModifiedSince(HttpClient client)
        {
            // The Contains check keeps the header from being added twice to the same client.
            if ((UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("If-Modified-Since"))
                    && (!client.DefaultRequestHeaders.Contains("If-Modified-Since"))) {
                client.DefaultRequestHeaders.Add("If-Modified-Since", UpdateDataCommon.mg_trRequest.msInternetMap["If-Modified-Since"]);
            }
        }

        /*
        * set the authorization
        * */
        static void setAuthorization(HttpClient client)
        {
            if (UpdateDataCommon.mg_trRequest.msInternetMap.ContainsKey("Authorization")) {
                // The map holds the bare token; the "Bearer" scheme is added here.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", UpdateDataCommon.mg_trRequest.msInternetMap["Authorization"]);
            }
        }

        /*
        * get the http request uri
        * */
        static string getCommonsGetRequestUri()
        {
            // This and the getters below use the indexer, so a missing key throws
            // KeyNotFoundException. The senders call them inside their try blocks, so that failure
            // ends in setTryTokenFail.
            return UpdateDataCommon.mg_trRequest.msInternetMap["GET"];
        }

        /*
        * get the http bytes GET request uri
        * */
        static string getCommonsGetBytesRequestUri()
        {
            return UpdateDataCommon.mg_trRequest.msInternetMap["GET_BYTES"];
        }

        /*
        * get the name of the incoming bytes
        * */
        static string getCommonsGetBytesName()
        {
            return UpdateDataCommon.mg_trRequest.msInternetMap["BYTES_NAME"];
        }

        /*
        * get the http put request uri
        * */
        static string getCommonsPutRequestUri()
        {
            return UpdateDataCommon.mg_trRequest.msInternetMap["PUT"];
        }

        /*
        * get the http post request uri
        * */
        static string getCommonsPostRequestUri()
        {
            return UpdateDataCommon.mg_trRequest.msInternetMap["POST"];
        }

        /*
        * get the https post request uri
        * */
        static string getCommonsHttpsPostRequestUri()
        {
            return UpdateDataCommon.mg_trRequest.msInternetMap["HTTPS_POST"];
        }

        /*
        * get the http content for a post
        * */
        static string getCommonsContentData()
        {
            return UpdateDataCommon.mg_trRequest.msInternetMap["HTTP_CONTENT"];
        }

        /*
        * get the content-type
        * */
        static string getCommonsContentType()
        {
            return UpdateDataCommon.mg_trRequest.msInternetMap["Content-Type"];
        }

        /*
        * set the try token fail flags from an exception
        * */
        static void setTryTokenFail(String sTagProcess, String sExceptionMessage)
        {
            // The error is always logged, but the flags change only during a token fetch. That
            // attempt is then marked as failed and signalled received, so the state waiting on the
            // response can go on.
            Logger.LogError(S_TAG, "{0} has encountered an error: {1}.", sTagProcess, sExceptionMessage);
            if (UpdateDataCommon.mg_bTryingToGetToken)
            {
                UpdateDataCommon.mg_bTryingToGetToken = false;
                UpdateDataCommon.mg_bFailedToGetToken = true;
                UpdateDataCommon.SetRequestReceived();
            }
        }

        /*
        * clear the try token fail flags
        * */
        static void clearTryToken()
        {
            // Ends a token attempt without marking it as failed, and signals received.
            if (UpdateDataCommon.mg_bTryingToGetToken)
            {
                UpdateDataCommon.mg_bTryingToGetToken = false;
                UpdateDataCommon.SetRequestReceived();
            }
        }

        /*
        * clear the request commons when getting the token failed
        * */
        static void clearUnneededRequestCommons()
        {
            if (UpdateDataCommon.mg_bFailedToGetToken)
            {
                // After a failed token fetch, the response is reset to an empty buffer with
                // bReturn false, size 0 and the command still set. mg_bFailedToGetToken itself
                // stays set.
                UpdateDataCommon.mg_nContentRequested = "";
                UpdateDataCommon.mg_trRequest.hrStaticResponse.sBuffer = null;
                UpdateDataCommon.mg_trRequest.hrStaticResponse.eCommand =(UpdateDataCommon.HTTP_COMMANDS) UpdateDataCommon.mg_trRequest.neRequestToSendCommand;
                UpdateDataCommon.mg_trRequest.hrStaticResponse.bReturn = false;
                UpdateDataCommon.mg_trRequest.hrStaticResponse.nContentSize = 0;
                UpdateDataCommon.mg_trRequest.sRequestRecieved = "";

                UpdateDataCommon.SetRequestReceived();
            }
        }

        /*
        * fill the request commons
        * */
        static bool fillRequestCommons()
        {
            // A body of "{}" has two characters and is copied. "" or "1" leaves hrStaticResponse
            // as it was, returns false and does not signal received from here.
            if ((UpdateDataCommon.mg_nContentRequested != null) && (UpdateDataCommon.mg_nContentRequested.Length >= 2))
            {
                UpdateDataCommon.mg_trRequest.hrStaticResponse.sBuffer = UpdateDataCommon.mg_nContentRequested;
                UpdateDataCommon.mg_trRequest.hrStaticResponse.eCommand = (UpdateDataCommon.HTTP_COMMANDS) UpdateDataCommon.mg_trRequest.neRequestToSendCommand;
                UpdateDataCommon.mg_trRequest.hrStaticResponse.bReturn = true;
                UpdateDataCommon.mg_trRequest.hrStaticResponse.nContentSize = UpdateDataCommon.mg_trRequest.nStaticContentLength;
                UpdateDataCommon.mg_trRequest.sRequestRecieved = UpdateDataCommon.mg_nContentRequested;

                UpdateDataCommon.SetRequestReceived();
                return true;
            }
            return false;
        }

        /*
        * fill the request commons
        * */
        static void fillBytesRequestCommons()
        {
            // The unconditional form of fillRequestCommons: it copies even an empty buffer and
            // always signals received.
            UpdateDataCommon.mg_trRequest.hrStaticResponse.sBuffer = UpdateDataCommon.mg_nContentRequested;
            UpdateDataCommon.mg_trRequest.hrStaticResponse.eCommand = (UpdateDataCommon.HTTP_COMMANDS) UpdateDataCommon.mg_trRequest.neRequestToSendCommand;
            UpdateDataCommon.mg_trRequest.hrStaticResponse.bReturn = true;
            UpdateDataCommon.mg_trRequest.hrStaticResponse.nContentSize = UpdateDataCommon.mg_trRequest.nStaticContentLength;
            UpdateDataCommon.mg_trRequest.sRequestRecieved = UpdateDataCommon.mg_nContentRequested;

            UpdateDataCommon.SetRequestReceived();
        }

        /*
        * set the content length of the request
        * */
        static void setCommonsContentLength(int nLength)
        {
            // Writes the same field as setCommonStaticContentLength.
            UpdateDataCommon.mg_trRequest.nStaticContentLength = nLength;
        }

        /*
        * clear the common string content
        * */
        static void clearCommonsContent()
        {
            // This must run before addCommonsContent, which appends; otherwise the previous
            // reply's text would stay in front of the new one.
            UpdateDataCommon.mg_nContentRequested = "";
        }

        /*
        * add content to the common request string
        * */
        static void addCommonsContent(string sContent)
        {
            if ((sContent != null) && (sContent.Length > 0))
            {
                // A null or empty string leaves the buffer unchanged.
                UpdateDataCommon.mg_nContentRequested += sContent;
            }
        }

        /*
        * get the size of the http content
        * */
        static int getCommonsContentLength()
        {
            // This counts characters of the text, not bytes. readCommonsResponse falls back to it
            // when the reply has no Content-Length, so "é", which is 2 bytes in UTF-8, counts as
            // 1.
            return UpdateDataCommon.mg_nContentRequested.Length;
        }

        /*
        * set the content length of the request
        * */
        static void setCommonStaticContentLength(int nLength)
        {
            UpdateDataCommon.mg_trRequest.nStaticContentLength = nLength;
        }

        /*
        * set the commons status code
        * */
        static void setCommonsStatusCode(HttpStatusCode hsCode)
        {
            // The status is stored apart from bReturn, which fillBytesRequestCommons sets to true
            // whatever the status, so the machine must check this code as well.
            UpdateDataCommon.mg_trRequest.hrStaticResponse.httpStatusCode = hsCode;
        }
    }
}
