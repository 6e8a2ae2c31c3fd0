/*
 * Keeps the game's persistent data in a local SQLite file through the SQLiteDB and SQLiteQuery
 * wrapper, with one table each for levels, Mushak entries, settings, turbo, slow motion, the
 * player and in-game state. Start creates or opens the file, can drop every table, creates the
 * seven tables and then enables a sibling dataManager and the assigned MenuManager. Each method
 * opens the shared connection for its own statements and closes it before returning, so no
 * connection stays open between calls. Setting, Turbo, InGame and SlowMotion are read and written
 * at id 1. Player writes also target id 1, but its reads take the first row returned, and Level
 * and Mushak rows are found by name. CreateDatabase fills DBPath and Mydb, so it must run before
 * any other method.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
/// As a MonoBehaviour it is driven by Unity, and the dataManager it enables in Start is looked up
/// on this same GameObject, so that component has to sit beside this one to be switched on.
/// </summary>
public class Dbmanager : MonoBehaviour
{
    /// <summary>
    /// Overwritten by CreateDatabase with the persistent-data path, so any value set beforehand is
    /// replaced; every other method passes it to Mydb.Open.
    /// </summary>
    public string DBPath = string.Empty;
    /// <summary>
    /// Replaced by a new SQLiteDB in CreateDatabase and shared by every method; the UpdateAdd
    /// methods call a reader before opening it themselves, because the reader closes the connection
    /// when it finishes.
    /// </summary>
    public SQLiteDB Mydb;
    /// <summary>
    /// When true, Start drops every user table right after the file is prepared, so the create
    /// calls rebuild them empty and the seed rows become the only rows.
    /// </summary>
    public bool IsDropTable = false;
    public List<string> defaultTables;
    public GameObject StartImage;
    public MenuManager Mymanager;
    /// <summary>
    /// Cleared and then appended to by CreateDatabase with progress messages.
    /// </summary>
    private string log;
    /// <summary>
    /// Order matters: CreateDatabase must set DBPath and Mydb first, dropping must come before
    /// creation so the CREATE TABLE IF NOT EXISTS statements rebuild the tables, and the dependent
    /// components are enabled only once every table exists.
    /// </summary>
    void Start()
    {
        if (StartImage != null)
        {
            StartImage.SetActive(true);
        }
        CreateDatabase();
        if (IsDropTable)
        {
            DropTables();
        }
        // Existing tables are kept, but the create calls for InGame, Setting, Turbo and SlowMotion
        // also insert a seed row on every launch, not only the first.
        CreateTableInGame();
        CreateTablePlayer();
        CreateTableSetting();
        CreateTableTurbo();
        CreateTableLevel();
        CreateTableMushak();
        CreateTableSlowMotion();
        // If no dataManager is attached to this GameObject, this step is skipped and nothing is
        // enabled.
        if (GetComponent<dataManager>() != null)
        {
            GetComponent<dataManager>().enabled = true;
        }
        if (Mymanager != null)
        {
            Mymanager.enabled = true;
        }
    }
    /// <summary>
    /// Reads every table name from SQLite's schema table; SQL identifiers are case-insensitive, so
    /// sqlite_Master matches, and the result also contains sqlite_sequence once any AUTOINCREMENT
    /// table exists. Opens and closes the connection on its own.
    /// </summary>
    public List<string> Select_Tabels()
    {
        Mydb.Open(DBPath);
        List<string> Tables = new List<string>();
        SQLiteQuery Q = new SQLiteQuery(Mydb, "select name from sqlite_Master where type='table'");
        while (Q.Step())
        {
            Tables.Add(Q.GetString("name"));
        }
        Mydb.Close();
        return Tables;
    }
    /// <summary>
    /// Drops each table that Select_Tabels reports except sqlite_sequence, which SQLite maintains
    /// itself and will not drop; each drop opens and closes the connection separately.
    /// </summary>
    void DropTables()
    {
        List<string> Tables = Select_Tabels();
        string DorpQ;
        for (int i = 0; i < Tables.Count; i++)
        {
         
                if (Tables[i].ToString().Trim() != "sqlite_sequence")
                {
                    // The square brackets quote the trimmed name, so a table named with a reserved
                    // word or a space still parses.
                    DorpQ = "DROP TABLE [" + Tables[i].ToString().Trim() + "];";
                    Mydb.Open(DBPath);
                    SQLiteQuery Query_ = new SQLiteQuery(Mydb, DorpQ);
                    Query_.Step();
                    Query_.Release();
                    Mydb.Close();
                }
        }
    }
    /// <summary>
    /// Creates the SQLiteDB instance and fixes DBPath, so it must run before any query method. It
    /// ends by setting the PlayerPrefs key DBCreated to 1, whichever branch ran.
    /// </summary>
    public void CreateDatabase()
    {
        Mydb = new SQLiteDB();
        log = string.Empty;
        // Application.persistentDataPath is kept by Unity between runs, and the file name is
        // fixed, so every launch points at the same database.
        DBPath = Application.persistentDataPath + "/PartabMushakArp.db";
        
        if (!File.Exists(DBPath))
        {
            Debug.Log("NotExsist");
            string srcPath = "PartabMushakArp.db";

            byte[] data = null;
            if (data != null)
            {

                Debug.Log(DBPath);
                using (FileStream FS = new FileStream(DBPath,FileMode.Create,FileAccess.Write))
                {

                    FS.Write(data, 0, data.Length);                
                    log += "\nCopy database from streaminAssets to persistentDataPath: " + DBPath;
                }
                Mydb.Open(DBPath);
                log += "\nDatabase created! filename: " + DBPath;
                Mydb.Close();
            }
        }
        else
        {
            // An existing file is only opened and closed here; its tables are kept or added by the
            // create calls that Start makes next.
            Mydb.Open(DBPath);
            log += "Database created! filename:" + DBPath;
            Mydb.Close();
        }     

                Mydb.Close();

         // Written after either branch, so the key records only that this method has run, not
         // which path it took.
         PlayerPrefs.SetInt("DBCreated", 1);
    }
   
    /// <summary>
    /// Yields the WWW object, so a coroutine started with it resumes only after the request has
    /// finished.
    /// </summary>
    IEnumerator Download(WWW www)
    {
        yield return www;   
    
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside the quoted SQL literal it is
    /// concatenated into: it's becomes it''s. Null returns null, and C# concatenation treats null
    /// as empty, so the literal becomes ''.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    //Level
    public void CreateTableLevel()
    {
        // IF NOT EXISTS keeps existing rows across launches. Unlike Setting or Turbo, no seed row
        // is inserted, so levels appear only through Insert_Level.
        string Q = " CREATE TABLE IF NOT EXISTS [Level] " +
            "([id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT," +
            "[Name] NVARCHAR(1000)  NULL," +
            "[CityName] NVARCHAR(1000)  NULL," +
            "[StarCount] INTEGER DEFAULT '0' NULL," +
            "[TargetCount] INTEGER DEFAULT '0' NULL,"+
            "[LifeCount] INTEGER DEFAULT '0' NULL," +
            "[IsLock] INTEGER DEFAULT '0' NULL,"+
            "[PriceToUnlock] INTEGER DEFAULT '0' NULL);";
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, Q);
        Query_.Step();
        Query_.Release();
        Mydb.Close();
    }
   
    /// <summary>
    /// StarCount always starts at 0. The text arguments are escaped and quoted, while the integers
    /// are written as plain literals. A second row with the same Name and CityName is not rejected,
    /// and IsLevelExist reports whether such a pair is already present.
    /// </summary>
    public void Insert_Level(string Name ,string CityName,int targetCount,int LifeCount,int PriceToUnlock,int IsLock )
    {
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "INSERT INTO Level (Name,CityName,StarCount,TargetCount,LifeCount,PriceToUnlock,IsLock) " +
            "VALUES ('" + EscapeSql(Name) + "','" + EscapeSql(CityName) + "',0," + targetCount + "," + LifeCount + "," + PriceToUnlock + "," + IsLock + ");");
        Query_.Step();
        Mydb.Close();
    }
	
		 
    /// <summary>
    /// Reads StarCount for one Name and CityName pair. If several rows match, the last row stepped
    /// wins. If none match, Count stays empty and int.Parse throws a FormatException.
    /// </summary>
    public int SelectLevelStarCount(string Name,string CityName)
    {
        Mydb.Open(DBPath);
        string Count = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select StarCount from Level where Name='" + EscapeSql(Name) + "' And CityName='"+EscapeSql(CityName)+"';");
        while (Query_.Step())
        {
            Count = Query_.GetInteger("StarCount").ToString();
        }
        Mydb.Close();
        return int.Parse(Count);
    }

    /// <summary>
    /// Keeps an int instead of text, so an unknown level returns 0 rather than throwing; with
    /// duplicate rows the last one read is returned.
    /// </summary>
    public int SelectLevelTargetCount(string Name, string CityName)
    {
        Mydb.Open(DBPath);
        int Count = 0;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select TargetCount from Level where Name='" + EscapeSql(Name) + "' And CityName='" + EscapeSql(CityName) + "';");
        while (Query_.Step())
        {
            Count = Query_.GetInteger("TargetCount");
        }
        Mydb.Close();
        return Count;
    }

    /// <summary>
    /// Same lookup as SelectLevelTargetCount: it returns 0 for a missing level and the last
    /// matching row when there are duplicates.
    /// </summary>
    public int SelectLevelLifeCount(string Name, string CityName)
    {
        Mydb.Open(DBPath);
        int Count = 0;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select LifeCount from Level where Name='" + EscapeSql(Name) + "' And CityName='" + EscapeSql(CityName) + "';");
        while (Query_.Step())
        {
            Count = Query_.GetInteger("LifeCount");
        }
        Mydb.Close();
        return Count;
    }

    /// <summary>
    /// StarCount is inserted unquoted, so it must be numeric text such as "3". If no level matches,
    /// SQLite changes nothing and no error is raised.
    /// </summary>
    public void UpdateStarCount(string Name, string CityName, string StarCount)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Level Set StarCount ="
                 + StarCount + " where Name='" + EscapeSql(Name) + "' And CityName='"+EscapeSql(CityName)+"';");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Writes 1 to IsLock on every row matching the pair; LevelChekIslockLevel returns the stored
    /// number as it is.
    /// </summary>
    public void unlockLevel(string Name, string CityName)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Level Set IsLock =1 where Name='" + EscapeSql(Name) + "' And CityName='" + EscapeSql(CityName) + "';");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Unlike the target and life readers, a missing level leaves Lock empty and int.Parse throws a
    /// FormatException.
    /// </summary>
    public int LevelChekIslockLevel(string Name, string CityName)
    {
        Mydb.Open(DBPath);

        string Lock = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select IsLock from Level where Name='" + EscapeSql(Name) + "' And CityName='" + EscapeSql(CityName) + "';");
        while (Query_.Step())
        {
            Lock = Query_.GetInteger("IsLock").ToString();
        }
        Mydb.Close();
        return int.Parse(Lock);
    }
    /// <summary>
    /// id is only filled inside the step loop, so the result is true exactly when at least one row
    /// matched; the id value itself is discarded.
    /// </summary>
    public bool IsLevelExist(string Name, string CityName)
    {
        Mydb.Open(DBPath);
        string id = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select id from Level where Name='" + EscapeSql(Name) + "' And CityName='" + EscapeSql(CityName) + "';");
        while (Query_.Step())
        {
            id = Query_.GetInteger("id").ToString();
        }
        Mydb.Close();
        if (id != string.Empty)
        {
            return true;
        }
        return false;
    }

    //Mushak
    public void CreateTableMushak()
    {
        // The three Upg columns are kept apart from the base Health, ManovrSpeed and GameSpeed
        // values: Insert_Mushak writes 0 to all three Upg columns, and only the UpdateUpg methods
        // change them.
        string Q = " CREATE TABLE IF NOT EXISTS Mushak " +
            "([id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT," +
            "[MushakName] NVARCHAR(1000)  NULL," +
            "[Health] INTEGER DEFAULT '0' NULL," +
            "[ManovrSpeed] INTEGER DEFAULT '0' NULL," +
            "[GameSpeed] INTEGER DEFAULT '0' NULL," +
            "[UpgGameSpeed] INTEGER DEFAULT '0' NULL," +
            "[UpgManovrSpeed] INTEGER DEFAULT '0' NULL," +
            "[UpgHealth] INTEGER DEFAULT '0' NULL," +
            "[IsLock] INTEGER DEFAULT '0' NULL);";
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, Q);
        Query_.Step();
        Query_.Release();
        Mydb.Close();


    }

    /// <summary>
    /// IsLock comes from the caller, and each Upg column starts at 0. Duplicate names are not
    /// rejected; MushakIsExist tells whether a name is already stored.
    /// </summary>
    public void Insert_Mushak(string MushakName, int Health, int ManovrSpeed, int GameSpeed,int IsLock)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "INSERT INTO Mushak (MushakName,Health,ManovrSpeed,GameSpeed,UpgGameSpeed,UpgManovrSpeed,UpgHealth,IsLock) " +
            "VALUES ('" + EscapeSql(MushakName) + "'," + Health + "," + ManovrSpeed + "," + GameSpeed + ",0,0,0,"+IsLock+");");
        Query_.Step();
        Query_.Release();
        Mydb.Close();
    }

    /// <summary>
    /// The name is trimmed before escaping, so " Name " finds "Name". A null name throws at Trim.
    /// When nothing matches, GameSpeed stays empty and Convert.ToInt32 throws a FormatException.
    /// </summary>
    public int SelectMushakGameSpeed(string MushakName)
    {
        Mydb.Open(DBPath);
        string GameSpeed = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select GameSpeed from Mushak where MushakName='" + EscapeSql(MushakName.Trim()) + "';");
        while (Query_.Step())
        {
            GameSpeed = Query_.GetInteger("GameSpeed").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(GameSpeed);
    }

    /// <summary>
    /// Same trimmed lookup as SelectMushakGameSpeed; an unknown name throws a FormatException and
    /// duplicates return the last row read.
    /// </summary>
    public int SelectMushakIsLock(string MushakName)
    {
        Mydb.Open(DBPath);
        string Lock = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select Islock from Mushak where MushakName='" + EscapeSql(MushakName.Trim()) + "';");
        while (Query_.Step())
        {
            Lock = Query_.GetInteger("IsLock").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(Lock);
    }
    /// <summary>
    /// Uses the name untrimmed, unlike the select methods, so only the exact stored text matches;
    /// it sets IsLock to 1.
    /// </summary>
    public void UnlockMushak(string MushakName)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Mushak Set IsLock =1 where MushakName='" + EscapeSql(MushakName) + "';");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Returns the stored UpgGameSpeed, which stays 0 until UpdateUpgGameSpeed changes it; an
    /// unknown name throws a FormatException.
    /// </summary>
    public int SelectMushakUpgGameSpeed(string MushakName)
    {
        Mydb.Open(DBPath);
        string UpgGameSpeed = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgGameSpeed from Mushak where MushakName='" + EscapeSql(MushakName.Trim()) + "';");
        while (Query_.Step())
        {
            UpgGameSpeed = Query_.GetInteger("UpgGameSpeed").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(UpgGameSpeed);
    }
    /// <summary>
    /// Value is trimmed and placed unquoted in the SET clause, so " 2 " becomes UpgGameSpeed =2;
    /// non-numeric text makes the statement fail. The name is not trimmed.
    /// </summary>
    public void UpdateUpgGameSpeed(string Value, string MushakName)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Mushak Set UpgGameSpeed =" + Value.Trim() + " where MushakName='" + EscapeSql(MushakName) + "';");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Keeps an int, so an unknown name returns 0 rather than throwing, unlike the GameSpeed
    /// reader.
    /// </summary>
    public int SelectMushakManovrSpeed(string MushakName)
    {
        Mydb.Open(DBPath);
        int ManovrSpeed = 0;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select ManovrSpeed from Mushak where MushakName='" + EscapeSql(MushakName.Trim()) + "';");
        while (Query_.Step())
        {
            ManovrSpeed = Query_.GetInteger("ManovrSpeed");
        }
        Mydb.Close();
        return ManovrSpeed;
    }
    /// <summary>
    /// Text-based like the UpgGameSpeed reader: an unknown name throws a FormatException.
    /// </summary>
    public int SelectMushakUpgManovrSpeed(string MushakName)
    {
        Mydb.Open(DBPath);
        string UpgManovrSpeed = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgManovrSpeed from Mushak where MushakName='" + EscapeSql(MushakName.Trim()) + "';");
        while (Query_.Step())
        {
            UpgManovrSpeed = Query_.GetInteger("UpgManovrSpeed").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(UpgManovrSpeed);
    }
    /// <summary>
    /// Same shape as UpdateUpgGameSpeed: numeric text, trimmed and unquoted, written to every row
    /// with the exact name.
    /// </summary>
    public void UpdateUpgManovrSpeed(string Value, string MushakName)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Mushak Set UpgManovrSpeed =" + Value.Trim() + " where MushakName='" + EscapeSql(MushakName) + "';");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Health starts as an int 0, so a missing name returns 0; the Convert.ToInt32 call receives an
    /// int and returns it unchanged.
    /// </summary>
    public int SelectMushakHealth(string MushakName)
    {
        Mydb.Open(DBPath);
        int Health = 0;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select Health from Mushak where MushakName='" + EscapeSql(MushakName.Trim()) + "';");
        while (Query_.Step())
        {
            Health = Query_.GetInteger("Health");
        }
        Mydb.Close();
        return Convert.ToInt32(Health);
    }
    /// <summary>
    /// Returns 0 both for a stored 0 and for an unknown name, because the variable starts at 0.
    /// </summary>
    public int SelectMushakUpgHealth(string MushakName)
    {
        Mydb.Open(DBPath);
        int UpgHealth = 0;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgHealth from Mushak where MushakName='" + EscapeSql(MushakName.Trim()) + "';");
        while (Query_.Step())
        {
            UpgHealth = Query_.GetInteger("UpgHealth");
        }
        Mydb.Close();
        return Convert.ToInt32(UpgHealth);
    }
    /// <summary>
    /// Writes UpgHealth with the same unquoted numeric Value pattern as the other UpdateUpg
    /// methods.
    /// </summary>
    public void UpdateUpgHealth(string Value, string MushakName)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Mushak Set UpgHealth =" + Value.Trim() + " where MushakName='" + EscapeSql(MushakName) + "';");
        Updateq.Step();
        Mydb.Close();
    }


    /// <summary>
    /// True when any row matches the trimmed name, since id is only set inside the step loop.
    /// </summary>
    public bool MushakIsExist(string MushakName)
    {
        Mydb.Open(DBPath);

        string id = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select id from Mushak where MushakName='" + EscapeSql(MushakName.Trim()) + "';");
        while (Query_.Step())
        {
            id = Query_.GetInteger("id").ToString();
        }
        Mydb.Close();
        if (id.Trim() != string.Empty)
        {
            return true;
        }
        return false;
    }



    //Setting
    public void CreateTableSetting()
    {
        // The seed insert leaves out the volume columns, so they take their column defaults of
        // 0.5, 1 and 1, and IsDoubleCoin takes 0.
        string Q = " CREATE TABLE IF NOT EXISTS [Setting] " +
            "([id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT," +
            "[IsJoy] INTEGER DEFAULT '0' NULL," +
            "[IsAcc] INTEGER DEFAULT '0' NULL," +
            "[IsFinger] INTEGER DEFAULT '0' NULL," +
            "[GraphicQuality] INTEGER DEFAULT '0' NULL," +
            "[IsMotionBlur] INTEGER DEFAULT '0' NULL," +
            "[MusicVol] Double DEFAULT '0.5' NULL," +
            "[EffectVol] Double DEFAULT '1' NULL," +
            "[DialogVol] Double DEFAULT '1' NULL," +
            "[IsDoubleCoin] Double DEFAULT '0' NULL)";
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, Q);
        Query_.Step();
        Query_.Release();
        Mydb.Close();

        //For first time
        Mydb.Open(DBPath);
        // This insert runs on every call, not only when the table is new, so rows build up across
        // launches; every Setting accessor reads and writes only id 1. It seeds IsAcc 1 and
        // GraphicQuality 3, with the other flags at 0.
        Query_ = new SQLiteQuery(Mydb, "INSERT INTO Setting (IsJoy,IsAcc,IsFinger,GraphicQuality,IsMotionBlur) " +
            "VALUES (0,1,0,3,0);");
        Query_.Step();
        Mydb.Close();
    }

    /// <summary>
    /// If there is no row with id 1, Value stays empty and int.Parse throws a FormatException.
    /// </summary>
    public int SelectIsMotionBlur()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select IsMotionBlur from Setting where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("IsMotionBlur").ToString();
        }
        Mydb.Close();
        return int.Parse(Value);
    }
    /// <summary>
    /// Value must be numeric text; it is trimmed and written unquoted to the id 1 row.
    /// </summary>
    public void UpdateIsMotionBlur(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Setting Set IsMotionBlur =" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// The column is a Double read with GetDouble and then parsed as an int. A whole value such as
    /// 1 prints as "1" and parses, but a fractional value such as 0.5 throws a FormatException.
    /// </summary>
    public int SelectIsDoubleCoin()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select IsDoubleCoin from Setting where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("IsDoubleCoin").ToString();
        }
        Mydb.Close();
        return int.Parse(Value);
    }
    public void UpdateIsDoubleCoin(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Setting Set IsDoubleCoin =" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns the id 1 value, which the seed row sets to 3.
    /// </summary>
    public int SelectGraphicQuality()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select GraphicQuality from Setting where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("GraphicQuality").ToString();
        }
        Mydb.Close();
        return int.Parse(Value);
    }
    /// <summary>
    /// Same numeric-text pattern as UpdateIsMotionBlur, applied to GraphicQuality.
    /// </summary>
    public void UpdateGraphicQuality(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Setting Set GraphicQuality =" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Turns the three flags into one code by priority: IsJoy gives 0, else IsAcc gives 1, else
    /// IsFinger gives 2, else -1. The seed row (0,1,0) returns 1. If several flags are 1, the first
    /// wins, so (1,1,0) returns 0, and a missing row returns -1.
    /// </summary>
    public int SelectKindOfJoyStick()
    {
        Mydb.Open(DBPath);

        string Joy = string.Empty;
        string Acc = string.Empty;
        string Finger = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select IsJoy,IsAcc,IsFinger from Setting where id=1;");
        while (Query_.Step())
        {
            Joy = Query_.GetInteger("IsJoy").ToString();
            Acc = Query_.GetInteger("IsAcc").ToString();
            Finger = Query_.GetInteger("IsFinger").ToString();
        }
        Mydb.Close();
        if (Joy.Trim() == "1")
        {
            return 0;
        }
        else
            if (Acc.Trim() == "1")
            {
                return 1;
            }
            else if (Finger.Trim() == "1")
            {
                return 2;
            }
        return -1;
    }
    /// <summary>
    /// Writes all three flags in one statement so they change together. Nothing stops more than one
    /// flag being 1; SelectKindOfJoyStick resolves that by priority.
    /// </summary>
    public void UpdateIsJoy(int IsJoy, int IsAcc, int IsFinger)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Setting Set IsJoy =" + IsJoy + ",IsAcc=" + IsAcc + ",IsFinger=" + IsFinger + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// The value goes from double to text to float; for the seed row this gives 0.5 from the column
    /// default. A missing row makes float.Parse throw.
    /// </summary>
    public float SelectMusicVol()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select MusicVol from Setting where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("MusicVol").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    /// <summary>
    /// Value is written unquoted, so it must be a SQL numeric literal such as 0.75, with a dot as
    /// the decimal separator.
    /// </summary>
    public void UpdateMusicVol(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Setting Set MusicVol =" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Same double-to-float path as SelectMusicVol; the seed row yields 1 from the column default.
    /// </summary>
    public float SelectEffectVol()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select EffectVol from Setting where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("EffectVol").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    /// <summary>
    /// Same unquoted numeric write as UpdateMusicVol, for EffectVol.
    /// </summary>
    public void UpdateEffectVol(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Setting Set EffectVol =" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Same path as SelectEffectVol; the seed row yields 1.
    /// </summary>
    public float SelectDialogVol()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select DialogVol from Setting where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("DialogVol").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    /// <summary>
    /// Same unquoted numeric write, for DialogVol on id 1.
    /// </summary>
    public void UpdateDialogVol(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Setting Set DialogVol =" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    //Turbo
    public void CreateTableTurbo()
    {
        // The Double columns hold base values, and the INTEGER Upg columns change only through the
        // UpdateTurboUpg methods.
        string Q = " CREATE TABLE IF NOT EXISTS [Turbo] " +
            "([id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT," +
            "[Duration] Double DEFAULT '0' NULL," +
            "[DurationF] Double DEFAULT '0' NULL,"+
            "[TurboSpeed] Double DEFAULT '0' NULL,"+
            "[TurboSpeedFull] Double DEFAULT '0' NULL,"+
            "[FillTime] Double DEFAULT '0' NULL," +
            "[UpgFillTime] INTEGER DEFAULT '0' NULL," +
            "[UpgDuration] INTEGER DEFAULT '0' NULL,"+
            "[UpgSpeed] INTEGER DEFAULT '0' NULL)";
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, Q);
        Query_.Step();
        Query_.Release();
        Mydb.Close();

        //For first time
        Mydb.Open(DBPath);
        // Seeds Duration 0.2, DurationF 0.3, TurboSpeed 80, TurboSpeedFull 90 and FillTime 5, with
        // every Upg column at 0. Like the Setting seed, it runs on every call, while the accessors
        // use only id 1.
        Query_ = new SQLiteQuery(Mydb, "INSERT INTO Turbo (Duration,DurationF,TurboSpeed,TurboSpeedFull,FillTime,UpgFillTime,UpgDuration,UpgSpeed) " +
            "VALUES (0.2,0.3,"+80+","+90+","+5+",0,0,0);");
        Query_.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns UpgSpeed of row 1, which starts at 0; a missing row throws a FormatException.
    /// </summary>
    public int SelectTurboUpgSpeed()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgSpeed from Turbo where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("UpgSpeed").ToString();
        }
        Mydb.Close();
        return int.Parse(Value);
    }
    /// <summary>
    /// Value is trimmed numeric text placed unquoted in the SET clause.
    /// </summary>
    public void UpdateTurboUpgSpeed(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Turbo Set UpgSpeed =" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns UpgDuration of row 1, 0 in the seed row.
    /// </summary>
    public int SelectTurboUpgDuration()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgDuration from Turbo where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("UpgDuration").ToString();
        }
        Mydb.Close();
        return int.Parse(Value);
    }
    /// <summary>
    /// Writes UpgDuration on id 1 with the same unquoted numeric text.
    /// </summary>
    public void UpdateTurboUpgDuration(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Turbo Set UpgDuration=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Returns UpgFillTime of row 1; empty text from a missing row makes int.Parse throw.
    /// </summary>
    public int SelectTurboUpgFillTime()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgFillTime from Turbo where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("UpgFillTime").ToString();
        }
        Mydb.Close();
        return int.Parse(Value);
    }
    /// <summary>
    /// Same unquoted numeric update, for UpgFillTime.
    /// </summary>
    public void UpdateTurboUpgFillTime(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Turbo Set UpgFillTime=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Reads a Double and returns it as a float, so the seeded 5 comes back as 5f.
    /// </summary>
    public float SelectTurboFillTime()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select FillTime from Turbo where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("FillTime").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    /// <summary>
    /// A decimal Value must use a dot, because it becomes a SQL literal directly.
    /// </summary>
    public void UpdateTurboFillTime(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Turbo Set FillTime=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    //TurboSpeedFull
    public float SelectTurboSpeedFull()
    {
        // Returns TurboSpeedFull of row 1, seeded at 90.
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select TurboSpeedFull from Turbo where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("TurboSpeedFull").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    public void UpdateTurboSpeedFull(string Value)
    {
        // Writes TurboSpeedFull on id 1 from trimmed numeric text.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Turbo Set TurboSpeedFull=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    //TurboSpeed
    public float SelectTurboSpeed()
    {
        // Returns TurboSpeed of row 1, seeded at 80.
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select TurboSpeed from Turbo where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("TurboSpeed").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    public void UpdateTurboSpeed(string Value)
    {
        // Writes TurboSpeed on id 1 from trimmed numeric text.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Turbo Set TurboSpeed=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Reads the DurationF column, seeded at 0.3, through the same double-to-text-to-float path.
    /// </summary>
    public float SelectTurboDurationFull()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select DurationF from Turbo where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("DurationF").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    /// <summary>
    /// Writes DurationF, the column SelectTurboDurationFull reads.
    /// </summary>
    public void UpdateTurboDurationFull(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Turbo Set DurationF=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }


    /// <summary>
    /// Returns Duration of row 1, seeded at 0.2.
    /// </summary>
    public float SelectTurboDuration()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select Duration from Turbo where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("Duration").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    /// <summary>
    /// Writes Duration on id 1 from trimmed numeric text.
    /// </summary>
    public void UpdateTurboDuration(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Turbo Set Duration=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

   

  


    //Player
    public void CreateTablePlayer()
    {
        // Unlike the other single-row tables, no seed row is inserted here; the first row comes
        // from Insert_Player, and PlayerCount reports how many rows exist.
        string Q = " CREATE TABLE IF NOT EXISTS [Player] " +
            "([id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT," +
            "[Name] NVARCHAR(1000)  NULL," +
            "[PhoneNo] NVARCHAR(1000)  NULL," +
            "[CDie] INTEGER DEFAULT '0' NULL," +
            "[CStar] INTEGER DEFAULT '0' NULL," +
            "[CJakhali] INTEGER DEFAULT '0' NULL," +
            "[CEsabat] INTEGER DEFAULT '0' NULL," +
            "[CPlayingGame] INTEGER DEFAULT '0' NULL," +
            "[CPlayDuration] INTEGER DEFAULT '0' NULL,"+
            "[CTurboFull] INTEGER DEFAULT '0' NULL,"+
            "[CSlowFull] INTEGER DEFAULT '0' NULL,"+
            "[CScore] INTEGER DEFAULT '0' NULL,"+
            "[CTarget] INTEGER DEFAULT '0' NULL,"+
            "[CPrefect] INTEGER DEFAULT '0' NULL,"+
            "[UpgCatchHealth] INTEGER DEFAULT '0' NULL,"+
            "[UpgCatchTurbo] INTEGER DEFAULT '0' NULL,"+
            "[UpgCatchShield] INTEGER DEFAULT '0' NULL,"+
            "[MyId] INTEGER DEFAULT '0' NULL)";
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, Q);
        Query_.Step();
        Query_.Release();
        Mydb.Close();
    }
    /// <summary>
    /// Collects every Name and returns the first, turning each '|' back into the character that
    /// Insert_Player and UpdatePlayerProfile replaced with '|'. An empty Player table makes Name[0]
    /// throw an ArgumentOutOfRangeException.
    /// </summary>
    public string PlayerName()
    {
        Mydb.Open(DBPath);

        List<string> Name = new List<string>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select Name from Player;");
        while (Query_.Step())
        {
            Name.Add(Query_.GetString("Name"));
        }
        Mydb.Close();
        Name[0] = Name[0].Replace('|', 'ا');
        return Name[0];
    }
    /// <summary>
    /// Only Name is remapped on write, so PhoneNo comes back as stored; an empty table throws at
    /// PhoneNo[0].
    /// </summary>
    public string PlayerPhoneNo()
    {
        Mydb.Open(DBPath);

        List<string> PhoneNo = new List<string>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select PhoneNo from Player;");
        while (Query_.Step())
        {
            PhoneNo.Add(Query_.GetString("PhoneNo"));
        }
        Mydb.Close();
        return PhoneNo[0];
    }
    /// <summary>
    /// Returns MyId of the first row, or -1 when the table is empty, so it can be called before
    /// Insert_Player without throwing.
    /// </summary>
    public int PlayerId()
    {
        Mydb.Open(DBPath);

        List<int> Id = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select MyId from Player;");
        while (Query_.Step())
        {
            Id.Add(Query_.GetInteger("MyId"));
        }
        Mydb.Close();
        if (Id.Count > 0)
        {
            return Id[0];
        }
        return -1;
    }
    /// <summary>
    /// Replaces each 'ا' with '|' before storing, the reverse of the mapping in PlayerName, and
    /// writes CScore as 313 while the other counters take their default of 0. Duplicates are not
    /// checked, and the writers below update only id 1.
    /// </summary>
    public void Insert_Player(string Name, string PhoneNo)
    {
        Mydb.Open(DBPath);
        Name = Name.Replace('ا', '|');
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "INSERT INTO Player (Name,PhoneNo,CScore) VALUES ('" + EscapeSql(Name) + "','" + EscapeSql(PhoneNo) + "',313);");
        Query_.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Counts the Player rows by collecting their ids; an empty table gives 0.
    /// </summary>
    public int PlayerCount()
    {
        Mydb.Open(DBPath);

        List<int> Id = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select id from Player;");
        while (Query_.Step())
        {
            Id.Add(Query_.GetInteger("id"));
        }
        Mydb.Close();
        return Id.Count;
    }
    /// <summary>
    /// Applies the same character mapping as Insert_Player, then trims and escapes both fields;
    /// only the row with id 1 changes.
    /// </summary>
    public void UpdatePlayerProfile(string Name, string PhoneNo)
    {
        Mydb.Open(DBPath);
        Name = Name.Replace('ا', '|');
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set Name='" + EscapeSql(Name.Trim()) + "',PhoneNo='" + EscapeSql(PhoneNo.Trim()) + "' where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Id is trimmed and written unquoted into MyId, so it must be integer text; PlayerId reads it
    /// back.
    /// </summary>
    public void UpdatePlayerId(string Id)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set MyId=" + Id.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// The Player readers take the first row of a query without a WHERE clause, while the writers
    /// address id 1; with a single row these are the same. An empty table throws at Value[0].
    /// </summary>
    public int PlayerUpgCatchShield()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgCatchShield from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("UpgCatchShield"));
        }
        Mydb.Close();
        return Value[0];
    }
    /// <summary>
    /// Writes UpgCatchShield on id 1 from trimmed numeric text.
    /// </summary>
    public void UpdatePlayerUpgCatchShield(string value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set UpgCatchShield="+value.Trim()+" where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Same first-row read as PlayerUpgCatchShield, for UpgCatchTurbo.
    /// </summary>
    public int PlayerUpgCatchTurbo()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgCatchTurbo from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("UpgCatchTurbo"));
        }
        Mydb.Close();
        return Value[0];
    }
    /// <summary>
    /// Writes UpgCatchTurbo on id 1 from trimmed numeric text.
    /// </summary>
    public void UpdatePlayerUpgCatchTurbo(string value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set UpgCatchTurbo=" + value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Same first-row read, for UpgCatchHealth; it throws when no player exists.
    /// </summary>
    public int PlayerUpgCatchHealth()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgCatchHealth from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("UpgCatchHealth"));
        }
        Mydb.Close();
        return Value[0];
    }
    /// <summary>
    /// Writes UpgCatchHealth on id 1 from trimmed numeric text.
    /// </summary>
    public void UpdatePlayerUpgCatchHealth(string value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set UpgCatchHealth=" + value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns CTarget of the first row, which UpdateAddTargetCount relies on for its increment.
    /// </summary>
    public int PlayerTargetCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CTarget from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CTarget"));
        }
        Mydb.Close();
        return Value[0];
    }
    /// <summary>
    /// Overwrites CTarget on id 1; UpdateAddTargetCount is the increment-by-one variant.
    /// </summary>
    public void UpdateTargetCount(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CTarget=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// A read-modify-write. PlayerTargetCount opens and closes the connection itself, so it runs
    /// before this method opens it. For example, CTarget 4 is read, becomes 5 and is written back
    /// to id 1.
    /// </summary>
    public void UpdateAddTargetCount()
    {
        int Value = PlayerTargetCount();
        Value++;
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CTarget=" + Value + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns CPrefect of the first row; it throws when the table is empty.
    /// </summary>
    public int PlayerPrefectCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CPrefect from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CPrefect"));
        }
        Mydb.Close();
        return Value[0];
    }

    /// <summary>
    /// Same read-increment-write as UpdateAddTargetCount, on CPrefect: a stored 0 becomes 1.
    /// </summary>
    public void UpdateAddPrefectCount()
    {
        int Value = PlayerPrefectCount();
        Value++;
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CPrefect=" + Value + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Overwrites CDie on id 1 with trimmed numeric text.
    /// </summary>
    public void UpdateDieCount(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CDie=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Reads through PlayerDieCount before opening the connection, then writes the value plus one,
    /// so 2 becomes 3.
    /// </summary>
    public void UpdateAddDieCount()
    {
        int Value = PlayerDieCount();
        Value++;
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CDie=" + Value + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Returns CDie of the first row; it throws when no player exists.
    /// </summary>
    public int PlayerDieCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CDie from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CDie"));
        }
        Mydb.Close();
        return Value[0];
    }
    //CScore
    public void UpdateScoreCount(string Value)
    {
        // Overwrites CScore on id 1 with trimmed numeric text.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CScore=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Returns -1 for an empty table, like PlayerId; a fresh player reads 313, as written by
    /// Insert_Player.
    /// </summary>
    public int PlayerScoreCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CScore from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CScore"));
        }
        Mydb.Close();
        if (Value.Count > 0)
        {
            return Value[0];
        }
        return -1;
    }

    //Star
    public void PlayerAddStarCount(int Value)
    {
        // Adds Value to the stored CStar: with 7 stored and Value 3 it writes 10, and a negative
        // Value lowers it. The read closes the connection before this method opens it.
        int Star = PlayerStarCount();
        Star += Value;
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CStar=" + Star + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Returns CStar of the first row; an empty table throws at Value[0].
    /// </summary>
    public int PlayerStarCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CStar from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CStar"));
        }
        Mydb.Close();
        return Value[0];
    }

    //Jakhali
    public void UpdateJakhaliCount(string Value)
    {
        // Overwrites CJakhali on id 1; Value must be numeric text.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CJakhali=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Returns CJakhali of the first row; it throws when no player exists.
    /// </summary>
    public int PlayerJakhaliCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CJakhali from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CJakhali"));
        }
        Mydb.Close();
        return Value[0];
    }

    //Esabat
    public void UpdateEsabatCount(string Value)
    {
        // Overwrites CEsabat on id 1; Value must be numeric text.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CEsabat=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns CEsabat of the first row; it throws when no player exists.
    /// </summary>
    public int PlayerEsabatCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CEsabat from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CEsabat"));
        }
        Mydb.Close();
        return Value[0];
    }
    //PlayingGame
    public void UpdatePlayingGameCount(string Value)
    {
        // Overwrites CPlayingGame on id 1 from trimmed numeric text.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CPlayingGame=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns CPlayingGame of the first row; it throws when no player exists.
    /// </summary>
    public int PlayerPlayingGameCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CPlayingGame from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CPlayingGame"));
        }
        Mydb.Close();
        return Value[0];
    }

    //PlayDuration
    public void UpdatePlayDurationCount(string Value)
    {
        // Overwrites CPlayDuration on id 1; the column is INTEGER, so a whole number is expected.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CPlayDuration=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns CPlayDuration of the first row; the capitalised From keyword is equivalent in SQL.
    /// </summary>
    public int PlayerPlayDurationCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CPlayDuration From Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CPlayDuration"));
        }
        Mydb.Close();
        return Value[0];
    }



    //TurboFull
    public void UpdateTurboFullCount(string Value)
    {
        // Overwrites CTurboFull on id 1 from trimmed numeric text.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CTurboFull=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns CTurboFull of the first row; it throws when no player exists.
    /// </summary>
    public int PlayerTurboFullCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CTurboFull from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CTurboFull"));
        }
        Mydb.Close();
        return Value[0];
    }
	
		//CSlowFull
    public void UpdateSlowFullCount(string Value)
    {
        // Overwrites CSlowFull on id 1 from trimmed numeric text.
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update Player Set CSlowFull="+Value.Trim()+" where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns CSlowFull of the first row; it throws when no player exists.
    /// </summary>
    public int PlayerSlowFullCount()
    {
        Mydb.Open(DBPath);

        List<int> Value = new List<int>();
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select CSlowFull from Player;");
        while (Query_.Step())
        {
            Value.Add(Query_.GetInteger("CSlowFull"));
        }
        Mydb.Close();
        return Value[0];
    }
    //InGame
    public void CreateTableInGame()
    {
        // Holds one row of in-game state addressed as id 1 by every accessor below.
        string Q = " CREATE TABLE IF NOT EXISTS [InGame] " +
            "([id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT," +
                  "[TurboCount] INTEGER DEFAULT '0' NULL,"+
                  "[Health] INTEGER DEFAULT '0' NULL," +
                  "[Score] INTEGER DEFAULT '0' NULL,"+
                  "[LifeCount] INTEGER DEFAULT '0' NULL,"+
                  "[TargetCount] INTEGER DEFAULT '0' NULL," +
                  "[MaxLifeCount] INTEGER DEFAULT '0' NULL," +
                  "[MaxTargetCount] INTEGER DEFAULT '0' NULL," +
                  "[SlowCount] INTEGER DEFAULT '0' NULL)";
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, Q);
        Query_.Step();
        Query_.Release();
        Mydb.Close();

        //For first time
        Mydb.Open(DBPath);
        // Inserts an all-zero row on each call. The column list names slowCount, which SQLite
        // matches to SlowCount because column names are case-insensitive.
        Query_ = new SQLiteQuery(Mydb, "INSERT INTO InGame (TurboCount,Health,Score,LifeCount,TargetCount,MaxLifeCount,MaxTargetCount,slowCount) " +
            "VALUES (0,0,0,0,0,0,0,0);");
        Query_.Step();
        Mydb.Close();
    }
		
    /// <summary>
    /// Joins eight values with ':' in the order Health, TurboCount, SlowCount, LifeCount,
    /// TargetCount, MaxLifeCount, MaxTargetCount, Score, the same order as UpdateInGameData's
    /// parameters. The seed row gives 0:0:0:0:0:0:0:0, Health 80 with TurboCount 2 gives
    /// 80:2:0:0:0:0:0:0, and a missing row gives an empty string.
    /// </summary>
    public string SelectInGameData()
    {
        string Data = string.Empty;
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select * from InGame where id=1;");
        while (Query_.Step())
        {
            Data = string.Empty;
            Data += Query_.GetInteger("Health").ToString();
            Data +=":"+ Query_.GetInteger("TurboCount").ToString();
            Data += ":" + Query_.GetInteger("SlowCount").ToString();
            Data += ":" + Query_.GetInteger("LifeCount").ToString();
            Data += ":" + Query_.GetInteger("TargetCount").ToString();
            Data += ":" + Query_.GetInteger("MaxLifeCount").ToString();
            Data += ":" + Query_.GetInteger("MaxTargetCount").ToString();
            Data += ":" + Query_.GetInteger("Score").ToString();
        }
        Mydb.Close();
        return Data;
    }
	
	 /// <summary>
	 /// A missing id 1 row leaves Value empty, so Convert.ToInt32 throws a FormatException.
	 /// </summary>
	 public int SelectInGameTurboCount()
    {
        string Value = string.Empty;
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select TurboCount from InGame where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("TurboCount").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(Value);
    }
    /// <summary>
    /// Writes TurboCount on id 1; the int parameter needs no quoting.
    /// </summary>
    public void UpdateInGameTurboCount(int turboCount)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update InGame Set TurboCount="+turboCount+" where id=1;");
        Updateq.Step();
        Mydb.Close();
    }
	
		 /// <summary>
		 /// Returns SlowCount of id 1; it throws a FormatException if the row is missing.
		 /// </summary>
		 public int SelectInGameSlowCount()
    {
        string Value = string.Empty;
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select SlowCount from InGame where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("SlowCount").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(Value);
    }
    /// <summary>
    /// Writes SlowCount on id 1 from an int.
    /// </summary>
    public void UpdateInGameSlowCount(int SlowCount)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update InGame Set SlowCount=" + SlowCount + " where id=1;");
        Updateq.Step();
        Mydb.Close();
    }
		  /// <summary>
		  /// Value is cleared at each step, so only one row's Health is kept; a missing row throws
		  /// at Convert.ToInt32.
		  /// </summary>
		  public int SelectInGameHealth()
    {
        string Value = string.Empty;
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select Health from InGame where id=1;");
        while (Query_.Step())
        {
            Value = string.Empty;
            Value += Query_.GetInteger("Health").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(Value);
    }
    /// <summary>
    /// Writes Health on id 1 from an int.
    /// </summary>
    public void UpdateInGameHealth(int Health)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update InGame Set Health="+Health+" where id=1;");
        Updateq.Step();
        Mydb.Close();
    }
		
		 /// <summary>
		 /// Returns Score of id 1, using the same clear-then-append pattern as SelectInGameHealth.
		 /// </summary>
		 public int SelectInGameScore()
    {
        string Value = string.Empty;
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select Score from InGame where id=1;");
        while (Query_.Step())
        {
            Value = string.Empty;
            Value += Query_.GetInteger("Score").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(Value);
    }
    /// <summary>
    /// Writes Score on id 1 from an int.
    /// </summary>
    public void UpdateInGameScore(int Score)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update InGame Set Score=" + Score + " where id=1;");
        Updateq.Step();
        Mydb.Close();
    }

		  /// <summary>
		  /// Writes all eight columns in one statement, in the order SelectInGameData returns them.
		  /// Lower-case names such as turboCount still match, because SQLite column names are
		  /// case-insensitive.
		  /// </summary>
		  public void UpdateInGameData(int Health, int turboCount, int slowCount, int LifeCount, int targetCount, int MaxLifeCount, int MaxTargetCount, int Score)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update InGame Set Health=" + Health + ",turboCount=" + turboCount + ",slowCount=" + slowCount + ",lifeCount=" +
		LifeCount + ",targetCount=" + targetCount + ",MaxLifeCount=" + MaxLifeCount + ",MaxTargetCount=" + MaxTargetCount + ",Score=" + Score + " where id=1;");
        Updateq.Step();
        Mydb.Close();
    }
	
	/// <summary>
	/// Returns LifeCount of id 1; it throws a FormatException if the row is missing.
	/// </summary>
	public int SelectInGameLifeCount()
    {
        string Value = string.Empty;
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select LifeCount from InGame where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("LifeCount").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(Value);
    }
    /// <summary>
    /// Writes LifeCount on id 1 from an int.
    /// </summary>
    public void UpdateInGameLifeCount(int LifeCount)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update InGame Set LifeCount=" + LifeCount + " where id=1;");
        Updateq.Step();
        Mydb.Close();
    }
		
	/// <summary>
	/// Returns TargetCount of id 1; it throws if the row is missing.
	/// </summary>
	public int SelectInGameTargetCount()
    {
        string Value = string.Empty;
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select TargetCount from InGame where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("TargetCount").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(Value);
    }
    /// <summary>
    /// Writes TargetCount on id 1 from an int.
    /// </summary>
    public void UpdateInGameTargetCount(int TargetCount)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update InGame Set TargetCount=" + TargetCount + " where id=1;");
        Updateq.Step();
        Mydb.Close();
    }
	
		  /// <summary>
		  /// Returns MaxTargetCount of id 1; there is no separate reader for MaxLifeCount, which
		  /// only SelectInGameData returns.
		  /// </summary>
		  public int SelectInGameMaxTargetCount()
    {
        string Value = string.Empty;
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select MaxTargetCount from InGame where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("MaxTargetCount").ToString();
        }
        Mydb.Close();
        return Convert.ToInt32(Value);
    }
    /// <summary>
    /// Writes MaxTargetCount on id 1 from an int.
    /// </summary>
    public void UpdateInGameMaxTargetCount(int MaxTargetCount)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update InGame Set MaxTargetCount=" + MaxTargetCount + " where id=1;");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Follows the Turbo pattern with fewer columns: the Double columns hold base values and the
    /// INTEGER Upg columns start at 0.
    /// </summary>
    public void CreateTableSlowMotion()
    {
        string Q = " CREATE TABLE IF NOT EXISTS [SlowMotion] " +
            "([id] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT," +
            "[Duration] Double DEFAULT '0' NULL," +           
            "[FillTime] Double DEFAULT '0' NULL," +
            "[UpgFillTime] INTEGER DEFAULT '0' NULL," +
            "[UpgDuration] INTEGER DEFAULT '0' NULL)";
        Mydb.Open(DBPath);
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, Q);
        Query_.Step();
        Query_.Release();
        Mydb.Close();

        //For first time
        Mydb.Open(DBPath);
        // Seeds Duration 0.1 and FillTime 5 on every call, while the accessors use only id 1.
        Query_ = new SQLiteQuery(Mydb, "INSERT INTO SlowMotion (Duration,FillTime,UpgFillTime,UpgDuration) " +
            "VALUES (0.1,5,0,0);");
        Query_.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns UpgDuration of id 1; a missing row makes int.Parse throw.
    /// </summary>
    public int SelectSlowMotionUpgDuration()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgDuration from SlowMotion where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("UpgDuration").ToString();
        }
        Mydb.Close();
        return int.Parse(Value);
    }
    /// <summary>
    /// Writes UpgDuration on id 1 from trimmed numeric text.
    /// </summary>
    public void UpdateSlowMotionUpgDuration(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update SlowMotion Set UpgDuration=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
    /// <summary>
    /// Returns UpgFillTime of id 1, 0 in the seed row.
    /// </summary>
    public int SelectSlowMotionUpgFillTime()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select UpgFillTime from SlowMotion where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetInteger("UpgFillTime").ToString();
        }
        Mydb.Close();
        return int.Parse(Value);
    }
    /// <summary>
    /// Writes UpgFillTime on id 1 from trimmed numeric text.
    /// </summary>
    public void UpdateSlowMotionUpgFillTime(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update SlowMotion Set UpgFillTime=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Reads the Double FillTime and returns it as a float, 5 for the seed row.
    /// </summary>
    public float SelectSlowMotionFillTime()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select FillTime from SlowMotion where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("FillTime").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    /// <summary>
    /// A decimal Value must use a dot, because it goes straight into the SQL literal.
    /// </summary>
    public void UpdateSlowMotionFillTime(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update SlowMotion Set FillTime=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }

    /// <summary>
    /// Returns Duration of id 1 as a float, 0.1 for the seed row.
    /// </summary>
    public float SelectSlowMotionDuration()
    {
        Mydb.Open(DBPath);

        string Value = string.Empty;
        SQLiteQuery Query_ = new SQLiteQuery(Mydb, "select Duration from SlowMotion where id=1;");
        while (Query_.Step())
        {
            Value = Query_.GetDouble("Duration").ToString();
        }
        Mydb.Close();
        return float.Parse(Value);
    }
    /// <summary>
    /// Writes Duration on id 1 from trimmed numeric text.
    /// </summary>
    public void UpdateSlowMotionDuration(string Value)
    {
        Mydb.Open(DBPath);
        SQLiteQuery Updateq = new SQLiteQuery(Mydb, "Update SlowMotion Set Duration=" + Value.Trim() + " where id=" + 1 + ";");
        Updateq.Step();
        Mydb.Close();
    }
}
