/*
 * Tests the FentaNex SQL helpers. It checks the column definition text built from ColumnDef arrays
 * in both its create and ALTER TABLE forms. It checks the message a SQLException builds from a
 * failing command, and the name and connection-string checks used before names are put into SQL
 * text.
 */
using System;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using Xunit;

namespace ME.EShop.Tests
{
    public class SqlTests
    {
        [Fact]
        public void ColumnDefinitions_WriteIdentityAndNotNull()
        {
            // The ']' inside "Na]me" comes out doubled as "[Na]]me]", so bracketed names stay
            // closed. The identity column gets IDENTITY(1,1) followed by two spaces before NOT
            // NULL. Mandatory.Null adds nothing, and the last line has no trailing comma or
            // newline.
            var columns = new[]
            {
                new ColumnDef { ColumnName = "ID", DataType = "int", PrimaryKeySpecs = PrimaryKeySpecs.IdentityWithAutoIncrement, Mandatory = Mandatory.NotNull },
                new ColumnDef { ColumnName = "Na]me", DataType = "nvarchar(50)", Mandatory = Mandatory.Null },
            };
            Assert.Equal("[ID] int IDENTITY(1,1)  NOT NULL," + Environment.NewLine + "[Na]]me] nvarchar(50)",
                QueryDatabase.GenerateColumnDefinitions(columns));
        }

        [Fact]
        public void ColumnDefinitions_AlterNamesTheTableAndEndsEachStatement()
        {
            var columns = new[]
            {
                new ColumnDef { ColumnName = "Kod", DataType = "int", Mandatory = Mandatory.NotNull },
                new ColumnDef { ColumnName = "Popis", DataType = "nvarchar(50)", Mandatory = Mandatory.Null },
            };
            // With the alter flag, schema and table given, each column becomes its own ALTER TABLE
            // ... ADD statement ending in ';' and a newline, the last one included.
            Assert.Equal("ALTER TABLE [dbo].[Produkt] ADD [Kod] int NOT NULL;" + Environment.NewLine
                + "ALTER TABLE [dbo].[Produkt] ADD [Popis] nvarchar(50);" + Environment.NewLine,
                QueryDatabase.GenerateColumnDefinitions(columns, true, "dbo", "Produkt"));
        }

        [Fact]
        public void SQLException_CarriesCommandWithParameters()
        {
            var command = new SqlCommand("SELECT * FROM Produkt WHERE ID = @ID AND Nazev = @Nazev");
            command.Parameters.AddWithValue("@ID", 5);
            command.Parameters.AddWithValue("@Nazev", DBNull.Value);
            // The expected message is the inner message, a blank line, "SQL:", the command text,
            // then one "name = value" line per parameter, with DBNull written as NULL. Lines are
            // joined by "\n", not Environment.NewLine.
            var ex = new SQLException(new Exception("Timeout"), command);
            Assert.Equal("Timeout\n\nSQL:\nSELECT * FROM Produkt WHERE ID = @ID AND Nazev = @Nazev\n@ID = 5\n@Nazev = NULL", ex.Message);
        }

        [Fact]
        public void Names_AreCheckedBeforeTheyGoIntoSqlText()
        {
            SQLUtils.CheckTableName("Produkt_2");
            // A semicolon in a table name is refused, while letters, digits and '_' pass.
            Assert.Throws<ExceptionMessage>(() => SQLUtils.CheckTableName("Produkt;DROP"));
            Assert.Throws<ExceptionMessage>(() => SQLUtils.CheckDBName(" "));
            // A backslash-separated instance name is accepted as a server name.
            SQLUtils.CheckServerName(@"srv\SQLEXPRESS");
            Assert.Equal("shop", new SQLConnectionParams(SQLUtils.CreateConnectionString("srv", "shop"), null).DBName);
            // A hand-written "server=...; database=..." string is refused with ArgumentException,
            // while one from CreateConnectionString parses and yields its database name.
            Assert.Throws<ArgumentException>(() => new SQLConnectionParams("server=srv; database=shop", null));
        }
    }
}
