/*
 * Exercises the site end to end over HTTP. Each test opens its own cookie-keeping client, signs in
 * or browses through Web Forms post-backs, and checks either the final path after redirects or
 * markers in the returned HTML. Database state is read back with the sqlite3 command-line tool
 * against the site's database file. The tests rely on seeded employees, their menu grants and the
 * site listening on port 8080.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

// Uses the running site (test.sh starts it on a fresh database) over HTTP, as a browser would.
public class SiteTests
{
    /// <summary>
    /// The path is resolved four parent steps up from the test binaries' folder.
    /// </summary>
    static readonly string Database = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory,
        "../../../../src/telretor_app/App_Data/CeaseFire.db"));

    /// <summary>
    /// A fresh cookie container per client makes each client its own browser with its own session;
    /// tests needing a signed-in state reuse one client.
    /// </summary>
    static HttpClient Browser() =>
        new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };

    static async Task<(string Path, string Html)> Get(HttpClient browser, string page)
    {
        var response = await browser.GetAsync(page);
        // HttpClient follows redirects, so this URI is the last hop's, which tells tests where
        // they ended up.
        return (response.RequestMessage!.RequestUri!.AbsolutePath, await response.Content.ReadAsStringAsync());
    }

    // A Web Forms post-back: the page's hidden fields sent back with the given ones.
    static async Task<(string Path, string Html)> PostBack(HttpClient browser, string page, params (string Name, string Value)[] fields)
    {
        // Scrapes hidden inputs such as view state; the pattern needs type, name, id and value in
        // exactly that order.
        var form = Regex.Matches(await browser.GetStringAsync(page), "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // A given field replaces a scraped one with the same name, or is added.
        foreach (var field in fields) form[field.Name] = field.Value;
        var response = await browser.PostAsync(page, new FormUrlEncodedContent(form));
        return (response.RequestMessage!.RequestUri!.AbsolutePath, await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Sending the button's name and value is what makes the server raise its click handler.
    /// </summary>
    static Task<(string Path, string Html)> SignIn(HttpClient browser, string loginID, string password) =>
        PostBack(browser, "LogIn.aspx", ("txtLoginID", loginID), ("txtPassword", password), ("btnLogIn", "Log In"));

    static string Employee(string loginID, string column)
    {
        // Passes the query as an argument and returns the trimmed output, such as 1 for a set
        // flag.
        var sqlite = Process.Start(new ProcessStartInfo("sqlite3", [Database, $"SELECT {column} FROM Employee WHERE LoginID = '{loginID}'"])
            { RedirectStandardOutput = true })!;
        // Reading all output before WaitForExit keeps the child from blocking on a full pipe.
        string value = sqlite.StandardOutput.ReadToEnd().Trim();
        sqlite.WaitForExit();
        return value;
    }

    [Fact]
    public async Task VisitorWithoutSessionIsSentToLogIn()
    {
        // Without a session cookie, the dashboard sends the client to the sign-in page.
        Assert.Equal("/LogIn.aspx", (await Get(Browser(), "Dashboard.aspx")).Path);
    }

    [Fact]
    public async Task SignInFillsSessionMarksItActiveAndOpensDashboard()
    {
        var browser = Browser();
        Assert.Equal("/Dashboard.aspx", (await SignIn(browser, "anita", "anita@123")).Path);
        Assert.Equal("1", Employee("anita", "IsActiveSession"));
        // The stored value must differ from the typed password, since it holds a hash.
        Assert.NotEqual("anita@123", Employee("anita", "Password"));
        // The same client keeps its session, so the root path also lands on the dashboard.
        Assert.Equal("/Dashboard.aspx", (await Get(browser, "/")).Path);
    }

    [Theory]
    [InlineData("anita", "", "Enter the login ID and the password.")]
    [InlineData("anita", "wrong", "Invalid login ID or password.")]
    public async Task RefusedSignInShowsErrorMessage(string loginID, string password, string message)
    {
        var (path, html) = await SignIn(Browser(), loginID, password);
        Assert.Equal("/LogIn.aspx", path);
        // The message must sit inside the error box, right after its close link.
        Assert.Matches($"<div id=\"Message1_MessageBox\" class=\"error\">\\s*<a id=\"Message1_CloseButton\" class=\"close\" onclick=\"[^\"]+\">&times;</a>\\s*{Regex.Escape(message)}", html);
    }

    [Fact]
    public async Task PostBackWithoutMessageShowsNoMessageBox()
    {
        // No button field is sent, so no click handler runs and no message box is rendered.
        var (_, html) = await PostBack(Browser(), "LogIn.aspx", ("txtLoginID", "anita"));
        Assert.DoesNotContain("Message1_MessageBox", html);
    }

    [Fact]
    public async Task HeaderShowsCompanyEmployeeProjectAndMenu()
    {
        var (_, html) = await SignIn(Browser(), "anita", "anita@123");
        Assert.Contains(">Telretor Fire Services</span>", html);
        Assert.Contains("class=\"avatar\">A</span>", html);
        Assert.Contains("<img id=\"LogInfo1_imgUser\" class=\"avatar\" src=\"images/employee/anita.jpg\" />", html);
        Assert.Contains(">Anita Rao</span>", html);
        Assert.Contains("title=\"Fire Safety Audit\" class=\"dropdown-toggle\">Fire</span>", html);
        Assert.Contains("<a class='dropdown-item' href='/Dashboard.aspx'>Dashboard </a> <a class='dropdown-item' href='/Dashboard.aspx?view=sites'>Sites </a></div>", html);
    }

    [Fact]
    public async Task SideMenuShowsCompanyLogoAndGrantedMenuOfTheProject()
    {
        var browser = Browser();
        var (_, html) = await SignIn(browser, "anita", "anita@123");
        Assert.Contains("<img src=\"images/logo/Telretor.jpg\"", html);
        Assert.Equal("image/jpeg", (await browser.GetAsync("images/logo/Telretor.jpg")).Content.Headers.ContentType?.MediaType);
        Assert.Contains("<a class='nav-link d-flex' href=./Dashboard.aspx><i class='material-icons'>dashboard</i><p>Dashboard</p></a>", html);
        Assert.Contains("href='#2' data-toggle='collapse' aria-expanded='false'><i class='material-icons'>perm_data_setting</i><p>Setup</p>", html);
        Assert.Contains("id='2'><div class='card card-body m-0 p-0'><ul class='nav flex-column flex-nowrap m-0'><li class='nav-item'><a class='nav-link d-flex m-0' href=../Dashboard.aspx?view=sites>Sites</a></li></ul>", html);
        // Menus not granted to this employee must be absent.
        Assert.DoesNotContain("Employees", html);
        Assert.DoesNotContain("Team", html);
    }

    [Fact]
    public async Task CompanyWithoutLogoGetsDefaultLogo()
    {
        var browser = Browser();
        var (_, html) = await SignIn(browser, "ravi", "ravi@123");
        Assert.Contains("<img src=\"images/logo/CeaseFireLogo.jpg\"", html);
        Assert.Equal("image/jpeg", (await browser.GetAsync("images/logo/CeaseFireLogo.jpg")).Content.Headers.ContentType?.MediaType);
        Assert.Contains("<i class='material-icons'>people</i><p>Team</p>", html);
        // An employee without a photo gets an empty image source.
        Assert.Contains("<img id=\"LogInfo1_imgUser\" class=\"avatar\" src=\"\" />", html);
    }

    [Fact]
    public async Task LogOutEndsActiveSessionAndClosesDashboard()
    {
        var browser = Browser();
        await SignIn(browser, "anita", "anita@123");
        // Setting __EVENTTARGET to the link's unique ID raises its server-side click in a
        // post-back.
        Assert.Equal("/LogIn.aspx", (await PostBack(browser, "Dashboard.aspx", ("__EVENTTARGET", "LogInfo1$lnkLogOut"))).Path);
        Assert.Equal("0", Employee("anita", "IsActiveSession"));
        // After log-out, the session no longer admits the dashboard.
        Assert.Equal("/LogIn.aspx", (await Get(browser, "Dashboard.aspx")).Path);
    }

    [Fact]
    public async Task DashboardHasFooter()
    {
        var (_, html) = await SignIn(Browser(), "ravi", "ravi@123");
        Assert.Contains("<footer class=\"footer\">&copy; CeaseFire</footer>", html);
    }
}
