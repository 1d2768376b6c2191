/*
 * Test fixture that runs the site from a fresh temporary copy of src and talks to it over HTTP.
 * The constructor removes any copied database, starts run.sh on two free ports and polls until a
 * page answers. Html holds the last page, which Form, Post and IdOf read. Dispose stops the
 * processes and deletes the copy.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

/// <summary>The site started by run.sh on a scratch copy of the built src/, used as a browser would.</summary>
public sealed class Site : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "room-" + Guid.NewGuid().ToString("N"));
    public string Html = "";
    readonly Process run;
    readonly HttpClient http = new HttpClient();

    public Site()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "run.sh"))) root = Path.GetDirectoryName(root)!;
        Process.Start("cp", new[] { "-r", Path.Combine(root, "src"), Dir })!.WaitForExit();
        // This lets the site start from an empty database, so SqlHelper runs the schema script;
        // File.Delete does nothing if the file is absent.
        File.Delete(Path.Combine(Dir, "App_Data", "Room.db"));
        var start = new ProcessStartInfo("bash", new[] { Path.Combine(root, "run.sh"), Dir });
        start.Environment["PORT"] = FreePort().ToString();
        start.Environment["FCGI_PORT"] = FreePort().ToString();
        http.BaseAddress = new Uri("http://127.0.0.1:" + start.Environment["PORT"] + "/");
        run = Process.Start(start)!;
        // The filter lets 240 failures each wait 500 ms, about two minutes; the next failure
        // escapes and fails the fixture.
        for (int i = 0; ; i++)
        {
            try { Get("RoomGuid.aspx"); return; }
            catch (Exception) when (i < 240) { Thread.Sleep(500); }
        }
    }

    /// <summary>
    /// Port 0 makes the OS pick an unused port, which is read and then released for run.sh.
    /// </summary>
    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public string Get(string path) => Html = http.GetStringAsync(path).Result;

    /// <summary>Posts the last page's form with what it shows, the given name/value pairs in place of their names.</summary>
    public string Post(params string[] fields)
    {
        var given = new List<KeyValuePair<string, string>>();
        for (int i = 0; i < fields.Length; i += 2) given.Add(new(fields[i], fields[i + 1]));
        // Every given name replaces the form's value of that name, and repeated given names are
        // all sent, so two Item pairs tick two rows.
        var form = Form().Where(f => !given.Any(g => g.Key == f.Key)).Concat(given);
        string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
        var response = http.PostAsync(action, new FormUrlEncodedContent(form)).Result;
        response.EnsureSuccessStatusCode();
        return Html = response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>The values the last page's form shows: text, hidden and ticked inputs, selects and text areas.</summary>
    public Dictionary<string, string> Form()
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input( [^>]*)>|<select name=\"(\\w+)\"(.*?)</select>|<textarea[^>]* name=\"(\\w+)\"[^>]*>\r?\n?(.*?)</textarea>", RegexOptions.Singleline))
        {
            // Text and hidden inputs, plus checked boxes or radios, are sent; a checked box
            // without a value sends "on". Buttons and unchecked boxes are left out, so Post must
            // name the button.
            string a = m.Groups[1].Value, type = Attr(a, "type");
            if (type == "text" || type == "hidden" || a.Contains("checked=\"checked\""))
                form[Attr(a, "name")] = a.Contains("value=\"") ? Attr(a, "value") : type == "checkbox" ? "on" : "";
            else if (m.Groups[2].Success && m.Groups[3].Value.Contains("<option"))
            {
                // A select sends its selected option, or its first option if none is selected.
                var options = Regex.Matches(m.Groups[3].Value, "<option[^>]*");
                form[m.Groups[2].Value] = Attr((options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options[0]).Value, "value");
            }
            else if (m.Groups[4].Success)
                form[m.Groups[4].Value] = WebUtility.HtmlDecode(m.Groups[5].Value);
        }
        return form;
    }

    /// <summary>
    /// The leading space stops a match inside a longer attribute name; a missing attribute gives
    /// empty text.
    /// </summary>
    static string Attr(string tag, string name) => WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);

    /// <summary>The id of the listed row whose second cell is the given text.</summary>
    public int IdOf(string name) => int.Parse(Regex.Match(Html, "<td>(\\d+)</td><td>" + Regex.Escape(name) + "</td>").Groups[1].Value);

    public void Sql(string sql) => Process.Start("sqlite3", new[] { Path.Combine(Dir, "App_Data", "Room.db"), sql })!.WaitForExit();

    public void Dispose()
    {
        // Kills the whole process tree started by run.sh, not just bash.
        run.Kill(true);
        run.WaitForExit();
        Directory.Delete(Dir, true);
    }
}
