/*
 * Drives the company list page over HTTP and checks both the page text and the stored rows after
 * each action. Reset seeds two rows and returns the page. Click posts back from that HTML, so
 * every test starts with Reset.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

public class CompanyListTests
{
    private const string Url = "http://127.0.0.1:8080/CompanyList.aspx";

    /// <summary>
    /// Uses UTF-8 so the Chinese action labels in downloaded pages compare correctly.
    /// </summary>
    private WebClient client = new WebClient { Encoding = Encoding.UTF8 };

    [Fact]
    public void ListShowsEachCompanyWithItsActions()
    {
        this.Check(this.Reset(), "ACTIVE0,INACTIVE1", "1 Alpha 禁用 推荐 2 Beta 激活 取消推荐");
    }

    [Fact]
    public void StatusActionSavesAndFlips()
    {
        // ctl02 is the first grid row (Alpha, Id 1) and ctl03 the second, as the expected results
        // show.
        string html = this.Click(this.Reset(), "gvCompanyList$ctl02$lbtnStatus");
        this.Check(html, "INACTIVE0,INACTIVE1", "1 Alpha 激活 推荐 2 Beta 激活 取消推荐");
        html = this.Click(html, "gvCompanyList$ctl03$lbtnStatus");
        this.Check(html, "INACTIVE0,ACTIVE1", "1 Alpha 激活 推荐 2 Beta 禁用 取消推荐");
    }

    [Fact]
    public void RecommendActionSavesAndFlips()
    {
        string html = this.Click(this.Reset(), "gvCompanyList$ctl03$lbtnRecommend");
        this.Check(html, "ACTIVE0,INACTIVE0", "1 Alpha 禁用 推荐 2 Beta 激活 推荐");
        html = this.Click(html, "gvCompanyList$ctl02$lbtnRecommend");
        this.Check(html, "ACTIVE1,INACTIVE0", "1 Alpha 禁用 取消推荐 2 Beta 激活 推荐");
    }

    private string Reset()
    {
        this.Execute("DELETE FROM Company");
        this.Execute("INSERT INTO Company VALUES (1, 'Alpha', 'ACTIVE', FALSE), (2, 'Beta', 'INACTIVE', TRUE)");
        return this.client.DownloadString(Url);
    }

    private string Click(string html, string target)
    {
        NameValueCollection fields = new NameValueCollection { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", String.Empty } };
        // Copies the hidden state fields from the page just received, which ASP.NET needs echoed
        // back to accept the postback.
        foreach (Match match in Regex.Matches(html, "id=\"(__VIEWSTATE|__EVENTVALIDATION)\" value=\"([^\"]*)\""))
        {
            fields[match.Groups[1].Value] = match.Groups[2].Value;
        }
        return Encoding.UTF8.GetString(this.client.UploadValues(Url, fields));
    }

    /// <summary>
    /// table: each row's Status and Recommended; page: the grid's cells and actions.
    /// </summary>
    private void Check(string html, string table, string page)
    {
        // GROUP_CONCAT joins Status and Recommended within each row, then joins the rows by commas
        // in Id order, e.g. ACTIVE with FALSE gives ACTIVE0.
        Assert.Equal(table, this.Execute("SELECT GROUP_CONCAT(Status, Recommended ORDER BY Id) FROM Company"));
        // Collects the text of td and a elements that hold no spaces or tags. An active company
        // shows 禁用 and an inactive one shows 激活.
        Assert.Equal(page, String.Join(" ", Regex.Matches(html, ">([^<>\\s]+)</(td|a)>").Cast<Match>().Select(match => match.Groups[1].Value)));
    }

    private object Execute(string sql)
    {
        using (MySqlConnection connection = new MySqlConnection("Server=127.0.0.1;Database=company;User ID=company;Password=company"))
        {
            connection.Open();
            return new MySqlCommand(sql, connection).ExecuteScalar();
        }
    }
}
