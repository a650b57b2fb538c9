/*
 * xUnit tests for ConnDbForAcccess, each starting from a new database file that holds Users rows 1
 * and 2. They check the connection string each constructor builds, that ExeSQL reports failure as
 * false, and how the query methods differ on a missing table: some throw, one returns zero.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using ACCESS连接类;
using Xunit;

public class ConnDbForAcccessTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own temp folder and file.
    /// </summary>
    private readonly string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "test.mdb");
    private readonly ConnDbForAcccess db;

    public ConnDbForAcccessTests()
    {
        db = new ConnDbForAcccess(path);
        db.ExeSQL("CREATE TABLE Users (Id INTEGER, Name TEXT)");
        db.ExeSQL("INSERT INTO Users VALUES (1, 'Li')");
        db.ExeSQL("INSERT INTO Users VALUES (2, 'Wang')");
    }

    [Fact]
    public void OpensTheFileByPath()
    {
        Assert.Equal("Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + path, db.ConnectionString);
        Assert.True(File.Exists(path));
    }

    [Fact]
    public void OpensTheFileTheConfigurationNames()
    {
        // Points the runtime configuration at the test assembly's .config file so the
        // parameterless constructor reads its connection string there; config.mdb is deleted first
        // so File.Exists below proves this run created it.
        AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", typeof(ConnDbForAcccessTests).Assembly.Location + ".config");
        File.Delete("config.mdb");
        ConnDbForAcccess configured = new ConnDbForAcccess();
        Assert.Equal("Provider=Microsoft.Jet.OleDb.4.0;Data Source=config.mdb", configured.ConnectionString);
        Assert.True(configured.ExeSQL("CREATE TABLE Config (Id INTEGER)"));
        Assert.True(File.Exists("config.mdb"));
    }

    [Fact]
    public void ExeSQLCommitsOrRollsBack()
    {
        Assert.True(db.ExeSQL("UPDATE Users SET Name = 'Zhang' WHERE Id = 1"));
        Assert.Equal(1, db.ReturnSqlResultCount("SELECT * FROM Users WHERE Name = 'Zhang'"));
        // A statement on a missing table makes ExeSQL return false instead of throwing; the count
        // of 2 afterwards shows no row was added.
        Assert.False(db.ExeSQL("INSERT INTO Missing VALUES (1)"));
        Assert.Equal(2, db.ReturnSqlResultCount("SELECT * FROM Users"));
    }

    [Fact]
    public void SelectToDataTableReturnsTheRows()
    {
        Assert.ThrowsAny<Exception>(() => db.SelectToDataTable("SELECT * FROM Missing"));
        DataTable table = db.SelectToDataTable("SELECT * FROM Users ORDER BY Id");
        Assert.Equal(2, table.Rows.Count);
        Assert.Equal("Wang", table.Rows[1]["Name"]);
    }

    [Fact]
    public void ReturnDataSetNamesItsTable()
    {
        Assert.ThrowsAny<Exception>(() => db.ReturnDataSet("SELECT * FROM Missing"));
        Assert.Equal(2, db.ReturnDataSet("SELECT * FROM Users").Tables["objDataSet"].Rows.Count);
    }

    [Fact]
    public void SelectToOleDbDataAdapterFillsForTheCaller()
    {
        OleDbDataAdapter adapter = db.SelectToOleDbDataAdapter("SELECT * FROM Users");
        DataTable table = new DataTable();
        adapter.Fill(table);
        Assert.Equal(2, table.Rows.Count);
        // Checks that the database still answers a later query after the caller's Fill.
        Assert.Equal(2, db.ReturnSqlResultCount("SELECT * FROM Users"));
    }

    [Fact]
    public void ReturnSqlResultCountCountsOrGivesZero()
    {
        Assert.Equal(2, db.ReturnSqlResultCount("SELECT * FROM Users"));
        // The same kind of bad query that makes SelectToDataTable throw gives 0 here, so 0 can
        // mean either no rows or a failed query.
        Assert.Equal(0, db.ReturnSqlResultCount("SELECT * FROM Missing"));
    }
}
