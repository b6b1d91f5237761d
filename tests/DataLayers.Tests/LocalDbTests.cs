/*
 * Exercises the Local* classes on a database file shared across runs, in a collection of its own.
 * The settings and printer tests tag their rows with a fresh GUID and delete them at the end, so
 * rows already in the file don't spoil their filters. The staff test relies on InsertAll emptying
 * the table before it writes.
 */
using System.Collections.Generic;
using System.Linq;
using DataLayers;
using Xunit;

namespace DataLayers.Tests
{
    /// <summary>
    /// The Local* classes on the ValviroDb.db that the build copies beside the test assembly.
    /// </summary>
    [Collection("LocalDb")]
    public class LocalDbTests
    {
        [Fact]
        public void Settings_InsertGetAllUpdateAllDelete()
        {
            var local = new LocalSetting();
            // The GUID prefix keeps these keys apart from other rows; the N format gives 32 hex
            // digits without dashes.
            string key = "Key" + System.Guid.NewGuid().ToString("N");
            Assert.True(local.Insert(new Setting { Key = key + "A", Value = "1" }));
            Assert.True(local.Insert(new Setting { Key = key + "B", Value = "2" }));

            var mine = local.GetAll().Where(s => s.Key.StartsWith(key)).OrderBy(s => s.Key).ToList();
            Assert.Equal(new[] { "1", "2" }, mine.Select(s => s.Value));
            Assert.True(mine[0].Id > 0 && mine[1].Id != mine[0].Id);

            mine[0].Key = key + "C";
            mine[0].Value = "3";
            // The row keeps its Id while both Key and Value change, so the update isn't matched on
            // Key.
            Assert.True(local.UpdateAll(new List<Setting> { mine[0] }));
            var changed = local.GetAll().Single(s => s.Id == mine[0].Id);
            Assert.Equal(key + "C", changed.Key);
            Assert.Equal("3", changed.Value);

            // Delete takes a key rather than an Id; the last line removes the remaining row and
            // ignores the result.
            Assert.True(local.Delete(key + "B"));
            Assert.Equal(new[] { key + "C" }, local.GetAll().Where(s => s.Key.StartsWith(key)).Select(s => s.Key));
            local.Delete(key + "C");
        }

        [Fact]
        public void PrinterSettings_InsertGetAllInPNameOrderDelete()
        {
            var local = new LocalPrinterSetting();
            string title = System.Guid.NewGuid().ToString("N");
            Assert.True(local.Insert(new PrinterSetting { Title = title, PName = "zz-" + title, GTitle = "Kitchen", GID = 2, PrintType = 1 }));
            Assert.True(local.Insert(new PrinterSetting { Title = title, PName = "aa-" + title, GTitle = "Bar", GID = 3, PrintType = 2 }));

            var all = local.GetAll();
            var names = all.Select(p => p.PName).ToList();
            // GetAll returns rows sorted by PName in ordinal order, so the aa- row comes before
            // the zz- row inserted ahead of it.
            Assert.Equal(names.OrderBy(n => n, System.StringComparer.Ordinal), names);
            var mine = all.Where(p => p.Title == title).ToList();
            Assert.Equal(new[] { "aa-" + title, "zz-" + title }, mine.Select(p => p.PName));
            Assert.Equal(3, mine[0].GID);
            Assert.Equal(2, mine[0].PrintType);

            Assert.True(local.Delete(mine[0].ID));
            Assert.Equal(new[] { mine[1].ID }, local.GetAll().Where(p => p.Title == title).Select(p => p.ID));
            local.Delete(mine[1].ID);
        }

        [Fact]
        public void StaffCache_InsertAllReplacesTheTable()
        {
            Assert.True(new GetCn().TestCn());
            var local = new LocalManUser();
            Assert.True(local.InsertAll(new List<ManInfoServer>
            {
                new ManInfoServer { UserId = "u1", UserName = "first", GID = 1, Name = "One", Tell = "0911", PCode = 11, Pass = "p1", RGTitle = "North" },
                new ManInfoServer { UserId = "u2", UserName = "second", GID = 2, Name = "Two", Tell = "0912", PCode = 12, Pass = "p2", RGTitle = "South" }
            }));
            // The second InsertAll replaces the two earlier rows rather than adding to them, so
            // one row remains, with the optional Post filled.
            Assert.True(local.InsertAll(new List<ManInfoServer>
            {
                new ManInfoServer { UserId = "u3", UserName = "third", GID = 4, Name = "Three", Post = "Cashier", Tell = "0913", EMail = "t@x", PCode = 13, Pass = "p3", RGTitle = "North" }
            }));

            var cached = Assert.Single(local.GetAll());
            Assert.Equal("third", cached.UserName);
            Assert.Equal(4, cached.GID);
            Assert.Equal(13, cached.PCode);
            Assert.Equal("p3", cached.Pass);
            Assert.Equal("Cashier", cached.Post);
        }
    }
}
