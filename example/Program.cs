/*
 * Runs the library's page and log calls once, in order, against the database beside the program,
 * and prints each result. The Shop page is the one carried through the run. Its id, found after
 * the inserts, is used for the change, the read-back and the final delete. One Guid mark ties its
 * error entry to the mail-state update.
 */
using System;
using System.Data;
using ClassLibrary;
using DataCenter;

namespace Example
{
    // Does the part of the program that uses this library: it points the settings at its own
    // folder, where DATA/ lies, then adds, changes, reads and deletes pages, records checks and
    // prints the log, with values of its own.
    public static class Program
    {
        public static void Main()
        {
            // AppContext.BaseDirectory ends with a separator, so the trailing slash or backslash
            // is cut before the path is stored.
            Settings.Default.AppPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
            Console.WriteLine("Connection: " + Conn.Connstr);

            // wID is left unset, so the first two EditWebInfo calls insert. The same object is
            // reused for the second insert and for the change.
            WebUrls page = new WebUrls { wName = "Home", wValues = "http://localhost/", wstat = 1, wEmail = "admin@localhost" };
            Console.WriteLine("EditWebInfo (insert Home): " + WebUrl.EditWebInfo(page));
            page.wName = "Shop";
            page.wValues = "http://localhost/shop";
            Console.WriteLine("EditWebInfo (insert Shop): " + WebUrl.EditWebInfo(page));

            // The highest wID is taken as the Shop row just inserted. This holds only while
            // nothing else adds rows in between.
            DataSet last = TSqlExeCute.RetDataSet("select max(wID) from WebUrl");
            string id = last.Tables[0].Rows[0][0].ToString();
            page.wID = id;
            page.wName = "Shop (changed)";
            page.wstat = 0;
            Console.WriteLine("EditWebInfo (change " + id + "): " + WebUrl.EditWebInfo(page));
            // Rows[0] throws if the id matched no row.
            DataRow row = WebUrl.GetWebInfo(id).Rows[0];
            Console.WriteLine("GetWebInfo(" + id + "): wName={0} wValues={1} wstat={2} wEmail={3}",
                row["wName"], row["wValues"], row["wstat"], row["wEmail"]);

            // EmailSendState below updates only log rows with both this URL and this mark. The
            // normal entry reuses the mark under a different URL, so it is left alone.
            string mark = Guid.NewGuid().ToString("N");
            Console.WriteLine("AddLog (error): " + CheckWebLog.AddLog("admin@localhost", "Shop", page.wValues, "timeout", 1, mark));
            Console.WriteLine("IsWebErrSendEmail: " + CheckWebLog.IsWebErrSendEmail(page.wValues, Settings.Default.scanftime));
            Console.WriteLine("EmailSendState: " + CheckWebLog.EmailSendState(page.wValues, mark, "sent"));
            Console.WriteLine("AddLog (normal): " + CheckWebLog.AddLog("admin@localhost", "Home", "http://localhost/", "200 OK", 0, mark));

            foreach (DataRow log in CheckWebLog.GetLog("L_ID", 0).Rows)
            {
                Console.WriteLine("GetLog: L_ID={0} L_Type={1} L_DateTime={2} L_Email={3} L_WebName={4} L_WebURL={5} L_State={6} L_Sendif={7}",
                    log["L_ID"], log["L_Type"], log["L_DateTime"], log["L_Email"], log["L_WebName"], log["L_WebURL"], log["L_State"], log["L_Sendif"]);
            }

            // After the delete, GetWebInfo gives an empty table, so the count prints 0.
            Console.WriteLine("DelWebInfo(" + id + "): " + WebUrl.DelWebInfo(id));
            Console.WriteLine("GetWebInfo(" + id + ") rows after delete: " + WebUrl.GetWebInfo(id).Rows.Count);
        }
    }
}
