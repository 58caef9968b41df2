/*
 * Provides the helpers every test class uses. Site stands for one browser, and Db reaches the
 * database directly through the DataConnString connection string. Get and Post both go through
 * Send, which stores the response and scrapes the page's inputs and selects into form (what the
 * next Post resends) and shown (what Field reports). A Post therefore must follow a request for
 * the same page. Parallel runs are turned off for the assembly, since the tests empty and refill
 * the same tables.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dorronia.Tests
{
    /// <summary>
    /// Drives the running site as a browser does: keeps the cookies and posts the last page's
    /// form back with its hidden, text and selected values.
    /// </summary>
    public class Site
    {
        /// <summary>
        /// Every request goes to this address, so the site must already be running there.
        /// </summary>
        public const string Root = "http://127.0.0.1:8080/";
        /// <summary>
        /// Each Site keeps its own cookies, so its session persists across requests. Redirects are
        /// not followed, so they show up as a status code and Location.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler
            { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        public HttpResponseMessage Response;
        public string Html = "";
        /// <summary>
        /// The last URL requested by Get. Every Post goes back to it.
        /// </summary>
        string page;
        readonly Dictionary<string, string> form = new Dictionary<string, string>();
        readonly Dictionary<string, string> shown = new Dictionary<string, string>();

        /// <summary>
        /// Gives "" when there is no Location header, so EndsWith checks fail instead of throwing.
        /// </summary>
        public string Location { get { return Response.Headers.Location == null ? "" : Response.Headers.Location.ToString(); } }

        public string Get(string url)
        {
            page = url;
            return Send(new HttpRequestMessage(HttpMethod.Get, Root + url));
        }

        public string Post(params string[] nameValues)
        {
            var fields = new Dictionary<string, string>(form);
            // Arguments are name/value pairs: the scraped fields are copied first, then given
            // names override them or add new ones. An odd count runs past the end of the array.
            for (int i = 0; i < nameValues.Length; i += 2) fields[nameValues[i]] = nameValues[i + 1];
            return Send(new HttpRequestMessage(HttpMethod.Post, Root + page) { Content = new FormUrlEncodedContent(fields) });
        }

        /// <summary>Opens the page and presses its Save button with these fields.</summary>
        public string Save(string url, params string[] nameValues)
        {
            Get(url);
            // The Save button pair is appended last, so it wins over any btnSave in the arguments.
            var fields = new List<string>(nameValues) { "btnSave", "Save" };
            return Post(fields.ToArray());
        }

        /// <summary>The value a text box shows, or the text of a list's selected item.</summary>
        public string Field(string name)
        {
            // Throws KeyNotFoundException when the last page had no such field.
            return shown[name];
        }

        string Send(HttpRequestMessage request)
        {
            // Blocks on the async calls, so every request finishes before the test goes on.
            Response = client.SendAsync(request).Result;
            Html = Response.Content.ReadAsStringAsync().Result;
            // Cleared on every response, so fields never leak from an earlier page. A CSV or
            // redirect response leaves both dictionaries empty.
            form.Clear(); shown.Clear();
            foreach (Match input in Regex.Matches(Html, "<input ([^>]*)>"))
            {
                string type = Attr(input.Value, "type"), name = Attr(input.Value, "name");
                // Only text, hidden and password inputs are kept, so buttons, checkboxes and
                // radios must be passed to Post by the test.
                if (name != null && (type == "text" || type == "hidden" || type == "password"))
                    form[name] = shown[name] = Attr(input.Value, "value") ?? "";
            }
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            {
                // The selected option wins; otherwise the first option is used, which a browser
                // submits for a single select. The pattern expects attributes in exactly this
                // order.
                Match option = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\">([^<]*)<");
                if (!option.Success) option = Regex.Match(select.Value, "<option value=\"([^\"]*)\">([^<]*)<");
                // form gets the option value and shown gets its text. With no option found, both
                // are empty.
                form[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
                shown[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[2].Value);
            }
            return Html;
        }

        static string Attr(string tag, string name)
        {
            // Example: for value="x &amp; y" it returns "x & y". The leading space keeps the name
            // from matching the tail of a longer attribute name.
            Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        public bool Alerted(string message)
        {
            // Checks for the alert script text that the pages write into their HTML.
            return Html.Contains("alert('" + message + "')");
        }

        /// <summary>A browser signed in as the clerk, a user_master row made here.</summary>
        public static Site SignedIn(string password = "clerk-pass")
        {
            // replace into creates or overwrites the clerk row, so the given password holds
            // whatever earlier tests stored.
            Db.Run("replace into user_master (user_id, password, name, role, email_id) values (@p0, @p1, @p2, @p3, @p4)",
                "clerk", password, "Test Clerk", "clerk", "clerk@school.example");
            var site = new Site();
            site.Get("Account/Login.aspx");
            site.Post("txtUserName", "clerk", "txtUserPass", password, "cmdLogin", "Sign in");
            return site;
        }

        /// <summary>
        /// The message holding this text in the SMTP stand-in's log, which scripts/start.sh keeps
        /// in the run folder.
        /// </summary>
        public static string Mail(string text)
        {
            // The path climbs five folders up from the test output directory.
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../run/smtp.log"));
            // Uses the last match so the newest message wins. The message is cut from the "MESSAGE
            // FOLLOWS" marker before the match to the next "END MESSAGE".
            int at = log.LastIndexOf(text);
            Assert.True(at >= 0, "no mail holds " + text);
            int start = log.LastIndexOf("MESSAGE FOLLOWS", at);
            return log.Substring(start, log.IndexOf("END MESSAGE", at) - start);
        }
    }

    /// <summary>Reads and sets the test database directly, with the values as parameters.</summary>
    public static class Db
    {
        static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
        {
            var command = new MySqlCommand(sql, connection);
            // Values are bound in order as @p0, @p1 and so on, so the SQL must use those names.
            for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
            return command;
        }

        public static int Run(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["DataConnString"].ConnectionString))
            {
                connection.Open();
                // Returns the affected row count; the using block closes the connection.
                return Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        public static DataRow Row(string table, string slno)
        {
            // Returns the first matching row and throws if there is none.
            return Select("select * from " + table + " where slno = @p0", slno).Rows[0];
        }

        public static DataTable Select(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["DataConnString"].ConnectionString))
            {
                var table = new DataTable();
                // Fill opens and closes the connection itself, so no explicit Open is needed.
                new MySqlDataAdapter(Command(connection, sql, values)).Fill(table);
                return table;
            }
        }
    }
}
