// GalreNix.Server: a replacement of the company back end that the GalreNix client talks to. It
// serves the login service, the bearer token and the /API tables, keeping the rows in JSON files.
//
//   dotnet run --project stubs/Server -- --port 5000 [--data DIR]
//   dotnet run --project stubs/Server -- --urls http://127.0.0.1:5000 [--data DIR]
//
// Without --port or --urls it listens on http://127.0.0.1:5000. The data folder defaults to
// "Data" beside the binaries; it is filled from Seed/*.json and Accounts.json on first start.
using System.Globalization;
using GalreNix.Server;

string sDataDir = null;
string sPort = null;
bool bUrls = false;
List<string> lstHostArgs = new List<string>();
for (int i = 0; i < args.Length; i++)
{
    string sArg = args[i];
    if (sArg == "--data" && i + 1 < args.Length)
    {
        sDataDir = args[++i];
    }
    else if (sArg.StartsWith("--data=", StringComparison.Ordinal))
    {
        sDataDir = sArg.Substring("--data=".Length);
    }
    else if (sArg == "--port" && i + 1 < args.Length)
    {
        sPort = args[++i];
    }
    else if (sArg.StartsWith("--port=", StringComparison.Ordinal))
    {
        sPort = sArg.Substring("--port=".Length);
    }
    else
    {
        bUrls |= sArg == "--urls" || sArg.StartsWith("--urls=", StringComparison.Ordinal);
        lstHostArgs.Add(sArg);
    }
}

string sBaseDir = AppContext.BaseDirectory;
sDataDir = Path.GetFullPath(sDataDir ?? Path.Combine(sBaseDir, "Data"));

WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions
{
    Args = lstHostArgs.ToArray(),
    ContentRootPath = sBaseDir,
});
builder.Logging.ClearProviders();
builder.Logging.AddSimpleConsole();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
if (!bUrls)
{
    builder.WebHost.UseUrls("http://127.0.0.1:" + (sPort ?? "5000"));
}

TableStore store = new TableStore(sDataDir, Path.Combine(sBaseDir, "Seed"));
AccountStore accounts = new AccountStore(sDataDir, Path.Combine(sBaseDir, "Accounts.json"));
TokenStore tokens = new TokenStore();

WebApplication app = builder.Build();

// One line per request: method, path, user, status, rows received and rows sent.
app.Use(async (ctx, next) =>
{
    try
    {
        await next(ctx);
    }
    finally
    {
        string sSince = ctx.Items["since"] is string s ? " since=" + s : "";
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-ddTHH:mm:ss} {1} {2} user={3} status={4} in={5} out={6}{7}",
            DateTime.UtcNow, ctx.Request.Method, ctx.Request.Path + ctx.Request.QueryString, ctx.Items["user"] ?? "-",
            ctx.Response.StatusCode, ctx.Items["rowsIn"] ?? 0, ctx.Items["rowsOut"] ?? 0, sSince));
    }
});

// Every /API call needs "Authorization: Bearer <token from /token>".
app.Use(async (ctx, next) =>
{
    if (ctx.Request.Path.StartsWithSegments("/API", StringComparison.OrdinalIgnoreCase))
    {
        Account a = tokens.FromHeader(ctx.Request.Headers.Authorization);
        if (a == null)
        {
            ctx.Response.StatusCode = StatusCodes.Status401Unauthorized;
            return;
        }
        ctx.Items["account"] = a;
        ctx.Items["user"] = a.UserName;
    }
    await next(ctx);
});

new Endpoints(store, accounts, tokens, Path.Combine(sDataDir, "images")).Map(app);

app.Lifetime.ApplicationStarted.Register(() =>
    Console.WriteLine("GalreNix.Server listening on " + string.Join(", ", app.Urls) + ", data in " + sDataDir));

app.Run();
