/*
 * Wraps a SimpleSQL database manager in a scene object that survives scene loads, and gives the
 * rest of the game one method per read, update, insert, delete and copy-in operation on each save
 * table. Awake keeps only the first instance and hands it to UserSave, whose Initialize then runs
 * from Start. The data methods check dbManager first and return an empty list, a blank record,
 * null, -1 or nothing when it is unset. Most table groups share one shape: a list getter, an
 * update that runs once rows exist, an insert keyed on _id = i + 1 that skips rows already
 * present, a delete that empties the table, and a takeover that copies a given record in.
 * TblItemAddNew creates the newer tables in steps chosen by a schema version kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;
using System;

public class ORMAccess : MonoBehaviour {

    /// <summary>
    /// Public and never set in this class, so it has to be assigned from outside before any query
    /// runs. Every statement goes through it, and while it is null the methods below return
    /// defaults instead of touching the database.
    /// </summary>
    public SimpleSQLManager dbManager;

    /// <summary>
    /// Target schema version for TblItemAddNew: a stored "DBver_Data" below 5 triggers the
    /// table-creation steps, after which 5 is written back so they do not run again.
    /// </summary>
    private const int DBverData = 5;
	
	// シングルトン用外部切り替え
    private static bool objCreated = false;

    /// <summary>
    /// PlayerPrefs key behind FirstSaveDataCopy; the value lives outside the database, so the table
    /// deletes below do not reset it.
    /// </summary>
    private static string FirstSaveDataCopySave = "FirstSaveDataCopySave";
    /// <summary>
    /// Reads and writes straight through to PlayerPrefs on every access, so an unset key reads as 0
    /// and there is no cached copy to fall out of step.
    /// </summary>
    public static int FirstSaveDataCopy
    {
        get { return PlayerPrefs.GetInt(FirstSaveDataCopySave); }
        set { PlayerPrefs.SetInt(FirstSaveDataCopySave, value); }
    }

    public void Awake()
    {

        // The static flag is shared by every copy of this component, so the first one to wake
        // claims it and is kept across scene loads; nothing in this class ever clears the flag.
        if (!objCreated)
        {
            DontDestroyOnLoad(gameObject);
            objCreated = true;
        }
        else
        {
            // Any later copy, such as one in a scene that is loaded again, destroys itself and
            // returns before the assignment below, so UserSave keeps pointing at the first
            // instance.
            Destroy(gameObject);
            return;
        }
        // Gives UserSave its handle to this object. Start depends on this having happened, and
        // Unity runs Awake before Start on the same object.
        UserSave.oRMAccess = this;
    }

    void Start()
    {
        // By the time this runs, Awake has already set UserSave.oRMAccess, so Initialize can reach
        // the database through this object.
        UserSave.Initialize();
    }

    #region tbl_user用メソッド
    // =====================================================
    /// <summary>
    /// tbl_user一覧取得
    /// </summary>
    public List<Tbl_User> GetUser()
    {
        // Without a manager the caller gets an empty list rather than null, so callers can test
        // Count without a null check.
        if ( dbManager == null )
        {
            return new List<Tbl_User>();
        }

        string sql = " SELECT * FROM tbl_user";
        List<Tbl_User> resultData = dbManager.Query<Tbl_User>(sql);
        // Returns the query result when it holds rows and a fresh empty list otherwise, so the
        // return value is never null.
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_User>();
        }
    }
	
    /// <summary>
    /// tbl_user更新
    /// </summary>
    public void UpdateUser(int coin,
        int growthRest, int growthMax, int growthType,
        int fishPlusCount, int hasetGrowthHave, int superGrowthHave, int feverGrowthHave,
        int dogBoneHave, int dogBoneRest, int feverRest, int fishKind, int playTime )
    {
        if (dbManager == null)
        {
            return;
        }
        // Any row in tbl_user lets the update go ahead. With an empty table the call does nothing,
        // so InsertUser has to have run first.
        string sql = " SELECT * FROM tbl_user";
        List<Tbl_User> resultData = dbManager.Query<Tbl_User>(sql);
        if (resultData.Count > 0)
        {
            // Arguments bind to the question marks in order: coin to user_current_coin, growthRest
            // through feverRest to param05 through param14, fishKind to user_current_wool_num,
            // playTime to user_total_play_time, and the timestamp last. Only the row with _id 1 is
            // touched, and a new column needs its argument at the same position.
            sql = " Update tbl_user " +
                "set " +
                "user_current_coin = ?, " +
                "user_current_param05 = ?, " +
                "user_current_param06 = ?, " +
                "user_current_param07 = ?, " +
                "user_current_param08 = ?, " +
                "user_current_param09 = ?, " +
                "user_current_param10 = ?, " +
                "user_current_param11 = ?, " +
                "user_current_param12 = ?, " +
                "user_current_param13 = ?, " +
                "user_current_param14 = ?, " +
                "user_current_wool_num = ?, " +
                "user_total_play_time = ?, " +
                "user_update_time = ? " +
                "Where _id = 1";
            // Local time formatted as yyyyMMddHHmmss, a 14-character, 24-hour string whose text
            // order matches time order. Every timestamp column written in this class uses this
            // same format.
            dbManager.Execute(sql, coin,
                growthRest, growthMax, growthType,
                fishPlusCount, hasetGrowthHave, superGrowthHave,feverGrowthHave,
                dogBoneHave, dogBoneRest, feverRest,fishKind, playTime,
                DateTime.Now.ToString("yyyyMMddHHmmss"));
        }
    }
    /// <summary>
    /// tbl_user挿入
    /// </summary>
    public void InsertUser()
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user";
        List<Tbl_User> resultData = dbManager.Query<Tbl_User>(sql);
        // Any existing row, whatever its _id, stops the insert. Repeated calls therefore leave the
        // single row that the first call created.
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_user VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);";
        // The 23 values line up with the 23 placeholders in the table's column order. The row
        // always gets _id 1, which is the id UpdateUser and DeleteUser look for.
        dbManager.Execute(sql,
            1, // [_id]
            "0", // [user_id]
            "0", // [user_device_id]
            Utility.CountryCode, // [user_country_code]
            "Player", // [user_name]
            0, // [user_current_coin]
            0, // [user_current_cash]
            0, // [user_current_experi]
            0, // [user_current_level]
            0, // [user_current_param05]
            3600, // [user_current_param06]
            400, // [user_current_param07]
            0, // [user_current_param08]
            0, // [user_current_param09]
            0, // [user_current_param10]
            0, // [user_current_param11]
            0, // [user_current_param12]
            0, // [user_current_param13]
            0, // [user_current_param14]
            0, // [user_current_wool_num]
            0, // [user_total_play_time]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [user_insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss") // [user_update_time]
            );
    }
    /// <summary>
    /// tbl_user削除
    /// </summary>
    public void DeleteUser()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_user where _id = ?";
        List<Tbl_User> resultData = dbManager.Query<Tbl_User>(sql, _id);
        // The table is emptied only when a row with _id 1 exists, and then every row goes, not
        // just that one. If the only rows carry other ids, nothing is deleted.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_user;";
            dbManager.Execute(sql, _id);
        }
    }
    /// <summary>
    /// tbl_user引き継ぎ
    /// </summary>
    public void TakeoverUser(Tbl_User data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user where _id = ?";
        List<Tbl_User> resultData = dbManager.Query<Tbl_User>(sql, data._id);
        // When a row with the incoming _id is already present, the copy is skipped rather than
        // merged, so running a takeover twice inserts only once.
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_user VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?);";
        // Copies every field verbatim, including _id and both stored timestamps, in the table's
        // column order.
        dbManager.Execute(sql,
            data._id, data.user_id, data.user_device_id, data.user_country_code, data.user_name,
            data.user_current_coin, data.user_current_cash, data.user_current_experi, data.user_current_level, data.user_current_param05,
            data.user_current_param06, data.user_current_param07, data.user_current_param08, data.user_current_param09, data.user_current_param10,
            data.user_current_param11, data.user_current_param12, data.user_current_param13, data.user_current_param14, data.user_current_wool_num,
            data.user_total_play_time, data.user_insert_time, data.user_update_time
        );
    }
    // =====================================================
    #endregion

    #region TBL_USER_WOOL用メソッド
    // =====================================================
    /// <summary>
    /// tbl_user_wool一覧取得
    /// </summary>
    public List<Tbl_User_Wool> GetUserWool()
    {
        if (dbManager == null)
        {
            return new List<Tbl_User_Wool>();
        }

        string sql = " SELECT * FROM tbl_user_wool";
        List<Tbl_User_Wool> resultData = dbManager.Query<Tbl_User_Wool>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_User_Wool>();
        }
    }
	
    /// <summary>
    /// tbl_user_wool更新
    /// </summary>
    public void UpdateUserWool(int fishType)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_wool where _id = ?";
        // fishType is matched against the row _id, not against type_id. A missing row leaves the
        // table unchanged.
        List<Tbl_User_Wool> resultData = dbManager.Query<Tbl_User_Wool>(sql, fishType);
        if (resultData.Count > 0)
        {
            // Reads the current count and writes back one more, so a stored 4 becomes 5.
            int shearedCount = resultData[0].sheard_count + 1;
			sql = " Update tbl_user_wool set sheard_count = ? Where _id = ? ";
			dbManager.Execute(sql, shearedCount, fishType);
        }
    }
    /// <summary>
    /// tbl_user_wool挿入
    /// </summary>
    public void InsertUserWool(int i)
    {
        if (dbManager == null)
        {
            return;
        }
        // Index i maps to _id i + 1 and type_id i + 1000, so i = 0 gives _id 1 with type_id 1000,
        // and i = 4 gives _id 5 with type_id 1004. A loop over i from 0 fills consecutive rows.
        int typeId = i + 1;
        string sql = " SELECT * FROM tbl_user_wool where _id = ?";
        List<Tbl_User_Wool> resultData = dbManager.Query<Tbl_User_Wool>(sql, typeId);
        if (resultData.Count > 0)
        {
            return;
        }

        // Five placeholders match the five columns. sheard_count starts at 0, and both timestamps
        // get the moment of the insert.
        sql = " INSERT INTO tbl_user_wool VALUES(?, ?, ?, ?, ?);";
        dbManager.Execute(sql,
            i + 1, // [_id]
            i + 1000, // [type_id]
            0, // [sheard_count]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
            );
    }
    /// <summary>
    /// tbl_user_wool削除
    /// </summary>
    public void DeleteWool()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_user_wool where _id = ?";
        List<Tbl_User_Wool> resultData = dbManager.Query<Tbl_User_Wool>(sql, _id);
        // As with tbl_user, the presence of row 1 decides whether the whole wool table is cleared.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_user_wool;";
            dbManager.Execute(sql, _id);
        }
    }
    /// <summary>
    /// tbl_user_wool引き継ぎ
    /// </summary>
    public void TakeoverWool(Tbl_User_Wool data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_wool where _id = ?";
        List<Tbl_User_Wool> resultData = dbManager.Query<Tbl_User_Wool>(sql, data._id);
        // The copy goes in with its own sheard_count and timestamps unless its _id is already
        // taken.
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_user_wool VALUES(?, ?, ?, ?, ?);";
        dbManager.Execute(sql,
            data._id, data.type_id, data.sheard_count, data.insert_time, data.update_time
        );
    }
    // =====================================================
    #endregion
    // ================================================================================
    // ================================================================================

    #region TBL_USER_SHEEP用メソッド
    // =====================================================
    /// <summary>
    /// tbl_user_sheep一覧取得
    /// </summary>
    public List<Tbl_User_Sheep> GetUserSheep()
    {
        if (dbManager == null)
        {
            return new List<Tbl_User_Sheep>();
        }

        string sql = " SELECT * FROM tbl_user_sheep";
        List<Tbl_User_Sheep> resultData = dbManager.Query<Tbl_User_Sheep>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_User_Sheep>();
        }
    }

    /// <summary>
    /// tbl_user_sheep更新
    /// </summary>
    public void UpdateUserSheep(int typeId, int positionX, int positionY, DateTime dateTime,int growRest,int growMax, int growing, int sheardCount ,int id)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_sheep";
        List<Tbl_User_Sheep> resultData = dbManager.Query<Tbl_User_Sheep>(sql);
        // The check is on the whole table, not on id. An id with no matching row passes it, and
        // the UPDATE then changes nothing.
        if (resultData.Count > 0)
        {
            sql = " Update tbl_user_sheep set type_id = ?, position_x = ?, position_y = ?, reset_date_time = ?, time_to_grow = ?, time_to_grow_max = ?, sheard_flag = ?, sheard_count = ? Where _id = ? ";
			// Arguments bind in order: growRest to time_to_grow, growMax to time_to_grow_max,
			// growing to sheard_flag, then sheardCount, with id used only in the WHERE. dateTime
			// is stored in the 14-character timestamp format, and update_time is left as it was.
			dbManager.Execute(sql, typeId, positionX, positionY, dateTime.ToString("yyyyMMddHHmmss"), growRest,growMax, growing, sheardCount, id);
        }
    }
    /// <summary>
    /// tbl_user_sheep挿入
    /// </summary>
    public void InsertUserSheep(int i)
    {
        if (dbManager == null)
        {
            return;
        }
        // Row _id is i + 1, so i = 0 creates row 1. An existing row with that _id stops the
        // insert.
        int typeId = i + 1;
        string sql = " SELECT * FROM tbl_user_sheep where _id = ?";
        List<Tbl_User_Sheep> resultData = dbManager.Query<Tbl_User_Sheep>(sql, typeId);
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_user_sheep VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);";
        // A new sheep row starts with type_id 200, an empty name, position 0,0, zero growth times
        // and sheard_flag -1. reset_date_time, insert_time and update_time all get the current
        // time.
        dbManager.Execute(sql,
            typeId, // [_id]
            200, // [type_id]
            string.Empty, // [sheep_name]
            0, // [position_x]
            0, // [position_y]
            0, // [direction_id]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [reset_date_time]
            0, // [time_to_grow]
            0, // [time_to_grow_max]
            -1, // [sheard_flag]
            0, // [sheard_count]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
            );
    }
    /// <summary>
    /// tbl_user_sheep削除
    /// </summary>
    public void DeleteSheep()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_user_sheep where _id = ?";
        List<Tbl_User_Sheep> resultData = dbManager.Query<Tbl_User_Sheep>(sql, _id);
        // Every sheep row is removed, not only row 1; row 1 merely has to exist for the delete to
        // run.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_user_sheep;";
            dbManager.Execute(sql, _id);
        }
    }
    /// <summary>
    /// tbl_user_sheep引き継ぎ
    /// </summary>
    public void TakeoverSheep(Tbl_User_Sheep data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_sheep where _id = ?";
        List<Tbl_User_Sheep> resultData = dbManager.Query<Tbl_User_Sheep>(sql, data._id);
        // A record whose _id is already present is dropped. Otherwise all 13 fields go in
        // unchanged, timestamps included.
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_user_sheep VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?);";
        dbManager.Execute(sql,
            data._id, data.type_id, data.sheep_name, data.position_x, data.position_y,
            data.direction_id, data.reset_date_time, data.time_to_grow, data.time_to_grow_max, data.sheard_flag,
            data.sheard_count, data.insert_time, data.update_time
        );
    }
    // =====================================================
    #endregion


    #region TBL_USER_DOG用メソッド
    // =====================================================
    /// <summary>
    /// tbl_user_dog一覧取得
    /// </summary>
    public List<Tbl_User_Dog> GetUserDog()
    {
        if (dbManager == null)
        {
            return new List<Tbl_User_Dog>();
        }

        string sql = " SELECT * FROM tbl_user_dog";
        List<Tbl_User_Dog> resultData = dbManager.Query<Tbl_User_Dog>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_User_Dog>();
        }
    }

    /// <summary>
    /// tbl_user_Dog更新
    /// </summary>
    public void UpdateUserDog(string dog_name,int position_x, int position_y, int aizyuo_do,int stroked_count)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_dog";
        List<Tbl_User_Dog> resultData = dbManager.Query<Tbl_User_Dog>(sql);
        // Any dog row lets the update run, and it always targets _id 1, which is the single row
        // InsertUserDog creates. type_id and direction_id keep their inserted values.
        if (resultData.Count > 0)
        {
            sql = " Update tbl_user_dog set dog_name = ?, position_x = ?, position_y = ?, aizyuo_do = ?, stroked_count = ?, update_time = ? Where _id = ? ";
			dbManager.Execute(sql, dog_name, position_x, position_y, aizyuo_do, stroked_count, DateTime.Now.ToString("yyyyMMddHHmmss"), 1);
        }
    }
    /// <summary>
    /// tbl_user_dog挿入
    /// </summary>
    public void InsertUserDog(int love)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_dog";
        List<Tbl_User_Dog> resultData = dbManager.Query<Tbl_User_Dog>(sql);
        // Any existing row blocks the insert, so at most one dog row is created here, always with
        // _id 1 and type_id 100.
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_user_dog VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?);";
        // love becomes the starting aizyuo_do value. stroked_count, position and direction start
        // at 0, and the name is empty.
        dbManager.Execute(sql,
            1, // [_id]
            100, // [type_id]
            string.Empty, // [dog_name]
            0, // [position_x]
            0, // [position_y]
            0, // [direction_id]
            love, // [aizyuo_do]
            0, // [stroked_count]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
            );
    }
    /// <summary>
    /// tbl_user_dog削除
    /// </summary>
    public void DeleteDog()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_user_dog where _id = ?";
        List<Tbl_User_Dog> resultData = dbManager.Query<Tbl_User_Dog>(sql, _id);
        // InsertUserDog always uses _id 1, so after an insert this check passes and the whole dog
        // table is emptied.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_user_dog;";
            dbManager.Execute(sql, _id);
        }
    }
    /// <summary>
    /// tbl_user_dog引き継ぎ
    /// </summary>
    public void TakeoverDog(Tbl_User_Dog data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_dog where _id = ?";
        List<Tbl_User_Dog> resultData = dbManager.Query<Tbl_User_Dog>(sql, data._id);
        // Copies a stored dog record unless its _id is taken. The ten arguments follow the same
        // column order InsertUserDog uses.
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_user_dog VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?);";
        dbManager.Execute(sql,
            data._id, data.type_id, data.dog_name, data.position_x, data.position_y,
            data.direction_id, data.aizyuo_do,data.stroked_count, data.insert_time, data.update_time
        );
    }
    // =====================================================
    #endregion

    
    #region TBL_USER_ITEMS用メソッド
    // =====================================================
    /// <summary>
    /// tbl_user_items一覧取得
    /// </summary>
    public List<Tbl_User_Items> GetUserItems()
    {
        if (dbManager == null)
        {
            return new List<Tbl_User_Items>();
        }

        string sql = " SELECT * FROM tbl_user_items";
        List<Tbl_User_Items> resultData = dbManager.Query<Tbl_User_Items>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_User_Items>();
        }
    }
    /// <summary>
    /// tbl_user_items更新
    /// </summary>
    public void UpdateUserItemsOn(int category_id, int item_id, int position_x, int position_y, int item_param01)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_items";
        List<Tbl_User_Items> resultData = dbManager.Query<Tbl_User_Items>(sql);
        // Rows are matched by the pair of category_id and item_id, not by _id. Every row sharing
        // that pair gets the same position, item_param01 and a fresh update_time.
        if (resultData.Count > 0)
        {
            sql = " Update tbl_user_items set position_x = ?, position_y = ?, item_param01 = ?, update_time = ? Where category_id = ? and item_id = ? ";
			dbManager.Execute(sql, position_x, position_y, item_param01, DateTime.Now.ToString("yyyyMMddHHmmss"),  category_id, item_id);
        }
    }
    /// <summary>
    /// tbl_user_itemsOff更新
    /// </summary>
    public void UpdateUserItemsOff(int category_id, int item_id, int position_x, int position_y, int item_param01)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_items";
        List<Tbl_User_Items> resultData = dbManager.Query<Tbl_User_Items>(sql);
        if (resultData.Count > 0)
        {
            // The != selects every item in the category except item_id. For category 3 and item 7,
            // all other items of category 3 get these values while item 7 keeps its own.
            sql = " Update tbl_user_items set position_x = ?, position_y = ?, item_param01 = ?, update_time = ? Where category_id = ? and item_id != ? ";
			dbManager.Execute(sql, position_x, position_y, item_param01, DateTime.Now.ToString("yyyyMMddHHmmss"), category_id, item_id);
        }
    }
    /// <summary>
    /// tbl_user_Decoration更新
    /// </summary>
    public void UpdateUserDecorationOff(int category_id, int item_id, int position_x, int position_y, int item_param01)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_items";
        List<Tbl_User_Items> resultData = dbManager.Query<Tbl_User_Items>(sql);
        if (resultData.Count > 0)
        {
            // Runs the same statement as UpdateUserItemsOn and matches the single category and
            // item pair.
            sql = " Update tbl_user_items set position_x = ?, position_y = ?, item_param01 = ?, update_time = ? Where category_id = ? and item_id = ? ";
			dbManager.Execute(sql, position_x, position_y, item_param01, DateTime.Now.ToString("yyyyMMddHHmmss"), category_id, item_id);
        }
    }
    /// <summary>
    /// tbl_user_items挿入
    /// </summary>
    public void InsertUserItems(int _id, int category_id,int item_id, string user_item_name, int position_x, int position_y, int item_param01)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_items where _id = ? ";
        List<Tbl_User_Items> resultData = dbManager.Query<Tbl_User_Items>(sql,  _id);
        // The existence check uses the caller's _id, so a reused _id is skipped. The same category
        // and item pair can still be inserted again under a different _id.
        if (resultData.Count > 0)
        {
            return;
        }

        // Twenty-one placeholders, split across three string pieces, match the 21 values passed
        // below.
        sql = " INSERT INTO tbl_user_items VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, "
            + " ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, "
            + " ?);";
        
        // Columns the caller cannot set: a new item starts with direction 0, is_new 0, current_num
        // 1, and item_param_02 to item_param_10 all at 0.
        int direction_id = 0;
        int is_new = 0;
        int current_num = 1;
        int item_param_02 = 0;
        int item_param_03 = 0;
        int item_param_04 = 0;
        int item_param_05 = 0;
        int item_param_06 = 0;
        int item_param_07 = 0;
        int item_param_08 = 0;
        int item_param_09 = 0;
        int item_param_10 = 0;

        dbManager.Execute(sql,
             _id,// [_id]
             category_id, // [category_id]
             item_id, // [item_id]
             user_item_name, // [user_item_name]
             position_x, // [position_x]
             position_y, // [position_y]
            direction_id,
            is_new,
            current_num,
             item_param01,
             item_param_02,
             item_param_03,
             item_param_04,
             item_param_05,
             item_param_06,
             item_param_07,
             item_param_08,
             item_param_09,
             item_param_10,
             DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss")

            );
    }
    // =====================================================
    /// <summary>
    /// tbl_user_items削除
    /// </summary>
    public void DeleteItems()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_user_items where _id = ?";
        List<Tbl_User_Items> resultData = dbManager.Query<Tbl_User_Items>(sql, _id);
        // The check on _id 1 decides whether all of tbl_user_items is cleared; rows with other ids
        // go too.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_user_items;";
            dbManager.Execute(sql, _id);
        }
    }

    /// <summary>
    /// tbl_user_items引き継ぎ
    /// </summary>
    public void TakeoverItems(Tbl_User_Items data)
    {
        if (dbManager == null)
        {
            return;
        }
        // No lookup comes before this insert, so each call adds a row even when a row with the
        // same _id already exists.
        string sql = " INSERT INTO tbl_user_items VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?);";
        dbManager.Execute(sql,
            data._id, data.category_id, data.item_id, data.user_item_name, data.position_x,
            data.position_y, data.direction_id, data.is_new, data.current_num, data.item_param01,
            data.item_param_02, data.item_param_03, data.item_param_04, data.item_param_05,
            data.item_param_06, data.item_param_07, data.item_param_08, data.item_param_09, data.item_param_10,
            data.insert_Time, data.update_time
        );
    }
    #endregion

    // ================================================================================
    // ================================================================================

    #region TBL_USER_ACHIEVE用メソッド
    // =====================================================
    /// <summary>
    /// tbl_user_achieve一覧取得
    /// </summary>
    public List<Tbl_User_Achieve> GetUserAchieve()
    {
        if (dbManager == null)
        {
            return new List<Tbl_User_Achieve>();
        }

        string sql = " SELECT * FROM tbl_user_achieve";
        List<Tbl_User_Achieve> resultData = dbManager.Query<Tbl_User_Achieve>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_User_Achieve>();
        }
    }

    /// <summary>
    /// tbl_user_achieve更新
    /// </summary>
    public void UpdateUserAchieve(int _id, int type_id, int is_clear, int is_lock)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_achieve";
        List<Tbl_User_Achieve> resultData = dbManager.Query<Tbl_User_Achieve>(sql);
        if (resultData.Count > 0)
        {
            // Matches on type_id alone, so every row of that type gets the new flags and the
            // current update_time.
            sql = " Update tbl_user_achieve set is_clear = ?, is_lock = ?, update_time = ? Where type_id = ? ";
			dbManager.Execute(sql, is_clear, is_lock, DateTime.Now.ToString("yyyyMMddHHmmss"), type_id);
        }
    }

    /// <summary>
    /// A narrower form of the update above. subType picks the row by _id, and the is_clear = 0
    /// condition means that once a row's is_clear is non-zero, this method leaves that row alone.
    /// </summary>
    public void UpdateUserAchieveItems(int _id, int type_id, int is_clear, int is_lock, int subType)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_achieve";
        List<Tbl_User_Achieve> resultData = dbManager.Query<Tbl_User_Achieve>(sql);
        if (resultData.Count > 0)
        {
            sql = " Update tbl_user_achieve set is_clear = ?, is_lock = ?, update_time = ? Where type_id = ? and is_clear = 0 and _id = ? ";
			dbManager.Execute(sql, is_clear, is_lock, DateTime.Now.ToString("yyyyMMddHHmmss"), type_id, subType);
        }
    }
	
    /// <summary>
    /// tbl_user_achieve挿入
    /// </summary>
    public void InsertUserAchieve(int _id, int type_id, int is_clear, int is_lock)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_achieve";

        // Each call adds a row, because no lookup on _id runs first. Calling twice with the same
        // _id leaves two rows.
        sql = " INSERT INTO tbl_user_achieve VALUES(?, ?, ?, ?, ?, ?);";
        dbManager.Execute(sql,
            _id, // [_id]
            type_id, // [type_id]
            is_clear, // [is_clear]
            is_lock, // [is_lock]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
            );
    }
    /// <summary>
    /// tbl_user_achieve削除
    /// </summary>
    public void DeleteAchieve()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_user_achieve where _id = ?";
        List<Tbl_User_Achieve> resultData = dbManager.Query<Tbl_User_Achieve>(sql, _id);
        // Clears every achievement row once row 1 is found.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_user_achieve;";
            dbManager.Execute(sql, _id);
        }
    }

    /// <summary>
    /// tbl_user_achieve引き継ぎ
    /// </summary>
    public void TakeoverAchieve(Tbl_User_Achieve data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_user_achieve where _id = ?";
        List<Tbl_User_Achieve> resultData = dbManager.Query<Tbl_User_Achieve>(sql, data._id);
        // A copy whose _id already exists is skipped. Otherwise all six fields, including both
        // timestamps, are written as given.
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_user_achieve VALUES(?, ?, ?, ?, ?,  ?);";
        dbManager.Execute(sql,
            data._id, data.type_id, data.is_clear, data.is_lock, data.insert_time, data.update_time
        );
    }
    // =====================================================
    #endregion
    // ================================================================================
    // ================================================================================

    #region TBL_AQUARIUM_FISH用メソッド
    // =====================================================
    /// <summary>
    /// tbl_aquarium_fish一覧取得
    /// </summary>
    public List<Tbl_Aquarium_Fish> GetAquariumFish()
    {
        if (dbManager == null)
        {
            return new List<Tbl_Aquarium_Fish>();
        }
        
        string sql = " SELECT * FROM tbl_aquarium_fish";
		List<Tbl_Aquarium_Fish> resultData = dbManager.Query<Tbl_Aquarium_Fish>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Aquarium_Fish>();
        }
    }

    /// <summary>
    /// tbl_aquarium_fish更新
    /// </summary>
    public void UpdateAquariumFish(int typeId, int positionX, int positionY, 
		DateTime dateTime,int growRest,int growMax, int growing, int sheardCount ,
		string scale_z, int rank, int time_hung, int time_hung_max, int food_type, 
		int medicine_type, int other, int food_now, int food_max,int id)
    {
		if (dbManager == null)
		{
			return;
		}
		string sql = " SELECT * FROM tbl_aquarium_fish";
		List<Tbl_Aquarium_Fish> resultData = dbManager.Query<Tbl_Aquarium_Fish>(sql);
		if (resultData.Count > 0)
		{
			// Arguments bind in order: time_hung and time_hung_max fill time_to_hungry and
			// time_to_hungry_max, scale_z is written as a string, and id is used only in the
			// WHERE. update_time is not changed by this statement.
			sql = " Update tbl_aquarium_fish set type_id = ?, position_x = ?, position_y = ?, reset_date_time = ?, time_to_grow = ?, time_to_grow_max = ?, sheard_flag = ?, sheard_count = ?, scale_z = ?, rank = ?, time_to_hungry = ?, time_to_hungry_max = ?, food_type = ?, medicine_type = ?, other = ?, food_now = ?, food_max = ? Where _id = ? ";
			dbManager.Execute(sql, typeId, positionX, positionY, dateTime.ToString("yyyyMMddHHmmss"), growRest,growMax, growing, sheardCount, 
				scale_z, rank, time_hung, time_hung_max, food_type, medicine_type, other, food_now, food_max, id);			
		}
    }
    /// <summary>
    /// tbl_aquarium_fish挿入
    /// </summary>
    public void InsertAquariumFish(int i)
    {
		if (dbManager == null)
		{
			return;
		}
		// i = 0 creates row _id 1. An existing row with that _id ends the call.
		int typeId = i + 1;
		string sql = " SELECT * FROM tbl_aquarium_fish where _id = ?";
		List<Tbl_Aquarium_Fish> resultData = dbManager.Query<Tbl_Aquarium_Fish>(sql, typeId);
		if (resultData.Count > 0)
		{
			return;
		}
		
		// Starting values for a new fish are rank 4, 600 for time_to_hungry and 6000 for its
		// maximum, with the food, medicine and other fields at 0.
		int rank = 4;
		int food_type = 0;
		int medicine_type = 0;
		int time_hung = 600;
		int time_hung_max = 6000;
		int other = 0;
		int food_now = 0;
		int food_max = 0;
		
		// Twenty-two values in the column order that CreateTblCreateAquariumFish declares, with
		// scale_z stored as the string "1".
		sql = " INSERT INTO tbl_aquarium_fish VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,  ?, ?, ?, ?,  ?, ?, ?,  ?, ?);";
		dbManager.Execute(sql,
			typeId, // [_id]
			200, // [type_id]
			string.Empty, // [sheep_name]
			0, // [position_x]
			0, // [position_y]
			0, // [direction_id]
			DateTime.Now.ToString("yyyyMMddHHmmss"), // [reset_date_time]
			0, // [time_to_grow]
			0, // [time_to_grow_max]
			-1, // [sheard_flag]
			0, // [sheard_count]
			DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
			DateTime.Now.ToString("yyyyMMddHHmmss"), // [update_time]
			"1", // [scale_z]
			rank, // [rank]
			time_hung, // [time_to_hungry]
			time_hung_max, // [time_to_hungry_max]
			food_type, // [food_type]
			medicine_type, // [medicine_type]
			other, // [other]
			food_now, // [food_now]
			food_max // [food_max]
			);
    }
    /// <summary>
    /// tbl_aquarium_fish削除
    /// </summary>
    public void DeleteAquariumFishAll()
    {
		if (dbManager == null)
		{
			return;
		}
		int _id = 1;
		string sql = " SELECT * FROM tbl_aquarium_fish where _id = ?";
		List<Tbl_Aquarium_Fish> resultData = dbManager.Query<Tbl_Aquarium_Fish>(sql, _id);
		// All fish rows are deleted once row 1 is present; without row 1 the table is left
		// untouched.
		if (resultData.Count > 0)
		{
			sql = " DELETE FROM tbl_aquarium_fish;";
			dbManager.Execute(sql, _id);
		}
    }
    /// <summary>
    /// tbl_aquarium_fish引き継ぎ
    /// </summary>
    public void TakeoverAquariumFish(Tbl_Aquarium_Fish data)
    {
		if (dbManager == null)
		{
			return;
		}
		string sql = " SELECT * FROM tbl_aquarium_fish where _id = ?";
		List<Tbl_Aquarium_Fish> resultData = dbManager.Query<Tbl_Aquarium_Fish>(sql, data._id);
		if (resultData.Count > 0)
		{
			return;
		}
		// Reached only when the _id is free. The 22 fields are copied in table column order,
		// including the record's own timestamps.
		sql = " INSERT INTO tbl_aquarium_fish VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?);";
		dbManager.Execute(sql,
			data._id, data.type_id, data.sheep_name, data.position_x, data.position_y,
			data.direction_id, data.reset_date_time, data.time_to_grow, data.time_to_grow_max, data.sheard_flag,
			data.sheard_count, data.insert_time, data.update_time, data.scale_z, data.rank, data.time_to_hungry, data.time_to_hungry_max, data.food_type, data.medicine_type, data.other, data.food_now, data.food_max
		);
    }
    // =====================================================
    #endregion


    #region TBL_AQUARIUM_SELL用メソッド
    // =====================================================
    /// <summary>
    /// tbl_aquarium_sell一覧取得
    /// </summary>
    public List<Tbl_Aquarium_Sell> GetAquariumSell()
    {
        if (dbManager == null)
        {
            return new List<Tbl_Aquarium_Sell>();
        }
        
        string sql = " SELECT * FROM tbl_aquarium_sell";
		List<Tbl_Aquarium_Sell> resultData = dbManager.Query<Tbl_Aquarium_Sell>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Aquarium_Sell>();
        }
    }

    /// <summary>
    /// tbl_aquarium_sell更新
    /// </summary>
    public void UpdateAquariumSell(int typeId, int time_to_sell, int time_to_sell_max, int rank, int price, int price_type, int sell_count, int status, int id)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_aquarium_sell";
		List<Tbl_Aquarium_Sell> resultData = dbManager.Query<Tbl_Aquarium_Sell>(sql);
        // Goes ahead once any sell row exists. The row itself is chosen by id in the WHERE, and
        // update_time is refreshed, which UpdateAquariumFish does not do.
        if (resultData.Count > 0)
        {
            sql = " Update tbl_aquarium_sell set type_id = ?, time_to_sell = ?, time_to_sell_max = ?, rank = ?, price = ?, price_type = ?, sell_count = ?, status = ?, update_time = ? Where _id = ? ";
			dbManager.Execute(sql, typeId, time_to_sell, time_to_sell_max, rank, price, price_type, sell_count, status, DateTime.Now.ToString("yyyyMMddHHmmss"), id);			
        }
    }
    /// <summary>
    /// tbl_aquarium_sell挿入
    /// </summary>
    public void InsertAquariumSell(int i)
    {
        if (dbManager == null)
        {
            return;
        }
        // Row _id is i + 1. An existing row with that _id ends the call.
        int typeId = i + 1;
        string sql = " SELECT * FROM tbl_aquarium_sell where _id = ?";
        List<Tbl_Aquarium_Sell> resultData = dbManager.Query<Tbl_Aquarium_Sell>(sql, typeId);
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_aquarium_sell VALUES(?, ?, ?, ?,  ?, ?, ?, ?,  ?, ?, ?, ?);";
        // A new sell row starts with type_id 200, time_to_sell 600 of a 6000 maximum, rank 4,
        // price 10 with price_type 1, no sales and status -1. Twelve values fill twelve columns.
        dbManager.Execute(sql,
            typeId, // [_id]
            200, // [type_id]
            string.Empty, // [sheep_name]
            600, // [time_to_sell]
            6000, // [time_to_sell_max]
            4, // [rank]
            10, // [price]
            1, // [price_type]
            0, // [sell_count]
			-1, // [status]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
            );	

    }
    /// <summary>
    /// tbl_aquarium_sell削除
    /// </summary>
    public void DeleteAquariumSell()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_aquarium_sell where _id = ?";
        List<Tbl_Aquarium_Sell> resultData = dbManager.Query<Tbl_Aquarium_Sell>(sql, _id);
        if (resultData.Count > 0)
        {
        }
		
		// This delete runs whether or not the lookup above found a row, so every call with a
		// manager set empties tbl_aquarium_sell.
		sql = " DELETE FROM tbl_aquarium_sell;";
		dbManager.Execute(sql, _id);

    }
    /// <summary>
    /// tbl_aquarium_sell引き継ぎ
    /// </summary>
    public void TakeoverAquariumSell(Tbl_Aquarium_Sell data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_aquarium_sell where _id = ?";
		List<Tbl_Aquarium_Sell> resultData = dbManager.Query<Tbl_Aquarium_Sell>(sql, data._id);
        if (resultData.Count > 0)
        {
            return;
        }
        // Runs only when the lookup found no row with this _id. The twelve fields go in as stored,
        // timestamps included.
        sql = " INSERT INTO tbl_aquarium_sell VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?);";
        dbManager.Execute(sql,
            data._id, data.type_id, data.sheep_name, data.time_to_sell, data.time_to_sell_max,
            data.rank, data.price, data.price_type, data.sell_count, data.status,
            data.insert_time, data.update_time
        );
    }
    // =====================================================
    #endregion
    // ================================================================================
    // ================================================================================

    #region TBL_NEW_DOG_PICTURE用メソッド
    ///////////////////////////////// データの取得/////////////////////////////
    public List<Tbl_New_Dog_Picture> GetNewDogPicture()
    {
        if (dbManager == null)
        {
            return new List<Tbl_New_Dog_Picture>();
        }
        
        string sql = " SELECT * FROM tbl_new_dog_picture";
		List<Tbl_New_Dog_Picture> resultData = dbManager.Query<Tbl_New_Dog_Picture>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_New_Dog_Picture>();
        }
    }
	
    ///////////////////////////////// データの更新/////////////////////////////
    public void UpdateNewDogPicture(Tbl_New_Dog_Picture data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_new_dog_picture";
		List<Tbl_New_Dog_Picture> resultData = dbManager.Query<Tbl_New_Dog_Picture>(sql);
        // Runs once any picture row exists and targets data._id. insert_time is written back from
        // the record, while update_time becomes the current time.
        if (resultData.Count > 0)
        {
            sql = " Update tbl_new_dog_picture set type_id = ?, motion_is_get = ?, motion_get_time = ?, int01 = ?, int02 = ?, int03 = ?, string01 = ?, string02 = ?, string03 = ?, insert_time = ?, update_time = ? where _id = ? ";
			dbManager.Execute(sql, 
				data.type_id,
				data.motion_is_get,
				data.motion_get_time,
				data.int01,
				data.int02,
				data.int03,
				data.string01,
				data.string02,
				data.string03,
				data.insert_time,
				DateTime.Now.ToString("yyyyMMddHHmmss"),
				data._id
			);
        }
    }
	
    ////////////////////////////// データの新規作成 ////////////////////////////////
    public void InsertTblNewDogPicture(int i){
		
        if (dbManager == null)
        {
            return;
        }
        // Index i gives row _id i + 1 but is passed unchanged to PictureBookManager, so row 1
        // holds the values loaded for index 0.
        int type_id = i + 1;
        string sql = " SELECT * FROM tbl_new_dog_picture where _id = ?";
        List<Tbl_New_Dog_Picture> resultData = dbManager.Query<Tbl_New_Dog_Picture>(sql, type_id);
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_new_dog_picture VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?);";
        // type_id starts at 0 and the spare int and string columns stay empty. motion_is_get and
        // motion_get_time come from PictureBookManager for this index.
        dbManager.Execute(sql,
			type_id, //_id
			0, //type_id
			PictureBookManager.DogMotionLoad(i), //motion_is_get
			PictureBookManager.DogLearnedLoad(i), //motion_get_time
			0, //int01
			0, //int02
			0, //int03
			string.Empty, //string01
			string.Empty, //string02
			string.Empty, //string03
			DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
			DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
			);		
	}
	
    ////////////////////////////////////// データの削除 ////////////////////////////////////
    public void DeleteTblNewDogPicture()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_new_dog_picture where _id = ?";
        List<Tbl_New_Dog_Picture> resultData = dbManager.Query<Tbl_New_Dog_Picture>(sql, _id);
        // Empties the dog picture table only if row 1 exists.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_new_dog_picture;";
            dbManager.Execute(sql, _id);
        }
    }
	
    ////////////////////////////////////// 引き継ぎ ////////////////////////////////////
    public void TakeoverTblNewDogPicture(Tbl_New_Dog_Picture data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_new_dog_picture where _id = ?";
        List<Tbl_New_Dog_Picture> resultData = dbManager.Query<Tbl_New_Dog_Picture>(sql, data._id);
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_new_dog_picture VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?);";
        // Unlike the older takeovers, the record's stored insert and update times are not copied;
        // both are replaced with the current time.
        dbManager.Execute(sql,
             data._id,
             data.type_id,
             data.motion_is_get,
             data.motion_get_time,
             data.int01,
             data.int02,
             data.int03,
             data.string01,
             data.string02,
             data.string03,
             DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
             DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
        );
    }
    #endregion

    #region TBL_NEW_FISH_PICTURE用メソッド

    ///////////////////////////////// データの取得/////////////////////////////
    public List<Tbl_New_Fish_Picture> GetNewFishPicture()
    {
        if (dbManager == null)
        {
            return new List<Tbl_New_Fish_Picture>();
        }
        
        string sql = " SELECT * FROM tbl_new_fish_picture";
		List<Tbl_New_Fish_Picture> resultData = dbManager.Query<Tbl_New_Fish_Picture>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_New_Fish_Picture>();
        }
    }
	
    ///////////////////////////////// データの更新/////////////////////////////
    public void UpdateNewFishPicture(Tbl_New_Fish_Picture data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_new_fish_picture";
		List<Tbl_New_Fish_Picture> resultData = dbManager.Query<Tbl_New_Fish_Picture>(sql);
        // Same pattern as the dog picture update: any row lets it run, data._id picks the row, and
        // only update_time is taken from the clock.
        if (resultData.Count > 0)
        {
            sql = " Update tbl_new_fish_picture set type_id = ?, aquarium_count = ?, sell_count = ?, int01 = ?, int02 = ?, int03 = ?, string01 = ?, string02 = ?, string03 = ?, insert_time = ?, update_time = ? where _id = ? ";
			dbManager.Execute(sql, 
				data.type_id,
				data.aquarium_count,
				data.sell_count,
				data.int01,
				data.int02,
				data.int03,
				data.string01,
				data.string02,
				data.string03,
				data.insert_time,
				DateTime.Now.ToString("yyyyMMddHHmmss"),
				data._id
			);
        }
    }
	
    ////////////////////////////// データの新規作成 ////////////////////////////////
    public void InsertTblNewFishPicture(int i){
		
        if (dbManager == null)
        {
            return;
        }
        int type_id = i + 1;
        string sql = " SELECT * FROM tbl_new_fish_picture where _id = ?";
        List<Tbl_New_Fish_Picture> resultData = dbManager.Query<Tbl_New_Fish_Picture>(sql, type_id);
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_new_fish_picture VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?);";
        // Unlike the dog picture insert, the UserSave loaders receive i + 1, the same number as
        // the row _id, so row 3 is filled from the counts stored under 3.
        dbManager.Execute(sql,
			type_id, //_id
			0, //type_id
			UserSave.AquariumFishCountLoad(i + 1), //aquarium_count
			UserSave.SellFishCountLoad(i + 1), //sell_count
			0, //int01
			0, //int02
			0, //int03
			string.Empty, //string01
			string.Empty, //string02
			string.Empty, //string03
			DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
			DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
			);		
    }
	
    ////////////////////////////////////// データの削除 ////////////////////////////////////
    public void DeleteTblNewFishPicture()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_new_fish_picture where _id = ?";
        List<Tbl_New_Fish_Picture> resultData = dbManager.Query<Tbl_New_Fish_Picture>(sql, _id);
        // Removes all fish picture rows when row 1 is present.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_new_fish_picture;";
            dbManager.Execute(sql, _id);
        }
    }
	
    ////////////////////////////////////// 引き継ぎ ////////////////////////////////////
    public void TakeoverTblNewFishPicture(Tbl_New_Fish_Picture data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_new_fish_picture where _id = ?";
        List<Tbl_New_Fish_Picture> resultData = dbManager.Query<Tbl_New_Fish_Picture>(sql, data._id);
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_new_fish_picture VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?);";
        // The copy gets fresh timestamps rather than the record's own, and it is written only when
        // its _id was not found.
        dbManager.Execute(sql,
             data._id,
             data.type_id,
             data.aquarium_count,
             data.sell_count,
             data.int01,
             data.int02,
             data.int03,
             data.string01,
             data.string02,
             data.string03,
             DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
             DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
        );
    }
    #endregion
    // ================================================================================
    // ================================================================================

    #region TBL_NEW_USER_2
    //////////////////////// データ取得　////////////////////////////
    public List<Tbl_New_User_2> GetNewUser2()
    {
        if ( dbManager == null )
        {
            return new List<Tbl_New_User_2>();
        }
        
        string sql = " SELECT * FROM tbl_new_user_2";
		List<Tbl_New_User_2> resultData = dbManager.Query<Tbl_New_User_2>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_New_User_2>();
        }
    }
	
    //////////////////////// データ更新　////////////////////////////
    public void UpdateNewUser2(Tbl_New_User_2 data)
    {
        if ( dbManager == null )
        {
            return;
        }
        string sql = " SELECT * FROM tbl_new_user_2";
		List<Tbl_New_User_2> resultData = dbManager.Query<Tbl_New_User_2>(sql);
        // Any row lets the update run. The record's 17 data fields and its insert_time are written
        // to the row with data._id, and update_time becomes the current time.
        if ( resultData.Count > 0 )
        {
            sql = " Update tbl_new_user_2 set new_total_playtime = ?, cat_attack_time = ?, dog_food = ?, rare_fever_growth_time = ?, rare_fever_growth_have = ?, high_quality_growth_have = ?, status_asset1 = ?, status_asset2 = ?, status_time_ticket = ?, status_aquarium_max_buy = ?, status_sell_max_buy = ?, int01 = ?, int02 = ?, int03 = ?, string01 = ?, string02 = ?, string03 = ?, insert_time = ?, update_time = ? where _id = ? ";
			dbManager.Execute(sql,
				data.new_total_playtime,
				data.cat_attack_time,
				data.dog_food,
				data.rare_fever_growth_time,
				data.rare_fever_growth_have,
				data.high_quality_growth_have,
				data.status_asset1,
				data.status_asset2,
				data.status_time_ticket,
				data.status_aquarium_max_buy,
				data.status_sell_max_buy,
				data.int01,
				data.int02,
				data.int03,
				data.string01,
				data.string02,
				data.string03,
				data.insert_time,
				DateTime.Now.ToString("yyyyMMddHHmmss"),
				data._id
				);
        }
    }
	
    //////////////////////// データ作成　////////////////////////////
    public void InsertTblNewUser2( int i ){
		
        if ( dbManager == null )
        {
            return;
        }
        // Row _id is i + 1. An existing row with that _id stops the insert.
        int type_id = i + 1;
        string sql = " SELECT * FROM tbl_new_user_2 where _id = ?";
        List<Tbl_New_User_2> resultData = dbManager.Query<Tbl_New_User_2>(sql, type_id);
        if ( resultData.Count > 0 )
        {
            return;
        }

        sql = " INSERT INTO tbl_new_user_2 VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?);";
        // Seeds the row from the values UserSave holds at the time of the call.
        // StatusConsumeItemRareFeverGrowthTimeKey is cast to int to fit the integer column, and
        // the spare columns start empty.
        dbManager.Execute( sql,
			type_id, //_id
			UserSave.NewTotalPlayTime, //new_total_playtime
			UserSave.LastCatAttackTime, //cat_attack_time
			UserSave.DogFoodCount, //dog_food
			(int)UserSave.StatusConsumeItemRareFeverGrowthTimeKey, //rare_fever_growth_time
			UserSave.StatusConsumeItemRareFeverGrowthHave, //rare_fever_growth_have
			UserSave.StatusConsumeItemHighQualityGrowthHave, //high_quality_growth_have
			UserSave.StatusAsset1, //status_asset1
			UserSave.StatusAsset2, //status_asset2
			UserSave.StatusTimeTicket, //status_time_ticket
			UserSave.StatusAquariumMaxBuy, //status_aquarium_max_buy
			UserSave.StatusSellMaxBuy, //status_sell_max_buy
			0, //int01
			0, //int02
			0, //int03
			string.Empty, //string01
			string.Empty, //string02
			string.Empty, //string03
			DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
			DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
			);		
    }
	
    //////////////////////// データ削除　////////////////////////////
    public void DeleteTblNewUser2()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_new_user_2 where _id = ?";
        List<Tbl_New_User_2> resultData = dbManager.Query<Tbl_New_User_2>(sql, _id);
        // Clears tbl_new_user_2 when row 1 exists.
        if ( resultData.Count > 0 )
        {
            sql = " DELETE FROM tbl_new_user_2;";
            dbManager.Execute(sql, _id);
        }
    }
	
    //////////////////////// データ引き継ぎ////////////////////////////
    public void TakeoverTblNewUser2(Tbl_New_User_2 data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_new_user_2 where _id = ?";
        List<Tbl_New_User_2> resultData = dbManager.Query<Tbl_New_User_2>(sql, data._id);
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_new_user_2 VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?, ?, ?, ?);";
        // Twenty values in table order. Both timestamps are set to the current time instead of
        // being copied from the record.
        dbManager.Execute(sql,
             data._id,
             data.new_total_playtime,
             data.cat_attack_time,
             data.dog_food,
             data.rare_fever_growth_time,
             data.rare_fever_growth_have,
             data.high_quality_growth_have,
             data.status_asset1,
             data.status_asset2,
             data.status_time_ticket,
             data.status_aquarium_max_buy,
             data.status_sell_max_buy,
             data.int01,
             data.int02,
             data.int03,
             data.string01,
             data.string02,
             data.string03,
             DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
             DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
        );
    }
    #endregion
    // ================================================================================
    // ================================================================================
    #region EX_TBL_USER_ACHIEVE用メソッド
    // =====================================================
    /// <summary>
    /// tbl_ex_achieve一覧取得
    /// </summary>
    public List<Tbl_Ex_Achieve> GetExAchieve()
    {
        if (dbManager == null)
        {
            return new List<Tbl_Ex_Achieve>();
        }

        string sql = " SELECT * FROM tbl_ex_achieve";
        List<Tbl_Ex_Achieve> resultData = dbManager.Query<Tbl_Ex_Achieve>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Ex_Achieve>();
        }
    }
	
    /// <summary>
    /// tbl_ex_achieve更新
    /// </summary>
    public void UpdateExAchieve(int _id, int type_id, int is_clear, int is_lock)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_ex_achieve";
        List<Tbl_Ex_Achieve> resultData = dbManager.Query<Tbl_Ex_Achieve>(sql);
        if (resultData.Count > 0)
        {
            // Works like UpdateUserAchieve but on tbl_ex_achieve: every row whose type_id matches
            // gets the new flags and time.
            sql = " Update tbl_ex_achieve set is_clear = ?, is_lock = ?, update_time = ? Where type_id = ? ";
			dbManager.Execute(sql, is_clear, is_lock, DateTime.Now.ToString("yyyyMMddHHmmss"), type_id);
        }
    }
	
    /// <summary>
    /// tbl_ex_achieve挿入
    /// </summary>
    public void InsertExAchieve(int _id, int type_id, int is_clear, int is_lock)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_ex_achieve where _id = ?";
        List<Tbl_Ex_Achieve> resultData = dbManager.Query<Tbl_Ex_Achieve>(sql, _id);
        // Unlike InsertUserAchieve, an existing row with the same _id stops this insert, so
        // repeated calls leave one row.
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_ex_achieve VALUES(?, ?, ?, ?, ?, ?);";
        dbManager.Execute(sql,
            _id, // [_id]
			type_id,
            is_clear, // [is_clear]
            is_lock, // [is_lock]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
            );
    }
    /// <summary>
    /// tbl_ex_achieve削除
    /// </summary>
    public void DeleteExAchieve()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_ex_achieve where _id = ?";
        List<Tbl_Ex_Achieve> resultData = dbManager.Query<Tbl_Ex_Achieve>(sql, _id);
        // Clears all extra achievement rows once row 1 is found.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_ex_achieve;";
            dbManager.Execute(sql, _id);
        }
    }

    /// <summary>
    /// tbl_ex_achieve引き継ぎ
    /// </summary>
    public void TakeoverExAchieve(Tbl_Ex_Achieve data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_ex_achieve where _id = ?";
        List<Tbl_Ex_Achieve> resultData = dbManager.Query<Tbl_Ex_Achieve>(sql, data._id);
        // Skips a record whose _id exists; otherwise its six fields are inserted unchanged.
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_ex_achieve VALUES(?, ?, ?, ?, ?,  ?);";
        dbManager.Execute(sql,
            data._id, data.type_id, data.is_clear, data.is_lock, data.insert_time, data.update_time
        );
    }
    // =====================================================
    #endregion
	
    #region EX_TBL_USER_WOOL用メソッド
    // =====================================================
    /// <summary>
    /// tbl_ex_wool一覧取得
    /// </summary>
    public List<Tbl_Ex_Wool> GetExWool()
    {
        if (dbManager == null)
        {
            return new List<Tbl_Ex_Wool>();
        }

        string sql = " SELECT * FROM tbl_ex_wool";
        List<Tbl_Ex_Wool> resultData = dbManager.Query<Tbl_Ex_Wool>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Ex_Wool>();
        }
    }
	
    /// <summary>
    /// tbl_ex_wool更新
    /// </summary>
    public void UpdateExWool(int fishType)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_ex_wool where _id = ?";
        List<Tbl_Ex_Wool> resultData = dbManager.Query<Tbl_Ex_Wool>(sql, fishType);
        if (resultData.Count > 0)
        {
            // Adds one to the stored count of row fishType, so 0 becomes 1. A missing row means no
            // change.
            int shearedCount = resultData[0].sheard_count + 1;
			sql = " Update tbl_ex_wool set sheard_count = ? Where _id = ? ";
			dbManager.Execute(sql, shearedCount, fishType);
        }
    }
	
    /// <summary>
    /// tbl_ex_wool更新
    /// </summary>
    public void UpdateExWoolReset(int fishType, int shearedCount)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_ex_wool where _id = ?";
        List<Tbl_Ex_Wool> resultData = dbManager.Query<Tbl_Ex_Wool>(sql, fishType);
        // Overwrites the count with shearedCount instead of adding to it, so passing 0 resets it.
        // The lookup only confirms that the row exists.
        if (resultData.Count > 0)
        {
			sql = " Update tbl_ex_wool set sheard_count = ? Where _id = ? ";
			dbManager.Execute(sql, shearedCount, fishType);
        }
    }
	
    /// <summary>
    /// tbl_ex_wool挿入
    /// </summary>
    public void InsertExWool(int i)
    {
        if (dbManager == null)
        {
            return;
        }
        // Same layout as InsertUserWool but with type_id i + 3000, so i = 0 gives _id 1 with
        // type_id 3000, and i = 2 gives _id 3 with type_id 3002.
        int typeId = i + 1;
        string sql = " SELECT * FROM tbl_ex_wool where _id = ?";
        List<Tbl_Ex_Wool> resultData = dbManager.Query<Tbl_Ex_Wool>(sql, typeId);
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_ex_wool VALUES(?, ?, ?, ?, ?);";
        dbManager.Execute(sql,
            i + 1, // [_id]
            i + 3000, // [type_id]
            0, // [sheard_count]
            DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
            DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
            );
    }
    /// <summary>
    /// tbl_ex_wool削除
    /// </summary>
    public void DeleteExWool()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_ex_wool where _id = ?";
        List<Tbl_Ex_Wool> resultData = dbManager.Query<Tbl_Ex_Wool>(sql, _id);
        // Empties tbl_ex_wool when row 1 is present.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_ex_wool;";
            dbManager.Execute(sql, _id);
        }
    }
    /// <summary>
    /// tbl_ex_wool引き継ぎ
    /// </summary>
    public void TakeoverExWool(Tbl_Ex_Wool data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_ex_wool where _id = ?";
        List<Tbl_Ex_Wool> resultData = dbManager.Query<Tbl_Ex_Wool>(sql, data._id);
        // A copy whose _id already exists is skipped; the other copies keep their own count and
        // timestamps.
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_ex_wool VALUES(?, ?, ?, ?, ?);";
        dbManager.Execute(sql,
            data._id, data.type_id, data.sheard_count, data.insert_time, data.update_time
        );
    }
    // =====================================================
    #endregion

    #region TBL_EX_NEW_FISH_PICTURE用メソッド
    // =====================================================
    // =====================================================
    /// <summary>
    /// tbl_ex_new_fish_picture一覧取得
    /// </summary>
    public List<Tbl_Ex_New_Fish_Picture> GetExNewFishPicture()
    {
        if (dbManager == null)
        {
            return new List<Tbl_Ex_New_Fish_Picture>();
        }

        string sql = " SELECT * FROM tbl_ex_new_fish_picture";
        List<Tbl_Ex_New_Fish_Picture> resultData = dbManager.Query<Tbl_Ex_New_Fish_Picture>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Ex_New_Fish_Picture>();
        }
    }
	
    ///////////////////////////////// データの更新/////////////////////////////
    public void UpdateExNewFishPicture(Tbl_Ex_New_Fish_Picture data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_ex_new_fish_picture";
		List<Tbl_Ex_New_Fish_Picture> resultData = dbManager.Query<Tbl_Ex_New_Fish_Picture>(sql);
        // Any row lets the update run. data._id picks the row, insert_time comes from the record,
        // and update_time from the clock.
        if (resultData.Count > 0)
        {
            sql = " Update tbl_ex_new_fish_picture set type_id = ?, aquarium_count = ?, sell_count = ?, int01 = ?, int02 = ?, int03 = ?, string01 = ?, string02 = ?, string03 = ?, insert_time = ?, update_time = ? where _id = ? ";
			dbManager.Execute(sql, 
				data.type_id,
				data.aquarium_count,
				data.sell_count,
				data.int01,
				data.int02,
				data.int03,
				data.string01,
				data.string02,
				data.string03,
				data.insert_time,
				DateTime.Now.ToString("yyyyMMddHHmmss"),
				data._id
			);
        }
    }
	
    ////////////////////////////// データの新規作成 ////////////////////////////////
    public void InsertTblExNewFishPicture(int i){
		
        if (dbManager == null)
        {
            return;
        }
        int type_id = i + 1;
        string sql = " SELECT * FROM tbl_ex_new_fish_picture where _id = ?";
        List<Tbl_Ex_New_Fish_Picture> resultData = dbManager.Query<Tbl_Ex_New_Fish_Picture>(sql, type_id);
        if (resultData.Count > 0)
        {
            return;
        }

        sql = " INSERT INTO tbl_ex_new_fish_picture VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?);";
        // Every counter starts at zero; nothing is loaded from UserSave here, unlike in
        // InsertTblNewFishPicture.
        dbManager.Execute(sql,
			type_id, //_id
			0, //type_id
			0, //aquarium_count
			0, //sell_count
			0, //int01
			0, //int02
			0, //int03
			string.Empty, //string01
			string.Empty, //string02
			string.Empty, //string03
			DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
			DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
			);		
    }
	
    ////////////////////////////////////// データの削除 ////////////////////////////////////
    public void DeleteTblExNewFishPicture()
    {
        if (dbManager == null)
        {
            return;
        }
        int _id = 1;
        string sql = " SELECT * FROM tbl_ex_new_fish_picture where _id = ?";
        List<Tbl_Ex_New_Fish_Picture> resultData = dbManager.Query<Tbl_Ex_New_Fish_Picture>(sql, _id);
        // Removes every row of the extra fish picture table if row 1 exists.
        if (resultData.Count > 0)
        {
            sql = " DELETE FROM tbl_ex_new_fish_picture;";
            dbManager.Execute(sql, _id);
        }
    }
	
    ////////////////////////////////////// 引き継ぎ ////////////////////////////////////
    public void TakeoverTblExNewFishPicture(Tbl_Ex_New_Fish_Picture data)
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = " SELECT * FROM tbl_ex_new_fish_picture where _id = ?";
        List<Tbl_Ex_New_Fish_Picture> resultData = dbManager.Query<Tbl_Ex_New_Fish_Picture>(sql, data._id);
        if (resultData.Count > 0)
        {
            return;
        }
        sql = " INSERT INTO tbl_ex_new_fish_picture VALUES(?, ?, ?, ?, ?,  ?, ?, ?, ?, ?,  ?, ?);";
        // Writes the record with fresh timestamps, and only when its _id was not already present.
        dbManager.Execute(sql,
             data._id,
             data.type_id,
             data.aquarium_count,
             data.sell_count,
             data.int01,
             data.int02,
             data.int03,
             data.string01,
             data.string02,
             data.string03,
             DateTime.Now.ToString("yyyyMMddHHmmss"), // [insert_time]
             DateTime.Now.ToString("yyyyMMddHHmmss") // [update_time]
        );
    }


    #endregion
    // ================================================================================
    // ================================================================================
    public void TblItemAddNew()
    {
        // A missing key reads as 0, so a first run executes all three creation steps, while a
        // stored 5 or more skips everything.
        int dbVerData = PlayerPrefs.GetInt("DBver_Data", 0);
        if (dbVerData < DBverData)
        {
            // Each threshold adds the tables of one schema step. A stored 3 skips this block and
            // runs the < 4 and < 5 blocks, while a stored 4 runs only the < 5 block.
            if (dbVerData < 3)
            {
                // An SQLiteException, such as CREATE TABLE on a table that already exists, is
                // swallowed. A throw from the first call in a block skips the calls after it in
                // that block.
                try
                {
                    CreateTblCreateAquariumFish();
                    CreateTblCreateAquariumSell();
                }
                catch (SQLiteException)
                {
                }
            }
            if (dbVerData < 4)
            {
                try
                {
                    CreateTblNewFishPicture();
                    CreateTblNewDogPicture();
                    CreateTblNewUser2();
                }
                catch (SQLiteException)
                {
                }
            }
            if (dbVerData < 5)
            {
                try
                {
                    CreateTblExAchieve();
                    CreateTblExWool();
                    CreateTblExNewFishPicture();
                }
                catch (SQLiteException)
                {
                }
            }
            // The version is recorded even when a creation step threw, so none of the steps is
            // retried on a later launch.
            PlayerPrefs.SetInt("DBver_Data", DBverData);
        }
    }
    /// <summary>
    /// 水槽の魚用テーブル生成
    /// </summary>
    public void CreateTblCreateAquariumFish()
    {
        if (dbManager == null)
        {
            return;
        }
        // The column order here is what the positional INSERT statements in the aquarium fish
        // methods rely on; changing it means changing those VALUES lists too. CREATE TABLE fails
        // if the table already exists.
        string sql = "CREATE TABLE [tbl_aquarium_fish] ([_id] INTEGER NOT NULL,[type_id] INTEGER NOT NULL,[sheep_name] VARCHAR(20),[position_x] INTEGER NOT NULL,[position_y] INTEGER NOT NULL,[direction_id] INTEGER NOT NULL,[reset_date_time] VARCHAR(20),[time_to_grow] INTEGER NOT NULL,[time_to_grow_max] INTEGER NOT NULL,[sheard_flag] INTEGER NOT NULL,[sheard_count] INTEGER NOT NULL,[insert_time] VARCHAR(20),[update_time] VARCHAR(20),[scale_z] VARCHAR(20),[rank] INTEGER NOT NULL,[time_to_hungry] INTEGER NOT NULL,[time_to_hungry_max] INTEGER NOT NULL,[food_type] INTEGER NOT NULL,[medicine_type] INTEGER NOT NULL,[other] INTEGER NOT NULL,[food_now] INTEGER NOT NULL,[food_max] INTEGER NOT NULL)";
        dbManager.Execute(sql);
    }
    /// <summary>
    /// Creates the twelve columns in the order InsertAquariumSell and TakeoverAquariumSell fill
    /// them.
    /// </summary>
    public void CreateTblCreateAquariumSell()
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = "CREATE TABLE [tbl_aquarium_sell] ([_id] INTEGER NOT NULL,[type_id] INTEGER NOT NULL,[sheep_name] VARCHAR(20),[time_to_sell] INTEGER NOT NULL,[time_to_sell_max] INTEGER NOT NULL,[rank] INTEGER NOT NULL,[price] INTEGER NOT NULL,[price_type] INTEGER NOT NULL,[sell_count] INTEGER NOT NULL,[status] INTEGER NOT NULL,[insert_time] VARCHAR(20),[update_time] VARCHAR(20))";
        dbManager.Execute(sql);
    }
    /// <summary>
    /// Has the same twelve-column layout as tbl_ex_new_fish_picture, so the two sets of methods use
    /// matching VALUES lists.
    /// </summary>
    public void CreateTblNewFishPicture()
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = "CREATE TABLE [tbl_new_fish_picture] ([_id] INTEGER NOT NULL,[type_id] INTEGER NOT NULL,[aquarium_count] INTEGER NOT NULL,[sell_count] INTEGER NOT NULL,[int01] INTEGER NOT NULL,[int02] INTEGER NOT NULL,[int03] INTEGER NOT NULL,[string01] VARCHAR(20),[string02] VARCHAR(20),[string03] VARCHAR(20),[insert_time] VARCHAR(20),[update_time] VARCHAR(20))";
        dbManager.Execute(sql);
    }
    /// <summary>
    /// Here motion_get_time is a text column while motion_is_get is an integer, matching the values
    /// the dog picture insert passes.
    /// </summary>
    public void CreateTblNewDogPicture()
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = "CREATE TABLE [tbl_new_dog_picture] ([_id] INTEGER NOT NULL,[type_id] INTEGER NOT NULL,[motion_is_get] INTEGER NOT NULL,[motion_get_time] VARCHAR(20),[int01] INTEGER NOT NULL,[int02] INTEGER NOT NULL,[int03] INTEGER NOT NULL,[string01] VARCHAR(20),[string02] VARCHAR(20),[string03] VARCHAR(20),[insert_time] VARCHAR(20),[update_time] VARCHAR(20))";
        dbManager.Execute(sql);
    }
    /// <summary>
    /// Twenty columns, matching the 20 placeholders of InsertTblNewUser2 and TakeoverTblNewUser2.
    /// cat_attack_time is text, like the spare strings and timestamps.
    /// </summary>
    public void CreateTblNewUser2()
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = "CREATE TABLE [tbl_new_user_2] ([_id] INTEGER NOT NULL,[new_total_playtime] INTEGER NOT NULL,[cat_attack_time] VARCHAR(20),[dog_food] INTEGER NOT NULL,[rare_fever_growth_time] INTEGER NOT NULL,[rare_fever_growth_have] INTEGER NOT NULL,[high_quality_growth_have] INTEGER NOT NULL,[status_asset1] INTEGER NOT NULL,[status_asset2] INTEGER NOT NULL,[status_time_ticket] INTEGER NOT NULL,[status_aquarium_max_buy] INTEGER NOT NULL,[status_sell_max_buy] INTEGER NOT NULL,[int01] INTEGER NOT NULL,[int02] INTEGER NOT NULL,[int03] INTEGER NOT NULL,[string01] VARCHAR(20),[string02] VARCHAR(20),[string03] VARCHAR(20),[insert_time] VARCHAR(20),[update_time] VARCHAR(20))";
        dbManager.Execute(sql);
    }
    /// <summary>
    /// Six columns in the order InsertExAchieve binds them: _id, type_id, is_clear, is_lock and two
    /// timestamps.
    /// </summary>
    public void CreateTblExAchieve()
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = "CREATE TABLE [tbl_ex_achieve] ([_id] INTEGER NOT NULL,[type_id] INTEGER NOT NULL,[is_clear] INTEGER NOT NULL,[is_lock] INTEGER NOT NULL,[insert_time] VARCHAR(20),[update_time] VARCHAR(20))";
        dbManager.Execute(sql);
    }
    /// <summary>
    /// Five columns matching InsertExWool: _id, type_id, sheard_count and two timestamps.
    /// </summary>
    public void CreateTblExWool()
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = "CREATE TABLE [tbl_ex_wool] ([_id] INTEGER NOT NULL,[type_id] INTEGER NOT NULL,[sheard_count] INTEGER NOT NULL,[insert_time] VARCHAR(20),[update_time] VARCHAR(20))";
        dbManager.Execute(sql);
    }
    /// <summary>
    /// Mirrors tbl_new_fish_picture column for column, so the ex and plain picture methods bind the
    /// same argument lists.
    /// </summary>
    public void CreateTblExNewFishPicture()
    {
        if (dbManager == null)
        {
            return;
        }
        string sql = "CREATE TABLE [tbl_ex_new_fish_picture] ([_id] INTEGER NOT NULL,[type_id] INTEGER NOT NULL,[aquarium_count] INTEGER NOT NULL,[sell_count] INTEGER NOT NULL,[int01] INTEGER NOT NULL,[int02] INTEGER NOT NULL,[int03] INTEGER NOT NULL,[string01] VARCHAR(20),[string02] VARCHAR(20),[string03] VARCHAR(20),[insert_time] VARCHAR(20),[update_time] VARCHAR(20))";
        dbManager.Execute(sql);
    }
    /// <summary>
    /// テーブル項目追加
    /// </summary>
    public void TblItemAdd()
    {
        int dbVerData = PlayerPrefs.GetInt("DBver_Data", 0);
        if (dbVerData < DBverData)
        {
        }
    }

    /// <summary>
    /// ステージ情報取得
    /// </summary>
    public Tbl_Stage GetStage( int gamemode, int stageid ) {
        if ( dbManager == null )
        {
            return new Tbl_Stage();
        }

        // Looks up one stage by mode and id and returns the first match. A blank Tbl_Stage is
        // returned when nothing matches or there is no manager, so the result is never null.
        string sql = " SELECT * FROM Tbl_Stage where Game_Mode = ? and Stage_id = ?";
        List<Tbl_Stage> resultData = dbManager.Query<Tbl_Stage>(sql, gamemode, stageid);
        if ( resultData.Count >= 1 )
        {
            return resultData[0];
        }
        else
        {
            return new Tbl_Stage();
        }
    }

    /// <summary>
    /// ステージ情報一覧取得
    /// </summary>
    public List<Tbl_Stage> GetStageList( int gamemode )
    {
        if ( dbManager == null )
        {
            return new List<Tbl_Stage>();
        }
        
		// All stages of one mode, with no ORDER BY applied.
		string sql = " SELECT * FROM Tbl_Stage where Game_Mode = ?";
		List<Tbl_Stage> resultData = dbManager.Query<Tbl_Stage>(sql, gamemode);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Stage>();
        }
    }
    /// <summary>
    /// ステージ更新
    /// </summary>
    public void UpdateStage(int gamemode, int stage, int stagestatus)
    {
        if ( dbManager == null )
        {
            return;
        }
        string sql = " SELECT * FROM Tbl_Stage where Game_Mode = ? and Stage_Id = ? ";
        List< Tbl_Stage > resultData = dbManager.Query<Tbl_Stage>( sql, gamemode, stage );
        // Works as an upsert: an existing row for the mode and stage gets the new Stage_Data, and
        // otherwise a row is inserted.
        if ( resultData.Count > 0 )
        {
            sql = " Update Tbl_Stage set Stage_Data = ?"
                + "  Where   Game_Mode = ? and Stage_Id = ?";
            dbManager.Execute(sql, stagestatus, gamemode, stage);
        }
        else
        {
            // Values are given as mode, stage, then status, relying on that being the table's
            // column order.
            sql = " INSERT INTO Tbl_Stage VALUES(?, ?, ?);";
            dbManager.Execute(sql, gamemode, stage, stagestatus);
        }
    }

    /// <summary>
    /// ステージ削除
    /// </summary>
    public void DeleteStage()
    {
        if ( dbManager == null )
        {
            return;
        }
        // Clears every stage of every mode, with no existence check.
        string sql = " delete from Tbl_Stage";
        dbManager.Execute(sql);
    }

    public void DeleteStageType(int gamemode)
    {
        if (dbManager == null)
        {
            return;
        }
		// Removes only the given mode's stages. The mode number is written into the SQL text
		// instead of being bound as a parameter.
		string sql = " delete from Tbl_Stage where Game_Mode = " + gamemode;
        dbManager.Execute(sql);
    }

    /// <summary>
    /// タイムアタック情報一覧取得
    /// </summary>
    public List<Tbl_Data_Int> GetDataInt()
    {
        if ( dbManager == null )
        {
            return new List<Tbl_Data_Int>();
        }
        
        // Rows come back sorted by Id in ascending order.
        string sql = " SELECT * FROM Tbl_Data_Int order by Id asc";
		List<Tbl_Data_Int> resultData = dbManager.Query<Tbl_Data_Int>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Data_Int>();
        }
    }

    /// <summary>
    /// タイムアタック情報1つ取得
    /// </summary>
    public Tbl_Data_Int GetDataInt(int id)
    {
        if ( dbManager == null )
        {
            return new Tbl_Data_Int();
        }
        // Returns the first row with that Id, or a blank Tbl_Data_Int when there is none.
        string sql = " SELECT * FROM Tbl_Data_Int Where ID = ?";
		List<Tbl_Data_Int> resultData = dbManager.Query<Tbl_Data_Int>(sql, id);
        if (resultData.Count >= 1)
        {
            return resultData[0];
        }
        else
        {
            return new Tbl_Data_Int();
        }
    }
    /// <summary>
    /// タイムアタック情報更新
    /// </summary>
    public void UpdateDataInt2(int id, int data)
    {
        if ( dbManager == null )
        {
            return;
        }
        // Writes without a lookup, so an absent Id updates nothing. InsertDataInt2 therefore
        // checks first.
        string sql = " Update Tbl_Data_Int set Data = ?"
                + "  Where Id = ?;";
        dbManager.Execute(sql, data, id);
    }

    /// <summary>
    /// タイムアタック情報お新規作成
    /// </summary>
    public void InsertDataInt2(int id, int data)
    {
        if ( dbManager == null )
        {
            return;
        }
        string sql = " SELECT * FROM Tbl_Data_Int Where Id = ?";
        List < Tbl_Data_Int > resultData = dbManager.Query<Tbl_Data_Int>( sql, id );
        // Upsert: an existing Id is handed to UpdateDataInt2, and otherwise a new row of Id and
        // Data is added, so callers can use this in both cases.
        if ( resultData.Count > 0 )
        {
            this.UpdateDataInt2(id, data);
            return;
        }
        else
        {
            sql = " INSERT INTO Tbl_Data_Int VALUES(?, ?);";
            dbManager.Execute(sql, id, data);
        }
    }

    /// <summary>
    /// タイムアタック情報一覧取得
    /// </summary>
    public List<Tbl_Data_Str> GetDataStr()
    {
        if ( dbManager == null )
        {
            return new List<Tbl_Data_Str>();
        }

        // The string table is also returned in ascending Id order.
        string sql = " SELECT * FROM Tbl_Data_Str order by Id asc";
        List<Tbl_Data_Str> resultData = dbManager.Query<Tbl_Data_Str>(sql);
        if ( resultData.Count >= 1 )
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Data_Str>();
        }
    }

    /// <summary>
    /// タイムアタック情報1つ取得
    /// </summary>
    public Tbl_Data_Str GetDataStr( int id )
    {
        if ( dbManager == null )
        {
            return new Tbl_Data_Str();
        }
        // Returns a blank Tbl_Data_Str when the Id is absent.
        string sql = " SELECT * FROM Tbl_Data_Str Where ID = ?";
        List<Tbl_Data_Str> resultData = dbManager.Query<Tbl_Data_Str>(sql, id);
        if ( resultData.Count >= 1 )
        {
            return resultData[0];
        }
        else
        {
            return new Tbl_Data_Str();
        }
    }
    /// <summary>
    /// タイムアタック情報更新
    /// </summary>
    public void UpdateDataStr2(int id, string data)
    {
        if ( dbManager == null )
        {
            return;
        }
        string sql = " Update Tbl_Data_Str set Data = ?"
                + "  Where Id = ?";
        // Updates Data for an existing Id only; no row is created here.
        dbManager.Execute(sql, data, id);
    }

    /// <summary>
    /// タイムアタック情報お新規作成
    /// </summary>
    public void InsertDataStr2(int id, string data)
    {
        if ( dbManager == null )
        {
            return;
        }
        string sql = " SELECT * FROM Tbl_Data_Str Where Id = ?";
        List<Tbl_Data_Str> resultData = dbManager.Query<Tbl_Data_Str>(sql, id);
        // Same upsert as InsertDataInt2, for string values.
        if ( resultData.Count > 0 )
        {
            this.UpdateDataStr2(id, data);
            return;
        }
        else
        {
            sql = " INSERT INTO Tbl_Data_Str VALUES(?, ?);";
            dbManager.Execute(sql, id, data);
        }
    }

    /// <summary>
    /// スコアランキング情報一覧取得
    /// </summary>
    public List<Tbl_Score> GetDataScore()
    {
        if ( dbManager == null )
        {
            return new List<Tbl_Score>();
        }
        
        // Highest score comes first.
        string sql = " SELECT * FROM Tbl_Score order by Score desc ";
		List<Tbl_Score> resultData = dbManager.Query<Tbl_Score>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_Score>();
        }
    }

    /// <summary>
    /// スコアランキング情報更新
    /// </summary>
    public void UpdateDataScore(int score)
    {
        if ( dbManager == null )
        {
            return;
        }
        string sql = " INSERT INTO Tbl_Score VALUES(?, ?, ?, ?);";
    }

    /// <summary>
    /// アイテム情報新規作成
    /// </summary>
    public int InsertDataItem( ORMAccess.CategoryType categoryType, int itemNo, int state01, int state02, int identityNo, int state04, int state05, ORMAccess.UseFlagType useFlagType )
    {
        if ( dbManager == null )
        {
            return -1;
        }

        // Values go in as category, item number, use flag, an empty name, then state01 to state05,
        // with identityNo in state03. The updates and lookups below find a row by item_id,
        // category_id and state03.
        string sql = " INSERT INTO Tbl_User_Item VALUES(?, ?, ?, '', ?, ?, ?, ?, ?)";
        dbManager.Execute( sql, (int)categoryType, itemNo, useFlagType, state01, state02, identityNo, state04, state05 );
        // Returns the caller's itemNo unchanged, or -1 when there is no manager.
        return itemNo;
    }

    /// <summary>
    /// アイテム情報更新
    /// </summary>
    public void UpdateDataItem( ORMAccess.CategoryType categoryType, int catNo, int identityNo, ORMAccess.UseFlagType useFlagType )
    {
        if ( dbManager == null )
        {
            return;
        }

        string sql = " Update Tbl_User_Item set use_flag = ?"
                + " WHERE item_id = ? and category_id = ? and state03 = ?";
        // A row is identified by item_id, category_id and state03 together, the same key the other
        // item updates use.
        dbManager.Execute( sql, (int)useFlagType, catNo, (int)categoryType, identityNo );
    }

    /// <summary>
    /// アイテム情報ステータス追加更新
    /// </summary>
    public int AddDataState( ORMAccess.CategoryType categoryType, int itemNo, int identityNo, int stateNo, int value )
    {
        if ( dbManager == null )
        {
            return -1;
        }

        // The column name is built from stateNo, so 1 to 5 address state01 to state05, matching
        // StateType. The addition runs inside SQL, so a state02 of 4 plus a value of 3 becomes 7.
        string sql = " Update Tbl_User_Item set state0" + stateNo + " = state0" + stateNo + " + ?"
                + " WHERE item_id = ? and category_id = ? and state03 = ?";
        dbManager.Execute( sql, value, itemNo, (int)categoryType, identityNo );

        // Reads the new value back, aliased as id so it maps onto Tbl_Utility.id.
        sql = "select state0" + stateNo + " as id from Tbl_User_Item where item_id = ? and category_id = ? and state03 = ?";
        bool isRecords = false;
        Tbl_Utility resultItemData = dbManager.QueryFirstRecord<Tbl_Utility>( out isRecords, sql, itemNo, (int)categoryType, identityNo );
        // isRecords tells whether any row matched; when none did, -1 is returned.
        if ( isRecords )
        {
            return resultItemData.id;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// アイテム情報ステータス更新
    /// </summary>
    public void UpdateDataState( ORMAccess.CategoryType categoryType, int itemNo, int identityNo, int stateNo, int value )
    {
        if ( dbManager == null )
        {
            return;
        }

        // Sets the chosen state column to value rather than adding to it, using the same stateNo
        // naming as AddDataState.
        string sql = " Update Tbl_User_Item set state0" + stateNo + " = ?"
                + " WHERE item_id = ? and category_id = ? and state03 = ?";
        dbManager.Execute( sql, value, itemNo, (int)categoryType, identityNo );
    }

    /// <summary>
    /// アイテム名更新
    /// </summary>
    public void UpdateName( ORMAccess.CategoryType categoryType, int itemNo, int identityNo, string name )
    {
        if ( dbManager == null )
        {
            return;
        }

        string sql = " Update Tbl_User_Item set name = ?"
                + " WHERE item_id = ? and category_id = ? and state03 = ?";
        // Fills the name column, which InsertDataItem leaves empty.
        dbManager.Execute( sql, name, itemNo, (int)categoryType, identityNo );
    }

	/// <summary>
	/// アイテム残り時間更新
	/// </summary>
	public void UpdateRestTime( ORMAccess.CategoryType categoryType, int itemNo, int identityNo, int restTime, ORMAccess.UseFlagType useFlagType )
	{
		if ( dbManager == null )
		{
			return;
		}
		
		// Sets state05, the CoupleTime position in StateType, and the use flag in a single
		// statement.
		string sql = " Update Tbl_User_Item set state05 = ?, use_flag = ?"
			+ " WHERE item_id = ? and category_id = ? and state03 = ?";
		dbManager.Execute( sql, restTime, (int)useFlagType, itemNo, (int)categoryType, identityNo );
	}

    /// <summary>
    /// アイテム情報一覧取得
    /// </summary>
    public List<Tbl_User_Item> GetDataItemList( ORMAccess.CategoryType categoryID)
    {
        if ( dbManager == null )
        {
            return new List<Tbl_User_Item>();
        }
        // Items of one category in ascending item_id order. The category number is written into
        // the SQL text.
        string sql = " SELECT * FROM Tbl_User_Item WHERE category_id = " + (int)categoryID + " order by item_id asc ";
		List<Tbl_User_Item> resultData = dbManager.Query<Tbl_User_Item>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_User_Item>();
        }
    }

    /// <summary>
    /// アイテム情報一覧取得
    /// </summary>
    public List<Tbl_User_Item> GetDataItemList(ORMAccess.CategoryType categoryID, ORMAccess.UseFlagType useFlagType )
    {
        if ( dbManager == null )
        {
            return new List<Tbl_User_Item>();
        }
        // Also filters by use flag, so UseFlagType.Get becomes use_flag = -1.
        string sql = " SELECT * FROM Tbl_User_Item WHERE use_flag = " + (int)useFlagType + " and category_id = " + (int)categoryID + " order by category_id asc, item_id asc ";
		List<Tbl_User_Item> resultData = dbManager.Query<Tbl_User_Item>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return new List<Tbl_User_Item>();
        }
    }

    /// <summary>
    /// アイテムのステップ番号だけ取得
    /// </summary>
    public int GetDataItemOneId( ORMAccess.CategoryType categoryID, ORMAccess.UseFlagType useFlagType )
    {
        // The list is sorted by item_id ascending, so this returns the lowest item_id for that
        // category and flag, or -1 when none exists. The list call returns an empty list when
        // there is no manager.
        List<Tbl_User_Item> resultData = this.GetDataItemList( categoryID, useFlagType );
        if ( resultData.Count >= 1 )
        {
            return resultData[0].item_id;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// アイテム情報1つ取得
    /// </summary>
    public Tbl_User_Item GetDataItemOne( ORMAccess.CategoryType categoryType, int catNo, int identityNo )
    {
        if ( dbManager == null )
        {
            return null;
        }
        // Unlike most getters here, this returns null both when there is no manager and when
        // nothing matches, so callers must check for null.
        string sql = " SELECT * FROM Tbl_User_Item WHERE category_id = " + (int)categoryType + " and item_id = " + catNo + " and state03 = " + identityNo + " order by category_id asc, item_id asc ";
		List<Tbl_User_Item> resultData = dbManager.Query<Tbl_User_Item>(sql);
        if (resultData.Count >= 1)
        {
            return resultData[0];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// アイテム情報一覧取得
    /// </summary>
    public List<Tbl_User_Item> GetDataItemList( ORMAccess.CategoryType categoryType, int catNo )
    {
        if ( dbManager == null )
        {
            return null;
        }
        // Also returns null instead of an empty list, both with no manager and with no match.
        string sql = " SELECT * FROM Tbl_User_Item WHERE category_id = " + (int)categoryType + " and item_id = " + catNo + " order by category_id asc, item_id asc ";
		List<Tbl_User_Item> resultData = dbManager.Query<Tbl_User_Item>(sql);
        if (resultData.Count >= 1)
        {
            return resultData;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// アイテム情報削除
    /// </summary>
    public void DeleteUserItem()
    {
        if ( dbManager == null )
        {
            return;
        }
        // Empties the item table in one statement, without the _id 1 check the other deletes use.
        string sql = " delete from Tbl_User_Item";
        dbManager.Execute(sql);
    }

    #region SQLLite初期化時作成

    /// <summary>
    /// テーブル生成
    /// </summary>
    public void CreateTblCreateStage()
    {
        if ( dbManager == null )
        {
            return;
        }
        // Creates a table named Tbl_AAA_AAA whose nine columns have the same names and order as
        // the Tbl_User_Item columns the item methods use.
        string sql = "CREATE TABLE [Tbl_AAA_AAA] ([category_id] INTEGER NOT NULL,[item_id] INTEGER NOT NULL,[use_flag] INTEGER NOT NULL,[name] VARCHAR(20),[state01] INTEGER NOT NULL,[state02] INTEGER NOT NULL,[state03] INTEGER NOT NULL,[state04] INTEGER NOT NULL,[state05] INTEGER NOT NULL)";
        dbManager.Execute(sql);
    }

    #endregion

    /// <summary>
    /// Values count up from Cat = 1, so Bed is 2 and Toy is 12. The cast int value is what
    /// category_id stores.
    /// </summary>
    public enum CategoryType
    {
        Cat = 1,
        Bed,
        Bowl,
        Board,
        Floor,
        Curtain,
        Food,
        Wall,
        Window,
        Mat,
        Dangle,
        Toy,
        /// <summary>
        /// Max is 13, one past Toy.
        /// </summary>
        Max
    }

    /// <summary>
    /// Numbers 1 to 5 line up with the state01 to state05 columns, so passing
    /// (int)StateType.IdentityNo as stateNo addresses state03, where identityNo is stored.
    /// </summary>
    public enum StateType
    {
        Stroke = 1,
        Eat,
        IdentityNo,
        Scale,
        CoupleTime
    }

    /// <summary>
    /// Counts up from Sell = -5: CouplingEnd is -4, Coupling -3, Waiting -2, Get -1 and Cage1 0.
    /// These ints are what the use_flag column holds.
    /// </summary>
    public enum UseFlagType
    {
        Sell = -5,
        CouplingEnd = -4,
        Coupling,
        Waiting,
        Get,
        Cage1
    }
}
