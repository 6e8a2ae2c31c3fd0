/*
 * Checks, with the start menu loaded, that rows written through the Database object's Dbmanager
 * read back, and how two of its readers treat a level that has no row.
 */
using System;
using Xunit;

public class DatabaseTests : GameTest
{
    Dbmanager Db { get { return Get<Dbmanager>("Database"); } }

    [Fact]
    public void RowsWrittenThroughDbmanagerReadBack()
    {
        Load("StartMenu");
        // The name carries an apostrophe, so every write and read below must keep that character
        // intact.
        Db.Insert_Level("07", "O'Hara", 4, 2, 900, 0);
        Assert.True(Db.IsLevelExist("07", "O'Hara"));
        // The star count goes in as the string "2" and comes back as the number 2.
        Db.UpdateStarCount("07", "O'Hara", "2");
        Assert.Equal(2, Db.SelectLevelStarCount("07", "O'Hara"));
        Assert.Equal(4, Db.SelectLevelTargetCount("07", "O'Hara"));
        Db.Insert_Mushak("O'Hara", 90, 15, 11, 1);
        Assert.Equal(90, Db.SelectMushakHealth("O'Hara"));
        Assert.Equal(11, Db.SelectMushakGameSpeed("O'Hara"));
        Db.UpdateUpgHealth("2", "O'Hara");
        Assert.Equal(2, Db.SelectMushakUpgHealth("O'Hara"));
    }

    [Fact]
    public void AnUnknownLevelFailsTheStarReaderButNotTheTargetReader()
    {
        Load("StartMenu");
        Assert.False(Db.IsLevelExist("99", "City"));
        // The two readers differ on a missing row: stars fail to parse, while targets come back as
        // 0.
        Assert.Throws<FormatException>(() => Db.SelectLevelStarCount("99", "City"));
        Assert.Equal(0, Db.SelectLevelTargetCount("99", "City"));
    }
}
