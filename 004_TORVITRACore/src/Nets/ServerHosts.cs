using System.Net;

namespace TORVITRA.Core.Nets;

/// <summary>
/// Where the servers that the code calls by a fixed name (the SMS gateways, NTP, ...) are reached. The setting is the
/// environment variable TORVITRA_SERVERHOSTS, "name=address;name=address", e.g.
/// "smscenter.gr=http://127.0.0.1:8080;pool.ntp.org=127.0.0.1:12300": a web address sends the requests for the name
/// there (path and query kept), a host[:port] is where a plain socket goes. A name the setting does not hold is
/// reached as named.
/// </summary>
public static class ServerHosts
{
    public const string SettingName = "TORVITRA_SERVERHOSTS";

    /// <summary>
    /// The setting, read anew on each call, so a change is seen at once.
    /// </summary>
    public static Dictionary<string, string> Map =>
        (Environment.GetEnvironmentVariable(SettingName) ?? "")
            .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Split(new[] { '=' }, 2))
            .Where(x => x.Length == 2 && x[0].Trim().Length > 0 && x[1].Trim().Length > 0)
            .GroupBy(x => x[0].Trim(), StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.Last()[1].Trim(), StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The address the setting gives the name, else the name itself.
    /// </summary>
    public static string Address(string name) => name != null && Map.TryGetValue(name, out var address) ? address : name;

    /// <summary>
    /// The web address with its host swapped for the web address the setting gives that host (path and query
    /// kept), else as given. For clients that don't go through WebRequest.Create (HttpClient under Mono).
    /// </summary>
    public static string Url(string url)
    {
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri)) return url;
        var address = Address(uri.Host);
        if (!IsUrl(address)) return url;

        var to = new Uri(address);
        return new UriBuilder(uri)
        {
            Scheme = to.Scheme,
            Host = to.Host,
            Port = to.Port,
            Path = to.AbsolutePath.TrimEnd('/') + uri.AbsolutePath
        }.Uri.ToString();
    }

    /// <summary>
    /// Sends the web requests (WebRequest.Create) for each name the setting points at a web address to that
    /// address. Made at the program's start (AppsPreparation); called again after the setting gains a name.
    /// </summary>
    public static void Apply()
    {
        foreach (var name in Map.Where(x => IsUrl(x.Value)).Select(x => x.Key))
        {
            // A prefix already registered is kept: the redirector reads the setting on each request.
            WebRequest.RegisterPrefix("http://" + name + "/", Redirector);
            WebRequest.RegisterPrefix("https://" + name + "/", Redirector);
        }
    }

    private static readonly RequestRedirector Redirector = new();

    private static bool IsUrl(string address) =>
        Uri.TryCreate(address, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);

    /// <summary>
    /// Makes the framework's own request for the address the setting gives the host.
    /// </summary>
    private sealed class RequestRedirector : IWebRequestCreate
    {
        public WebRequest Create(Uri uri)
        {
            var address = Address(uri.Host);
            if (!IsUrl(address))
                return WebRequest.CreateDefault(uri);

            var to = new Uri(address);
            var redirected = new UriBuilder(uri)
            {
                Scheme = to.Scheme,
                Host = to.Host,
                Port = to.Port,
                Path = to.AbsolutePath.TrimEnd('/') + uri.AbsolutePath
            };
            return WebRequest.CreateDefault(redirected.Uri);
        }
    }
}
