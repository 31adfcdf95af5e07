/*
 * Tests the DataCenter calls against the database file in the test output folder. Each test makes
 * its own rows with Guid-based names or URLs, so rows left by other tests or earlier runs don't
 * change what it checks. The constructor points Settings at that folder before every test. AddPage
 * inserts a page and looks up its wID by name, and LogRows narrows GetLog to one URL. Integers
 * come back as long, hence expected values such as 2L and 0L.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using ClassLibrary;
using DataCenter;
using Xunit;

namespace DataCenter.Tests
{
    // One class, so that xunit runs these tests one after another against the one database file.
    public class DataCenterTests
    {
        public DataCenterTests()
        {
            // BaseDirectory ends with a separator, which is trimmed as in the example program.
            Settings.Default.AppPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
        }

        private static string Unique()
        {
            return Guid.NewGuid().ToString("N");
        }

        private static string AddPage(string name)
        {
            Assert.True(WebUrl.EditWebInfo(new WebUrls { wName = name, wValues = "http://localhost/" + name, wstat = 2, wEmail = name + "@localhost" }));
            // The name holds only hex digits, so it can sit between the quotes as it is.
            DataSet found = TSqlExeCute.RetDataSet("select wID from WebUrl where wName='" + name + "'");
            return found.Tables[0].Rows[0][0].ToString();
        }

        // The handles this process holds on the database file, counted from /proc.
        private static int OpenDatabaseHandles()
        {
            string database = Path.Combine(AppContext.BaseDirectory, "DATA", "configdada.mdb");
            // Each entry in /proc/self/fd links to what that descriptor has open. Counting links
            // whose target is the database path therefore gives this process's handles on it,
            // which only works on Linux.
            return Directory.GetFiles("/proc/self/fd").Count(fd => new FileInfo(fd).LinkTarget == database);
        }

        private static DataRow[] LogRows(int showtype, string url)
        {
            // Other tests' rows share the log, so only rows of this URL are kept, in GetLog's
            // order.
            return CheckWebLog.GetLog("L_ID", showtype).Rows.Cast<DataRow>().Where(r => (string)r["L_WebURL"] == url).ToArray();
        }

        [Fact]
        public void EditWebInfo_InsertsUpdatesAndRefusesNonNumericId()
        {
            string name = Unique();
            string id = AddPage(name);
            DataRow row = WebUrl.GetWebInfo(id).Rows[0];
            Assert.Equal(new object[] { name, "http://localhost/" + name, 2L, name + "@localhost" },
                new[] { row["wName"], row["wValues"], row["wstat"], row["wEmail"] });

            string changed = Unique();
            // Spaces around a numeric id still update the row. The fields left unset are written
            // as empty text and wstat 0, as the next assertion shows.
            Assert.True(WebUrl.EditWebInfo(new WebUrls { wID = " " + id + " ", wName = changed, wstat = 0 }));
            row = WebUrl.GetWebInfo(id).Rows[0];
            Assert.Equal(new object[] { changed, "", 0L, "" }, new[] { row["wName"], row["wValues"], row["wstat"], row["wEmail"] });

            string refused = Unique();
            // A trailing letter makes the id non-numeric: the call gives false and no row with the
            // new name is inserted in its place.
            Assert.False(WebUrl.EditWebInfo(new WebUrls { wID = id + "x", wName = refused }));
            Assert.Empty(TSqlExeCute.RetDataSet("select wID from WebUrl where wName='" + refused + "'").Tables[0].Rows);
        }

        [Fact]
        public void GetWebInfo_NullOrNonNumericIdOrFailedQuery_ReturnsNull()
        {
            Assert.Null(WebUrl.GetWebInfo(null));
            Assert.Null(WebUrl.GetWebInfo("1 or 1=1"));

            string connstr = Conn.Connstr;
            // A data source in a folder that does not exist makes the query fail. The finally
            // block restores Connstr so later tests still reach the database.
            Conn.Connstr = "Data Source=" + Path.Combine(AppContext.BaseDirectory, "missing", "configdada.mdb");
            try
            {
                Assert.Null(WebUrl.GetWebInfo(1));
            }
            finally
            {
                Conn.Connstr = connstr;
            }
        }

        [Fact]
        public void DelWebInfo_DeletesListedPagesAndNothingOnABadPart()
        {
            string first = AddPage(Unique());
            string second = AddPage(Unique());
            // Ids are joined with commas, and every listed page goes.
            Assert.True(WebUrl.DelWebInfo(first + "," + second));
            Assert.Empty(WebUrl.GetWebInfo(first).Rows);
            Assert.Empty(WebUrl.GetWebInfo(second).Rows);

            string kept = AddPage(Unique());
            // One part that is not a number makes the call false and leaves even the valid id's
            // page in place.
            Assert.False(WebUrl.DelWebInfo(kept + ",x"));
            Assert.Single(WebUrl.GetWebInfo(kept).Rows);
        }

        [Fact]
        public void RetBoolAndRetDataSet_FailuresGiveFalseOrNullAndReleaseTheConnection()
        {
            string id = AddPage(Unique());
            int handles = OpenDatabaseHandles();
            // Each failure runs twice: a leaked connection keeps the pooled handle, so only the
            // next open shows as one more.
            for (int i = 0; i < 2; i++)
            {
                // Reusing an existing wID makes the insert fail, so RetBool gives false.
                Assert.False(TSqlExeCute.RetBool("insert into WebUrl(wID) values(" + id + ")"));
            }
            Assert.Equal(handles, OpenDatabaseHandles());
            for (int i = 0; i < 2; i++)
            {
                Assert.Null(TSqlExeCute.RetDataSet("select * from NoSuchTable"));
            }
            Assert.Equal(handles, OpenDatabaseHandles());
        }

        [Fact]
        public void AddLog_StoresEachValueInItsOwnColumn()
        {
            string url = "http://localhost/" + Unique();
            Assert.True(CheckWebLog.AddLog("mail@localhost", "site", url, "down", 1, Unique()));
            DataRow row = Assert.Single(LogRows(0, url));
            Assert.Equal(new object[] { "mail@localhost", "site", url, "down", 1L },
                new[] { row["L_Email"], row["L_WebName"], row["L_WebURL"], row["L_State"], row["L_Type"] });
            // L_DateTime is stored as text in the now() format. It is parsed back and must lie
            // within a minute of the test's clock.
            DateTime written = DateTime.ParseExact((string)row["L_DateTime"], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            Assert.InRange(written, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void GetLog_FiltersByShowtypeAndSortsDescending()
        {
            string url = "http://localhost/" + Unique();
            foreach (int type in new[] { 0, 1, 2 })
            {
                // Only the URL and type matter here, so the other columns get empty strings.
                CheckWebLog.AddLog("", "", url, "", type, "");
            }
            // Showtype 0 keeps every type, 1 keeps types 1 and 2, and 2 keeps type 0, each newest
            // first.
            Assert.Equal(new[] { 2L, 1L, 0L }, LogRows(0, url).Select(r => (long)r["L_Type"]));
            Assert.Equal(new[] { 2L, 1L }, LogRows(1, url).Select(r => (long)r["L_Type"]));
            Assert.Equal(new[] { 0L }, LogRows(2, url).Select(r => (long)r["L_Type"]));

            long[] ids = CheckWebLog.GetLog("L_ID", 0).Rows.Cast<DataRow>().Select(r => (long)r["L_ID"]).ToArray();
            // Across the whole log, the rows must come sorted by L_ID, descending.
            Assert.Equal(ids.OrderByDescending(i => i), ids);
        }

        [Fact]
        public void IsWebErrSendEmail_OnlyTheFirstErrorOfAUrlInTheWindowIsDue()
        {
            string url = "http://localhost/" + Unique();
            string other = "http://localhost/" + Unique();
            CheckWebLog.AddLog("", "", other, "", 1, "");
            CheckWebLog.AddLog("", "", url, "", 0, "");
            CheckWebLog.AddLog("", "", url, "", 2, "");
            // A type-1 entry for another URL, and type 0 and 2 entries for this URL, still let the
            // 5-minute check give true. One type-1 entry for this URL then makes it false.
            Assert.True(CheckWebLog.IsWebErrSendEmail(url, 5));

            CheckWebLog.AddLog("", "", url, "", 1, "");
            Assert.False(CheckWebLog.IsWebErrSendEmail(url, 5));
        }

        [Fact]
        public void EmailSendState_MarksTheRowsOfUrlAndDistinguishString()
        {
            string url = "http://localhost/" + Unique();
            string mark = Unique();
            CheckWebLog.AddLog("", "", url, "", 1, mark);
            CheckWebLog.AddLog("", "", url, "", 1, "other");
            Assert.True(CheckWebLog.EmailSendState(url, mark, "sent"));
            // Rows come newest first, so the unmarked row leads and keeps DBNull, while the marked
            // row gets "sent".
            Assert.Equal(new object[] { DBNull.Value, "sent" }, LogRows(0, url).Select(r => r["L_Sendif"]));

            // A mark with no rows gives false, so the result tells whether any row changed.
            Assert.False(CheckWebLog.EmailSendState(url, Unique(), "sent"));
        }
    }
}
