/*
 * These tests call cls_Connector against the programs in the stubs folder. Before each test,
 * WebPath.txt is pointed at that folder and started.log is cleared. Started then polls that log
 * for the command lines the programs wrote. CloseBoxes answers the dialogs a call shows, so a
 * modal call can return and its captions can be checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BribeNia;
using Xunit;

public class ConnectorTests : IDisposable
{
    /// <summary>
    /// The path goes five levels up from the test output folder to reach the stubs folder beside
    /// tests.
    /// </summary>
    static readonly string Stubs = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../../stubs"));
    static readonly string Log = Path.Combine(Stubs, "started.log");
    readonly string WebPath = Path.Combine(Application.StartupPath, "WebPath.txt");
    /// <summary>
    /// xUnit creates a new instance for each test. Every test therefore gets a fresh connector and
    /// its own run of the constructor and Dispose.
    /// </summary>
    readonly cls_Connector Connector = new cls_Connector();

    public ConnectorTests()
    {
        // The connector finds its programs through this file, just as frm_period reads it.
        File.WriteAllText(WebPath, Stubs);
        // Deleting the log first means Started counts only lines written during this test.
        File.Delete(Log);
    }

    public void Dispose()
    {
        File.Delete(WebPath);
        // Removing this file lets GetRegisteredAddons start from its no-file case in the next
        // test.
        File.Delete(Path.Combine(Application.StartupPath, "AddonInfo.txt"));
    }

    // The lines the stand-ins wrote, once there are as many as expected (a few seconds at most).
    static string[] Started(int count)
    {
        // The loop waits at most 50 × 100 ms, which is 5 s. It stops early once enough lines exist
        // and then returns whatever is there, so a shortfall shows up in the assertion.
        for (int i = 0; i < 50 && (!File.Exists(Log) || File.ReadAllLines(Log).Length < count); i++)
        {
            Thread.Sleep(100);
        }
        return File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
    }

    // Answers each box the call shows from a WinForms Timer (first folder, the button named, else Close); returns captions.
    static List<string> CloseBoxes(Action call, params string[] answers)
    {
        List<string> boxes = new List<string>();
        // A WinForms Timer ticks only while this thread pumps messages, as it does inside a modal
        // MessageBox or ShowDialog. Its handler can therefore touch those forms on their own
        // thread.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            // The list is copied because closing a form removes it from OpenForms during the loop.
            foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                boxes.Add(form.Text);
                // Selecting the first node gives a folder picker a choice before its button is
                // pressed.
                foreach (TreeView tree in form.Controls.OfType<TreeView>()) tree.SelectedNode = tree.Nodes[0];
                Button answer = form.Controls.OfType<Button>().FirstOrDefault(b => answers.Contains(b.Text));
                if (answer != null) answer.PerformClick(); else form.Close();
            }
        };
        timer.Start();
        call();
        timer.Stop();
        return boxes;
    }

    [Fact]
    public void AddAddsNine()
    {
        // 3.5 + 9 = 12.5, which comes back as a string.
        Assert.Equal("12.5", Connector.Add(3.5));
    }

    [Fact]
    public void DivideGivesQuotientAndRemainder()
    {
        int Remainder;
        // 17 = 3 × 5 + 2.
        Assert.Equal(3, Connector.Divide(17, 5, out Remainder));
        Assert.Equal(2, Remainder);
    }

    [Fact]
    public void DatefuncMovesTheDateFortyDaysOn()
    {
        DateTime date = new DateTime(2026, 1, 1);
        // Forty days after 1 Jan is 10 Feb, because 30 days reach 31 Jan and 10 more reach 10 Feb.
        Connector.datefunc(ref date);
        Assert.Equal(new DateTime(2026, 2, 10), date);
    }

    [Fact]
    public void IsWebRegisteredAnswersTrue()
    {
        Assert.Equal("True", Connector.IsWebRegistered());
    }

    [Fact]
    public void GetRegisteredAddonsReadsAddonInfoOrIsEmpty()
    {
        Assert.Equal("", Connector.GetRegisteredAddons());
        File.WriteAllText(Path.Combine(Application.StartupPath, "AddonInfo.txt"), "GST;HSN");
        Assert.Equal("GST;HSN", Connector.GetRegisteredAddons());
    }

    [Fact]
    public void RunAppStartsWgst()
    {
        Connector.RunApp("");
        // The logged line ends with a space because the argument string is empty.
        Assert.Equal(new[] { "WGST.exe " }, Started(1));
    }

    [Fact]
    public void RunAppWithoutWebPathAsksToLocateTheFolderAndWritesNothing()
    {
        File.Delete(WebPath);
        // The single "Brasatia" box is closed without an answer, so no folder is chosen.
        Assert.Equal(new[] { "Brasatia" }, CloseBoxes(() => Connector.RunApp("")));
        Assert.False(File.Exists(WebPath));
    }

    [Fact]
    public void UpdateTallyStartsUpdateTallyWithTheEscapedCompany()
    {
        Connector.UpdateTally("Acme \"Q\" Traders", "2");
        // The inner quotes survive escaping and command-line parsing.
        Assert.Equal(new[] { "UpdateTally.exe Acme \"Q\" Traders localhost 9000 2 tally" }, Started(1));
    }

    [Fact]
    public void UpdateTallyFourOpensTheLicenceAgreement()
    {
        Connector.UpdateTally("Acme", "4");
        Assert.Equal(new[] { "Licence Agreement Brasatia Tally Add on.pdf " }, Started(1));
    }

    [Fact]
    public void UpdateTallyOtherOpensThePeriodFormWhoseOkStartsUpdateTally()
    {
        // "5" has no handling of its own, so the period form opens without blocking, and the call
        // returns with it still open.
        Connector.UpdateTally("Acme", "5");
        Form form = Application.OpenForms.Cast<Form>().Single();
        Assert.Equal("Select Period of \"Acme\"", form.Text);
        ((DateTimePicker)form.Controls["dtp_from"]).Value = new DateTime(2026, 4, 1);
        ((DateTimePicker)form.Controls["dtp_to"]).Value = new DateTime(2027, 3, 31);
        ((Button)form.Controls["btn_ok"]).PerformClick();
        Assert.Equal(new[] { "UpdateTally.exe Acme localhost 9000 20260401 20270331 tally" }, Started(1));
        // OK closes the form, leaving no window open.
        Assert.Empty(Application.OpenForms);
    }

    [Fact]
    public void UpdateGstinHsncsHsnclStartTheExeOrKeepTheLocatedFolderInWebPath()
    {
        string exe = Path.Combine(Stubs, "UpdateTally.exe");
        Action<string, string>[] updates = { Connector.UpdateGSTIN, Connector.UpdateHSNCS, Connector.UpdateHSNCL };
        foreach (Action<string, string> update in updates)
        {
            update(exe, "Acme");
        }
        // The three programs may log in any order, so the lines are sorted before comparing.
        Assert.Equal(new[] { "1", "2", "3" }.Select(n => "UpdateTally.exe Acme localhost 9000 " + n), Started(3).OrderBy(line => line));
        string missing = Path.Combine(Application.StartupPath, "Missing.exe");
        foreach (Action<string, string> update in updates)
        {
            // WebPath.txt is deleted each round, so every method has to write it itself.
            File.Delete(WebPath);
            // "Yes" and "OK" confirm the boxes, and the folder picker has its first folder
            // selected.
            CloseBoxes(() => update(missing, "Acme"), "Yes", "OK");
            Assert.True(File.Exists(WebPath));
        }
    }
}
