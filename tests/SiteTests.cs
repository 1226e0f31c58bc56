using MiniExcelLibs;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Runs against the started site (./test.sh starts it).</summary>
public class SiteTests
{
    const string City = "ctl00$MainContent$lbCiudades";
    const string Message = "Debe seleccionar almenos algún Team para generar el informe";
    /// <summary>
    /// Redirects are not followed so that the switch-view test can read the 302 Location header.
    /// The handler's default cookie container carries the view cookie between requests.
    /// </summary>
    readonly HttpClient client = new(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:8080") };

    async Task<HttpResponseMessage> Send(string page, params string[] fields)
    {
        // Picks up hidden fields whose names start with two underscores, such as __VIEWSTATE, but
        // only when they are written in type, name, id, value order. HtmlDecode undoes the
        // attribute encoding so the server gets back the exact values.
        var form = Regex.Matches(page, "type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // Fields come as name/value pairs, and an odd count throws at fields[i + 1]. A pair
        // overwrites a scraped field or an earlier pair with the same name.
        for (var i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        // The post always goes to /Default, whatever page the state was scraped from.
        return await client.PostAsync("/Default", new FormUrlEncodedContent(form));
    }

    async Task<string> Post(string page, params string[] fields) => await (await Send(page, fields)).Content.ReadAsStringAsync();

    /// <summary>
    /// For example, Ticks(3, 5) gives ddlTeam$3 = "3" and ddlTeam$5 = "5", with each checkbox's
    /// name suffix and value both set to the team number.
    /// </summary>
    static string[] Ticks(params int[] teams) => teams.SelectMany(t => new[] { "ctl00$MainContent$ddlTeam$" + t, t.ToString() }).ToArray();

    async Task<string> Generar(params int[] teams) =>
        await Post(await client.GetStringAsync("/Default"), [.. Ticks(teams), "ctl00$MainContent$btnGenerarInforme", "Generar informe"]);

    /// <summary>
    /// Reads the tab headers whose text is all digits, which are the team numbers.
    /// </summary>
    static string[] Tabs(string html) => Regex.Matches(html, "<li><a href=\"#[^\"]*\">(\\d+)</a>").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// Counts the data rows whose first cell is a number; header rows don't match.
    /// </summary>
    static int Rows(string html) => Regex.Matches(html, "<tr>\\s*<td>\\d+</td>").Count;

    /// <summary>Posts the grid's export link and reads the rows of the .xlsx it sends.</summary>
    async Task<List<IDictionary<string, object>>> Export(string page, string grid, params string[] fields)
    {
        // The caller's fields go first, so the event target and argument set here win. They repeat
        // the grid's excelExport postback link, which makes the grid raise ServerExcelExporting.
        var response = await Send(page, [.. fields, "__EVENTTARGET", grid, "__EVENTARGUMENT", "excelExport"]);
        Assert.Equal("attachment; filename=Export.xlsx", response.Content.Headers.ContentDisposition?.ToString());
        var xlsx = new MemoryStream(await response.Content.ReadAsByteArrayAsync());
        // useHeaderRow turns the first sheet row into the keys of each row's dictionary.
        return MiniExcel.Query(xlsx, useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
    }

    [Fact]
    public async Task ReportPageOpensAtRootAndDefault()
    {
        foreach (var url in new[] { "/", "/Default" })
        {
            var html = await client.GetStringAsync(url);
            Assert.Contains("<a href=\"Default\">Informe de operaciones</a>", html);
            // The first checkbox, index 0, is "Check all", so team numbers start at index 1.
            Assert.Equal(["Check all", "Castellon", "Valencia", "Alicante", "Barcelona", "Madrid", "Bilbao", "Vitoria", "Caceres", "Cuenca", "Leon", "Sevilla", "Galicia", "Logroño", "Mallorca"],
                Regex.Matches(html, "<label for=\"ctl00_MainContent_ddlTeam_\\d+\">(.*?)</label>").Select(m => m.Groups[1].Value));
            Assert.Contains("value=\"Generar informe\"", html);
            Assert.Equal(15, Regex.Matches(html, "<option value=\"\\d+\">").Count);
            Assert.Contains("__doPostBack('ctl00$MainContent$DatosInformeGasTeam$gridOperacionesTerminadasTipoOperacion','excelExport')", html);
            Assert.Equal(0, Rows(html));
        }
    }

    [Fact]
    public async Task GenerarInformeGivesOneTabPerTickedTeam()
    {
        var html = await Generar(3, 5);
        Assert.Equal(["3", "5"], Tabs(html));
        Assert.Equal(0, Rows(html));
        Assert.DoesNotContain(Message, html);
    }

    [Fact]
    public async Task TabsFollowGetTeamsOrderAndCheckAllAddsNoTab()
    {
        var html = await Generar(5, 1);
        Assert.Equal(["1", "5"], Tabs(html));
        // Splitting at tab 5's element puts tab 1's content before it: 18 rows for team 1 and none
        // for team 5.
        Assert.Equal(18, Rows(html.Split("id=\"ctl00_MainContent_5\"")[0]));
        Assert.Equal(0, Rows(html.Split("id=\"ctl00_MainContent_5\"")[1]));

        // Ticking only index 0, "Check all", gives no tab and no message.
        html = await Generar(0);
        Assert.Empty(Tabs(html));
        Assert.DoesNotContain(Message, html);
    }

    [Fact]
    public async Task NothingTickedShowsTheMessageOnceAndNoTab()
    {
        var html = await Generar();
        Assert.Single(Regex.Matches(html, Message));
        Assert.Empty(Tabs(html));
    }

    [Fact]
    public async Task CityListShowsThePickedTeamsReport()
    {
        var page = await client.GetStringAsync("/Default");
        // Posting a city value with __EVENTTARGET set to the list selects that city. City 1 gives
        // 18 rows and city 2 gives none.
        Assert.Equal(18, Rows(await Post(page, City, "1", "__EVENTTARGET", City)));
        Assert.Equal(0, Rows(await Post(page, City, "2", "__EVENTTARGET", City)));
    }

    [Fact]
    public async Task ExportSendsTheRowsBoundInThatRequest()
    {
        var page = await Generar(1, 5);
        // The same ticks are sent again because the export carries only the rows bound during the
        // export request itself.
        var rows = await Export(page, "ctl00$MainContent$1$ctl00$gridOperacionesTerminadasTipoOperacion", Ticks(1, 5));
        Assert.Equal(18, rows.Count);
        Assert.Equal(["IdTeam", "TipoOperacion", "Exito", "NoExito", "PorcentajeExito"], rows[0].Keys);
        Assert.Equal([1d, "Altas", 10d, 5d, 75d], rows[0].Values);
        Assert.Empty(await Export(page, "ctl00$MainContent$5$ctl00$gridOperacionesTerminadasTipoOperacion", Ticks(1, 5)));

        // Export replaces __EVENTTARGET, but the posted city value still raises ValueSelect. The
        // ListBox stub fires that event whenever a value is selected.
        rows = await Export(page, "ctl00$MainContent$DatosInformeGasTeam$gridOperacionesTerminadasTipoOperacion", City, "1");
        Assert.Equal(18, rows.Count);
    }

    [Fact]
    public async Task ExportWithNothingBoundGivesNoRows()
    {
        var page = await client.GetStringAsync("/Default");
        // With nothing bound, the export still sends a file, and it has no rows.
        Assert.Empty(await Export(page, "ctl00$MainContent$DatosInformeGasTeam$gridOperacionesTerminadasTipoOperacion"));
    }

    [Fact]
    public async Task FriendlyUrls()
    {
        // The .aspx address answers 200 rather than redirecting, since redirect mode is Off.
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Default.aspx")).StatusCode);
        // A path with no matching .aspx file gets no route, so the response is 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/Nope")).StatusCode);
    }

    [Fact]
    public async Task ViewSwitcherSwitchesToMobileAndBack()
    {
        var html = await client.GetStringAsync("/Default");
        Assert.Contains("Desktop view | <a href=\"/__FriendlyUrls_SwitchView/Mobile?ReturnUrl=%2fDefault\">", html);
        var switched = await client.GetAsync("/__FriendlyUrls_SwitchView/Mobile?ReturnUrl=%2fDefault");
        Assert.Equal("/Default", switched.Headers.Location?.OriginalString);

        html = await client.GetStringAsync("/Default");
        // After the switch, the mobile master is in use: it still holds the form, so postbacks
        // work, but it has no main menu.
        Assert.Contains("id=\"ctl00_form1\"", html);
        Assert.Contains("Mobile view | <a href=\"/__FriendlyUrls_SwitchView/Desktop?ReturnUrl=%2fDefault\">", html);
        Assert.DoesNotContain("menuPrincipal", html);
        Assert.Equal(["3"], Tabs(await Post(html, [.. Ticks(3), "ctl00$MainContent$btnGenerarInforme", "Generar informe"])));

        await client.GetAsync("/__FriendlyUrls_SwitchView/Desktop?ReturnUrl=%2fDefault");
        Assert.Contains("menuPrincipal", await client.GetStringAsync("/Default"));
    }
}
