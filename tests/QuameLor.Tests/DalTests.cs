/*
 * Tests the SQL Server data-access classes directly against a database built once per class by
 * DatabaseFixture, without going through the web site. The fixture starts a SQL Server process in
 * a new run folder and runs the installer's structure.sql batch by batch through SQLServerHelper's
 * connection. Each test then adds its own rows through the DAL classes and reads them back.
 * PageList calls the pPageList procedure with the parameter set the paging control passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;
using QuameLor.Common.DataBase;
using Xunit;

namespace QuameLor.Tests
{
    /// <summary>The SQL Server stand-in alone, with a fresh database loaded from the installer's structure.sql.</summary>
    public class DatabaseFixture : IDisposable
    {
        readonly Process server;

        public DatabaseFixture()
        {
            // If loading the schema fails, the server process is stopped before the exception goes
            // on, since no fixture object exists afterwards to be disposed.
            server = TestStack.StartSqlServer(TestStack.NewRunFolder("db"));
            try { LoadStructure(); }
            catch { Dispose(); throw; }
        }

        static void LoadStructure()
        {
            // split as install/index.aspx.cs does: a batch ends at a one-line /* ... */ comment
            string path = Path.Combine(TestStack.RepoRoot, "QuameLor.Web/src/install/versions/utf-8/structure.sql");
            var batch = new StringBuilder();
            using (var conn = SQLServerHelper.Connection)
            {
                conn.Open();
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string t = line.Trim();
                    if (t == "" || t == "GO") continue;
                    if (t.StartsWith("/*") && t.EndsWith("*/"))
                    {
                        // A comment line reached with nothing collected since the last one runs
                        // nothing.
                        if (batch.Length > 0) new SqlCommand(batch.ToString(), conn).ExecuteNonQuery();
                        batch.Clear();
                        continue;
                    }
                    batch.AppendLine(line);
                }
            }
        }

        public void Dispose()
        {
            // Clears pooled connections before the server is killed, so later connections in this
            // process don't pick up pooled ones to the dead server.
            SqlConnection.ClearAllPools();
            // Kill throws InvalidOperationException when the process has already exited, and that
            // case is ignored.
            try { server.Kill(); server.WaitForExit(); } catch (InvalidOperationException) { }
        }
    }

    /// <summary>
    /// One DatabaseFixture is shared by the class's tests, so rows added by one test stay for the
    /// others.
    /// </summary>
    public class DalTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void PageListProcedureCountsAndPagesWithPageCtrlParameters()
        {
            var dal = new QuameLor.SQLServerDAL.Member.MemberColor();
            var ids = new List<int>();
            // Adds five colors, c1 to c5, with Sort 1 to 5.
            for (int i = 1; i <= 5; i++)
                ids.Add(dal.Add(new QuameLor.Model.Member.MemberColor { Name = "c" + i, Color = "#00000" + i, Sort = i, State = 1 }));

            // With isCount set, the first cell holds the number of matching rows: 5.
            Assert.Equal(5, Convert.ToInt32(PageList(1, true).Rows[0][0]));
            // With two rows per page in sort order, page 1 is c1 and c2, and page 2 is c3 and c4.
            DataTable page2 = PageList(2, false);
            Assert.Equal(2, page2.Rows.Count);
            Assert.Equal("c3", page2.Rows[0]["name"]);
            dal.Delete(string.Join(",", ids));
        }

        [Fact]
        public void AmendReturnsTheRowsItChanged()
        {
            var dal = new QuameLor.SQLServerDAL.Shop.ShopCategory();
            int id = dal.Add(new QuameLor.Model.Shop.ShopCategory { Name = "s", Path = "0,", Sort = 1, IsUse = 1, AddDate = DateTime.Now });
            // Amend returns the affected row count: 1 for the new category, and 0 for an id 100
            // past it that no row has.
            Assert.Equal(1, dal.Amend(id, "sort", 5));
            Assert.Equal(5, dal.GetModelByID(id).Sort);
            Assert.Equal(0, dal.Amend(id + 100, "sort", 5));
        }

        [Fact]
        public void AddReturnsTheNewRowsId()
        {
            var dal = new QuameLor.SQLServerDAL.Templates.LabelType();
            // With a first row in place, an Add that returned the wrong row's id would read back
            // the name "first".
            dal.Add(new QuameLor.Model.Templates.LabelType { Name = "first", Description = "", CreatTime = DateTime.Now });
            int id = dal.Add(new QuameLor.Model.Templates.LabelType { Name = "second", Description = "", CreatTime = DateTime.Now });
            Assert.Equal("second", dal.GetModel(id).Name);
            var operations = new QuameLor.SQLServerDAL.Order.OrdersOperation();
            Func<int> log = () => operations.Add(new QuameLor.Model.Order.OrdersOperation { OrdersId = "DAL-OP", OperationMerber = "admin", OperationType = "已确认", OperationTime = DateTime.Now, OperationIP = "127.0.0.1" });
            int firstLog = log();
            // Two log entries added in a row must get ids one apart.
            Assert.Equal(firstLog + 1, log());
        }

        [Fact]
        public void GiftGroupsAreReadForThePackagesGroups()
        {
            // One package in group 1 and one gift group with Groupcid 3; GetGiftInfo("") must
            // return exactly that one group.
            SQLServerHelper.ExecuteSql("insert into mx_giftpackage(GiftName,Groupid) values (N'包','1');insert into mx_giftgroup(Groupcid) values ('3')");
            Assert.Equal("3", Assert.Single(new QuameLor.SQLServerDAL.Product.ProductInfo().GetGiftInfo("")).Groupcid);
        }

        static DataTable PageList(int pageIndex, bool isCount)
        {
            // the parameters as QuameLor.Controls PageCtrl.cs passes them
            SqlParameter[] parameters = {
                new SqlParameter("@tblName", SqlDbType.VarChar, 255), new SqlParameter("@strGotFields", SqlDbType.VarChar, 1000),
                new SqlParameter("@strSort", SqlDbType.VarChar, 200), new SqlParameter("@OrderType", SqlDbType.Bit),
                new SqlParameter("@PageSize", SqlDbType.Int), new SqlParameter("@PageIndex", SqlDbType.Int),
                new SqlParameter("@strWhere", SqlDbType.VarChar, 2000), new SqlParameter("@isCount", SqlDbType.Bit),
                new SqlParameter("@PKName", SqlDbType.VarChar, 200) };
            // Pages mx_membercolor rows whose name starts with c, two per page, sorted by sort
            // with OrderType 0 and keyed on id; isCount switches between the count and the page.
            parameters[0].Value = "mx_membercolor"; parameters[1].Value = "*"; parameters[2].Value = "sort";
            parameters[3].Value = 0; parameters[4].Value = 2; parameters[5].Value = pageIndex;
            parameters[6].Value = "name like 'c%'"; parameters[7].Value = isCount; parameters[8].Value = "id";
            return SQLServerHelper.RunProcedure("pPageList", parameters, "pagelist").Tables[0];
        }
    }
}
