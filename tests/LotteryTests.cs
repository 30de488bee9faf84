/*
 * Builds hidden lottery pages under one UIRoot, sets their components' private fields through
 * Host.SetField, opens them with UIManager.OpenUI by form name, and drives them by clicking
 * buttons and firing event 43 with SC_WIN_NUMBER_LOTTERY replies. Each page has two parallel
 * widget sets, a plain set and an S-suffixed set, and both are checked. The dropdown test shows
 * that the plain set's dropdown is read only once the "Screen" pref is 1. The constructor empties
 * SentMessages, so counts and LastSent refer only to the current test.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LotteryTests
{
    private readonly GameObject root;

    public LotteryTests()
    {
        Host.Reset();
        ClientTcpSocket.SentMessages.Clear();
        root = new GameObject("UIRoot");
    }

    /// <summary>
    /// Pages start inactive and are named with the form name that OpenUI is given.
    /// </summary>
    private GameObject Page(string name)
    {
        GameObject page = new GameObject(name);
        page.transform.SetParent(root.transform);
        page.SetActive(false);
        return page;
    }

    private static T Add<T>(GameObject page, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(page.transform);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Each row carries a Text and a T component whose txtNumber points to that same Text, and
    /// Shown reads it back.
    /// </summary>
    private static GameObject[] Rows<T>(GameObject page, string name, int count) where T : Component
    {
        GameObject[] rows = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            rows[i] = Add<Text>(page, name + i).gameObject;
            Host.SetField(rows[i].AddComponent<T>(), "txtNumber", rows[i].GetComponent<Text>());
        }
        return rows;
    }

    private class NumbersPage
    {
        public UIGame40LotteryNumber ui;
        public Button next, last, close;
        public Text table, tableS;
        public GameObject[] obj, objS;
        public Dropdown dropdown, dropdownS;
    }

    /// <summary>
    /// The S-set buttons are reachable only through the component's fields, so tests click the
    /// plain-set buttons.
    /// </summary>
    private NumbersPage OpenNumbersPage()
    {
        GameObject page = Page(LotteryFormNames.LotteryNumberFormName);
        NumbersPage p = new NumbersPage();
        p.ui = page.AddComponent<UIGame40LotteryNumber>();
        p.next = Add<Button>(page, "next");
        p.last = Add<Button>(page, "last");
        p.close = Add<Button>(page, "close");
        p.table = Add<Text>(page, "table");
        p.tableS = Add<Text>(page, "tableS");
        p.dropdown = Add<Dropdown>(page, "dropdown");
        p.dropdownS = Add<Dropdown>(page, "dropdownS");
        p.obj = Rows<NumberItem>(page, "row", 5);
        p.objS = Rows<NumberItem>(page, "rowS", 5);
        Host.SetField(p.ui, "nextBtn", p.next);
        Host.SetField(p.ui, "lastBtn", p.last);
        Host.SetField(p.ui, "cloaseBtn", p.close);
        Host.SetField(p.ui, "tableTxt", p.table);
        Host.SetField(p.ui, "obj", p.obj);
        Host.SetField(p.ui, "dropdown", p.dropdown);
        Host.SetField(p.ui, "nextBtnS", Add<Button>(page, "nextS"));
        Host.SetField(p.ui, "lastBtnS", Add<Button>(page, "lastS"));
        Host.SetField(p.ui, "cloaseBtnS", Add<Button>(page, "closeS"));
        Host.SetField(p.ui, "tableTxtS", p.tableS);
        Host.SetField(p.ui, "objS", p.objS);
        Host.SetField(p.ui, "dropdownS", p.dropdownS);
        UIManager.OpenUI(LotteryFormNames.LotteryNumberFormName, false);
        Host.RunFrame();
        return p;
    }

    /// <summary>
    /// Item i gets number1st "n" + i, so n0 is the first entry of the reply.
    /// </summary>
    private static ClientProto.SC_WIN_NUMBER_LOTTERY Reply(int count)
    {
        ClientProto.SC_WIN_NUMBER_LOTTERY reply = new ClientProto.SC_WIN_NUMBER_LOTTERY();
        reply.cmd = 107;
        reply.lists = new ClientProto.winNumber_Lottery[count];
        for (int i = 0; i < count; i++)
        {
            reply.lists[i] = new ClientProto.winNumber_Lottery();
            reply.lists[i].number1st = "n" + i;
        }
        return reply;
    }

    /// <summary>
    /// A hidden row reads as "-", which lets whole pages be compared as arrays.
    /// </summary>
    private static string Shown(GameObject row)
    {
        return row.activeSelf ? row.GetComponent<Text>().text : "-";
    }

    private static string LastSent()
    {
        return ClientTcpSocket.SentMessages[ClientTcpSocket.SentMessages.Count - 1];
    }

    [Fact]
    public void NumbersPage_RequestsPagesThroughRepliesSwitchesCountryAndCloses()
    {
        NumbersPage p = OpenNumbersPage();
        // Both dropdowns receive one option per country.
        p.ui.GetCountry(new Dictionary<int, string> { { 5, "Thailand" }, { 9, "Indonesia" } });
        Assert.Equal(2, p.dropdown.options.Count);
        Assert.Equal(2, p.dropdownS.options.Count);

        // With no arguments, GetData requests cmd 107 for the first country, 5.
        p.ui.GetData();
        Assert.Contains("\"cmd\":107", LastSent());
        Assert.Contains("\"countryType\":5", LastSent());

        // Twelve entries at five rows per page make 3 pages. The list is shown newest first, so
        // page 1 runs from n11 down to n7.
        GlobalEventNotify.GetInstance().Fire(43, Reply(12));
        Assert.Equal("1/3", p.table.text);
        Assert.Equal("1/3", p.tableS.text);
        Assert.Equal("n11", Shown(p.obj[0]));
        Assert.Equal("n7", Shown(p.objS[4]));

        // The third Next stays on page 3, which holds n1 and n0 followed by three hidden rows.
        // Three Last clicks return both counters to 1/3.
        p.next.onClick.Invoke();
        p.next.onClick.Invoke();
        p.next.onClick.Invoke();
        Assert.Equal("3/3", p.table.text);
        Assert.Equal(new[] { "n1", "n0", "-", "-", "-" }, System.Array.ConvertAll(p.obj, Shown));
        for (int i = 0; i < 3; i++)
        {
            p.last.onClick.Invoke();
        }
        Assert.Equal("1/3", p.tableS.text);
        Assert.Equal("n11", Shown(p.objS[0]));

        int sent = ClientTcpSocket.SentMessages.Count;
        // One frame after the S dropdown changes, exactly one new request goes out, for country 9.
        p.dropdownS.value = 1;
        Host.RunFrame();
        Assert.Equal(sent + 1, ClientTcpSocket.SentMessages.Count);
        Assert.Contains("\"countryType\":9", LastSent());

        p.close.onClick.Invoke();
        Assert.False(p.ui.gameObject.activeSelf);
    }

    [Fact]
    public void NumbersPage_GivenCountryHidesDropDownsAndOneReplyIsHeardOnce()
    {
        NumbersPage p = OpenNumbersPage();
        // A given country hides both dropdowns. Of the two replies fired, only the first, with 3
        // entries, is applied, giving 1/1 and n2, n1, n0.
        p.ui.GetData(7, true);
        p.ui.GetData(7, true);
        Assert.Contains("\"countryType\":7", LastSent());
        Assert.False(p.dropdown.gameObject.activeSelf);
        Assert.False(p.dropdownS.gameObject.activeSelf);

        GlobalEventNotify.GetInstance().Fire(43, Reply(3));
        GlobalEventNotify.GetInstance().Fire(43, Reply(7));
        Assert.Equal("1/1", p.table.text);
        Assert.Equal(new[] { "n2", "n1", "n0", "-", "-" }, System.Array.ConvertAll(p.obj, Shown));
    }

    [Fact]
    public void NumbersPage_EmptyReplyKeepsThePreviousList()
    {
        NumbersPage p = OpenNumbersPage();
        p.ui.GetData();
        GlobalEventNotify.GetInstance().Fire(43, Reply(12));
        p.ui.GetData();
        // An empty reply resets the counter to 1/1 and hides the rows. Next still pages through
        // the earlier 12 entries, and page 2 starts at n6.
        GlobalEventNotify.GetInstance().Fire(43, Reply(0));
        Assert.Equal("1/1", p.table.text);
        Assert.False(p.obj[0].activeSelf);

        p.next.onClick.Invoke();
        Assert.Equal("2/3", p.table.text);
        Assert.Equal("n6", Shown(p.obj[0]));
    }

    [Fact]
    public void NumbersPage_OnlyTheActiveLayoutsDropDownIsRead()
    {
        NumbersPage p = OpenNumbersPage();
        p.ui.GetCountry(new Dictionary<int, string> { { 5, "Thailand" }, { 9, "Indonesia" } });
        // The second GetCountry replaces the options. Changing the plain dropdown sends nothing
        // until "Screen" is 1, and then the next frame requests its option 1, country 3.
        p.ui.GetCountry(new Dictionary<int, string> { { 7, "Laos" }, { 3, "Vietnam" } });
        p.dropdown.value = 1;
        Host.RunFrame();
        Assert.Empty(ClientTcpSocket.SentMessages);

        PlayerPrefs.SetInt("Screen", 1);
        Host.RunFrame();
        Assert.Contains("\"countryType\":3", LastSent());
    }

    [Fact]
    public void DataPage_ShowsNumbersAndBetRowsInBothLayoutsAndCloses()
    {
        GameObject page = Page(LotteryFormNames.LotteryNumberDataFormName);
        UIGame40LotteryNumberData ui = page.AddComponent<UIGame40LotteryNumberData>();
        // The data page uses 13 rows per layout. Row 1 shows the number text, and rows 2 to 12
        // show one bet kind each.
        GameObject[] obj = Rows<NumberDataItem>(page, "row", 13);
        GameObject[] objS = Rows<NumberDataItem>(page, "rowS", 13);
        Text title = Add<Text>(page, "title");
        Text titleS = Add<Text>(page, "titleS");
        Button close = Add<Button>(page, "close");
        Host.SetField(ui, "obj", obj);
        Host.SetField(ui, "objS", objS);
        Host.SetField(ui, "txtTital", title);
        Host.SetField(ui, "txtTitalS", titleS);
        Host.SetField(ui, "close", close);
        Host.SetField(ui, "closeS", Add<Button>(page, "closeS"));
        UIManager.OpenUI(LotteryFormNames.LotteryNumberDataFormName, false);

        ClientProto.winNumber_Lottery data = new ClientProto.winNumber_Lottery();
        data.number1st = "1234";
        data.number2st = "5678";
        data.number3st = "9012";
        // With d3d3d2Specail set, the title and row 1 join all three numbers with "/". Rows with a
        // true flag show number1st, and the shio row adds shioWinBetType, as in "1234 4". All
        // other rows are hidden.
        data.d3d3d2Specail = true;
        data.d4d3d2 = true;
        data.jitu = true;
        data.shio = true;
        data.kombinasi = true;
        data.shioWinBetType = 4;
        ui.SetData(data);
        Assert.Equal("Number:1234/5678/9012", title.text);
        Assert.Equal("Number:1234/5678/9012", titleS.text);
        Assert.Equal("1234/5678/9012", Shown(objS[1]));
        string[] expected = { "1234", "-", "-", "-", "1234 4", "-", "-", "-", "-", "-", "1234" };
        Assert.Equal(expected, System.Array.ConvertAll(obj, Shown)[2..]);
        Assert.Equal(expected, System.Array.ConvertAll(objS, Shown)[2..]);

        // Without d3d3d2Specail, the title and row 1 hold only the first number. Row 1 is hidden
        // in both layouts once d4d3d2 is also false.
        data.d3d3d2Specail = false;
        ui.SetData(data);
        Assert.Equal("Number:1234", titleS.text);
        Assert.Equal("1234", Shown(obj[1]));
        data.d4d3d2 = false;
        ui.SetData(data);
        Assert.False(obj[1].activeSelf);
        Assert.False(objS[1].activeSelf);

        // Close plays the "click" sound and hides the page.
        close.onClick.Invoke();
        Assert.Contains("click", Host.PlayedSounds);
        Assert.False(page.activeSelf);
    }
}
