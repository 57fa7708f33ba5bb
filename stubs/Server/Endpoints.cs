// Part of GalreNix.Server, the stand-in for the company back end (Program.cs): the login form, the
// token and the /API requests, each client's rows kept apart.
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalreNix.Server
{
    /// <summary>
    /// The requests the client makes: the login form, the token, and the /API tables. Handlers
    /// leave "user", "rowsIn" and "rowsOut" in HttpContext.Items for the request log.
    /// </summary>
    public class Endpoints
    {
        static readonly JsonSerializerSettings s_Json = new JsonSerializerSettings
        {
            // The client reads the login reply only once the characters received reach
            // Content-Length, so every body is kept ASCII.
            StringEscapeHandling = StringEscapeHandling.EscapeNonAscii,
        };

        readonly TableStore m_Store;
        readonly AccountStore m_Accounts;
        readonly TokenStore m_Tokens;
        readonly string m_sImageDir;

        public Endpoints(TableStore store, AccountStore accounts, TokenStore tokens, string sImageDir)
        {
            m_Store = store;
            m_Accounts = accounts;
            m_Tokens = tokens;
            m_sImageDir = sImageDir;
        }

        public void Map(WebApplication app)
        {
            app.MapGet("/", Home);
            app.MapPost("/Auth/WebServices/AuthLogin.asmx/UserLoginNEW", Login);
            app.MapPost("/token", Token);
            app.MapPost("/API/ImageDocument/FtpImageUpload", ImageUpload);
            app.MapGet("/API/{**path}", Get);
            app.MapMethods("/API/{**path}", new[] { "PUT", "POST" }, Put);
        }

        Task Home(HttpContext ctx)
        {
            return WriteText(ctx, 200, "GalreNix.Server: tables with rows: " + string.Join(", ", m_Store.TableNamesWithRows()));
        }

        /// <summary>
        /// POST /Auth/WebServices/AuthLogin.asmx/UserLoginNEW: 400 for a wrong user or password,
        /// otherwise the user's profile. IsProgramIdMatched is "1" when the post comes from another
        /// install than the one remembered for the user (AccountStore.IsOtherInstall): the login
        /// then warns and confirms, CheckProgramIdFromUserManagment drops the device's data. The
        /// post that names two program ids (CheckForMultipleDeviceLogin) asks the other way round:
        /// "1" keeps the device's updates on.
        /// </summary>
        async Task Login(HttpContext ctx)
        {
            FormBody form = new FormBody(await ReadBody(ctx));
            Account a = m_Accounts.Check(form.First("UserName"), form.First("Password"));
            if (a == null)
            {
                ctx.Items["user"] = form.FirstDecoded("UserName");
                await WriteText(ctx, 400, "Invalid Username and/or Password");
                return;
            }
            ctx.Items["user"] = a.UserName;
            string sDeviceName = (form.FirstDecoded("DeviceName") ?? "").Trim();
            string sConfirmed = (form.First("IsProgramIdConfirmed") ?? "0").Trim();
            List<string> lstProgramIds = form.AllDecoded("RequestedProgramId");
            bool bOtherInstall = m_Accounts.IsOtherInstall(a.UserName, sDeviceName, lstProgramIds, sConfirmed == "1");
            int nPort = ctx.Request.Host.Port ?? ctx.Connection.LocalPort;
            Authenticates reply = new Authenticates
            {
                Display_Name = a.Display_Name,
                Email = a.Email,
                UserName = a.UserName,
                Company_Name = a.Company_Name,
                Role = a.Role,
                ClientID = a.ClientID,
                TeamMemberID = a.TeamMemberID,
                FTPH = "",
                FTPU = "",
                FTPP = "",
                FTPPORT = "",
                AccType = a.AccType,
                RoleForApp = a.RoleForApp,
                Subscription_Plan = a.Subscription_Plan,
                IsClient = a.IsClient,
                IsTeamMember = a.IsTeamMember,
                IsEmailConfirm = a.IsEmailConfirm,
                IsAuthenticated = a.IsAuthenticated,
                Response = "Success",
                ConnectionString = "",
                // The client uses http only for a name that contains "localhost".
                ServerName = "localhost:" + nPort.ToString(CultureInfo.InvariantCulture),
                AddPermission = a.AddPermission,
                EditPermission = a.EditPermission,
                SFATemplate = a.SFATemplate,
                MemberId = a.TeamMemberID,
                MobilePhone = a.MobilePhone,
                BusinessPhone = a.BusinessPhone,
                RequestedProgramId = (form.First("RequestedProgramId") ?? "").Trim(),
                DeviceName = form.FirstDecoded("DeviceName"),
                AppVersion = form.FirstDecoded("AppVersion"),
                IsProgramIdConfirmed = sConfirmed,
                IsProgramIdMatched = (bOtherInstall != lstProgramIds.Count > 1) ? "1" : "0",
            };
            await WriteJson(ctx, 200, reply);
        }

        /// <summary>POST /token with grant_type=password&amp;username=..&amp;password=..</summary>
        async Task Token(HttpContext ctx)
        {
            FormBody form = new FormBody(await ReadBody(ctx));
            ctx.Items["user"] = form.FirstDecoded("username");
            if (form.FirstDecoded("grant_type") != "password")
            {
                await WriteJson(ctx, 400, new { error = "unsupported_grant_type" });
                return;
            }
            Account a = m_Accounts.Check(form.First("username"), form.First("password"));
            if (a == null)
            {
                await WriteJson(ctx, 400, new { error = "invalid_grant", error_description = "The user name or password is incorrect." });
                return;
            }
            ctx.Items["user"] = a.UserName;
            await WriteJson(ctx, 200, new
            {
                access_token = m_Tokens.Issue(a),
                token_type = "bearer",
                expires_in = TokenStore.EXPIRES_IN_SECONDS,
                userName = a.UserName,
            });
        }

        /// <summary>
        /// GET /API/{api}: the rows, only those updated at or after If-Modified-Since when it is
        /// sent. GET /API/{api}/GetAllItems: every row. GET /API/{api}/{id}: one row.
        /// </summary>
        async Task Get(HttpContext ctx)
        {
            string[] asSegments = Segments(ctx);
            bool bAll = asSegments.Length >= 2 && string.Equals(asSegments[^1], "GetAllItems", StringComparison.OrdinalIgnoreCase);
            (string sTable, string sId) = bAll ? (TableNames.Resolve(asSegments[^2]), null) : TableAndId(asSegments);
            if (sTable == null)
            {
                await WriteText(ctx, 404, "Unknown table");
                return;
            }
            List<JObject> lstRows = Visible((Account)ctx.Items["account"], sTable, m_Store.GetRows(sTable));
            if (sId != null)
            {
                JObject joRow = lstRows.FirstOrDefault(r => string.Equals(TableStore.KeyOf(r), sId, StringComparison.OrdinalIgnoreCase));
                ctx.Items["rowsOut"] = joRow == null ? 0 : 1;
                await (joRow == null ? WriteText(ctx, 404, "No such row") : WriteJson(ctx, 200, joRow));
                return;
            }
            string sSince = ctx.Request.Headers.IfModifiedSince;
            if (!bAll && TryParseHttpDate(sSince, out DateTime dtSince))
            {
                ctx.Items["since"] = dtSince.ToString(TableStore.DATE_FORMAT, CultureInfo.InvariantCulture);
                // A row without a readable Updated can't be shown to be old, so it is sent.
                lstRows = lstRows.Where(r => !(TableStore.UpdatedOf(r) < dtSince)).ToList();
            }
            ctx.Items["rowsOut"] = lstRows.Count;
            await WriteJson(ctx, 200, lstRows);
        }

        /// <summary>
        /// PUT /API/{api}/{id}/bulkUpdate with a JSON array of rows: stores them and answers the
        /// accepted Ids. PUT or POST /API/{api}[/{id}] with one row: stores it and answers it.
        /// </summary>
        async Task Put(HttpContext ctx)
        {
            string[] asSegments = Segments(ctx);
            bool bBulk = asSegments.Length >= 3 && string.Equals(asSegments[^1], "bulkUpdate", StringComparison.OrdinalIgnoreCase);
            (string sTable, string sId) = bBulk ? (TableNames.Resolve(asSegments[^3]), null) : TableAndId(asSegments);
            if (sTable == null)
            {
                await WriteText(ctx, 404, "Unknown table");
                return;
            }
            string sBody = await ReadBody(ctx);
            JToken jtBody;
            try
            {
                jtBody = string.IsNullOrWhiteSpace(sBody) ? new JArray() : JToken.Parse(sBody);
            }
            catch (JsonException)
            {
                await WriteText(ctx, 400, "The body is not JSON");
                return;
            }
            List<JObject> lstIn = jtBody is JArray ja ? ja.OfType<JObject>().ToList()
                : jtBody is JObject jo ? new List<JObject> { jo } : new List<JObject>();
            if (sId != null && lstIn.Count == 1 && TableStore.KeyOf(lstIn[0]) == null)
            {
                lstIn[0]["Id"] = sId;
            }
            ctx.Items["rowsIn"] = lstIn.Count;
            // A client's users write only that client's rows, and a new row is their client's.
            Account a = (Account)ctx.Items["account"];
            List<JObject> lstOthers = m_Store.GetRows(sTable).Where(r => ClientOf(sTable, r) != a.ClientID).ToList();
            lstIn = lstIn.Where(r => !lstOthers.Any(o => string.Equals(TableStore.KeyOf(o), TableStore.KeyOf(r), StringComparison.OrdinalIgnoreCase))).ToList();
            if (lstIn.Count == 0 && (int)ctx.Items["rowsIn"] > 0)
            {
                await WriteText(ctx, 403, "Another client's rows");
                return;
            }
            lstIn.ForEach(r => r[ClientField(sTable)] = a.ClientID);
            List<JObject> lstStored = m_Store.Upsert(sTable, lstIn);
            ctx.Items["rowsOut"] = lstStored.Count;
            if (bBulk)
            {
                await WriteJson(ctx, 200, lstStored.Select(r => r.GetValue("Id", StringComparison.OrdinalIgnoreCase)).ToList());
            }
            else if (jtBody is JArray)
            {
                await WriteJson(ctx, 200, lstStored);
            }
            else if (lstStored.Count == 1)
            {
                await WriteJson(ctx, 200, lstStored[0]);
            }
            else
            {
                await WriteText(ctx, 400, "The row has no Id");
            }
        }

        /// <summary>
        /// POST /API/ImageDocument/FtpImageUpload, multipart: each part with a file name is saved
        /// in the images folder. Answers the names saved.
        /// </summary>
        async Task ImageUpload(HttpContext ctx)
        {
            List<string> lstSaved = new List<string>();
            string sBoundary = MediaTypeHeaderValue.TryParse(ctx.Request.ContentType, out MediaTypeHeaderValue mt)
                ? HeaderUtilities.RemoveQuotes(mt.Boundary).Value : null;
            if (string.IsNullOrEmpty(sBoundary))
            {
                await WriteText(ctx, 400, "Expected a multipart body");
                return;
            }
            Directory.CreateDirectory(m_sImageDir);
            MultipartReader reader = new MultipartReader(sBoundary, ctx.Request.Body);
            MultipartSection section;
            while ((section = await reader.ReadNextSectionAsync()) != null)
            {
                if (!ContentDispositionHeaderValue.TryParse(section.ContentDisposition, out ContentDispositionHeaderValue cd))
                {
                    continue;
                }
                string sName = Path.GetFileName(HeaderUtilities.RemoveQuotes(cd.FileNameStar.HasValue ? cd.FileNameStar : cd.FileName).Value ?? "");
                if (string.IsNullOrEmpty(sName))
                {
                    continue;
                }
                using (FileStream fs = File.Create(Path.Combine(m_sImageDir, sName)))
                {
                    await section.Body.CopyToAsync(fs);
                }
                lstSaved.Add(sName);
            }
            ctx.Items["rowsIn"] = lstSaved.Count;
            await WriteJson(ctx, 200, lstSaved);
        }

        /// <summary>
        /// The client of the rows that name none: the seed data's. Every other row is the client's
        /// that its ClientId names (Client_Id in User_Roles).
        /// </summary>
        const string SEED_CLIENT_ID = "1001";

        static string ClientField(string sTable)
        {
            return sTable == "User_Roles" ? "Client_Id" : "ClientId";
        }

        static string ClientOf(string sTable, JObject joRow)
        {
            string sClient = joRow[ClientField(sTable)]?.ToString();
            return string.IsNullOrEmpty(sClient) ? SEED_CLIENT_ID : sClient;
        }

        /// <summary>
        /// The rows of the signed-in user's client. The layout tables' seed rows (captions of the
        /// menu, buttons and grid columns, no ClientId) are every client's.
        /// </summary>
        static List<JObject> Visible(Account a, string sTable, List<JObject> lstRows)
        {
            return lstRows.Where(r => ClientOf(sTable, r) == a.ClientID || sTable.StartsWith("Master") && r["ClientId"] == null).ToList();
        }

        static string[] Segments(HttpContext ctx)
        {
            string sPath = ctx.Request.RouteValues["path"] as string ?? "";
            return sPath.Split('/', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The table and row id of /API/{api} or /API/{api}/{id}. An api name with a path
        /// ("Warehouse/AccountInventories") counts by its last segment, so a last segment that is a
        /// known table name is the table, and otherwise it is the row id.
        /// </summary>
        static (string, string) TableAndId(string[] asSegments)
        {
            if (asSegments.Length == 0)
            {
                return (null, null);
            }
            if (asSegments.Length == 1 || TableNames.IsKnown(asSegments[^1]))
            {
                return (TableNames.Resolve(asSegments[^1]), null);
            }
            return (TableNames.Resolve(asSegments[^2]), asSegments[^1]);
        }

        /// <summary>
        /// Reads the client's "ddd, dd MMM yyyy HH:mm:ss zzzz" (e.g. "Mon, 05 Jan 2026 08:00:00
        /// +00:00"), RFC 1123 and most other date forms; a date without a zone is UTC.
        /// </summary>
        public static bool TryParseHttpDate(string sDate, out DateTime dtUtc)
        {
            dtUtc = default;
            if (string.IsNullOrWhiteSpace(sDate))
            {
                return false;
            }
            string[] asFormats = { "ddd, dd MMM yyyy HH:mm:ss zzz", "ddd, d MMM yyyy H:m:s zzz", "r", "ddd, d MMM yyyy H:m:s 'GMT'" };
            DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AssumeUniversal;
            if (DateTimeOffset.TryParseExact(sDate.Trim(), asFormats, CultureInfo.InvariantCulture, styles, out DateTimeOffset dto)
                || DateTimeOffset.TryParse(sDate.Trim(), CultureInfo.InvariantCulture, styles, out dto))
            {
                dtUtc = dto.UtcDateTime;
                return true;
            }
            return false;
        }

        static async Task<string> ReadBody(HttpContext ctx)
        {
            using (StreamReader sr = new StreamReader(ctx.Request.Body, Encoding.UTF8))
            {
                return await sr.ReadToEndAsync();
            }
        }

        static Task WriteJson(HttpContext ctx, int nStatus, object oValue)
        {
            return WriteBody(ctx, nStatus, "application/json; charset=utf-8", JsonConvert.SerializeObject(oValue, s_Json));
        }

        static Task WriteText(HttpContext ctx, int nStatus, string sText)
        {
            return WriteBody(ctx, nStatus, "text/plain; charset=utf-8", sText);
        }

        static async Task WriteBody(HttpContext ctx, int nStatus, string sContentType, string sBody)
        {
            byte[] abBody = Encoding.UTF8.GetBytes(sBody);
            ctx.Response.StatusCode = nStatus;
            ctx.Response.ContentType = sContentType;
            ctx.Response.ContentLength = abBody.Length;
            await ctx.Response.Body.WriteAsync(abBody);
        }
    }
}
