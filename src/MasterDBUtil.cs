/*
 * Static lookups over MasterDB: each method asks MasterDB for rows of one master type, filtered by
 * a predicate and mostly sorted by primary key with PrimaryComparer, and returns lists, single
 * rows, ids or text. The Find*MasterID methods walk world, area, round and mission in turn,
 * turning display numbers into ids, where 0 means not found and more than one match throws. Text
 * helpers resolve a text id through MasterDB.getTextMaster, the Gots helpers pick a row by the
 * local clock, and the asset bundle helpers read lists from fixed or computed AssetBundleMaster
 * keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;      // Boo.Lang.List
using LitJson;
/////
//
//  A container class to operate on MasterData.
//
/////
[System.Serializable]
public class MasterDBUtil
{

    // ------------
    //  Area
    // ------------
    public static List FetchArea( int worldID )
    {
        // Rows match when the uint world_master_id, cast to int, equals worldID; the result is in
        // ascending id order.
        List results = MasterDB.fetchData( typeof( AreaMaster ), ( MasterData md ) => ( int )( ( AreaMaster )md ).world_master_id == worldID, new MasterData.PrimaryComparer() );

        return results;
    }


    // ------------
    //  Mission
    // ------------
    public static List FetchMission( int areaID )
    {
        // Only missions whose round belongs to the given area are returned, sorted by
        // primary key.
        List rounds = MasterDB.fetchData( typeof( RoundMaster ), ( MasterData md ) =>
            ( int )( ( RoundMaster )md ).area_master_id == areaID );
        // For every mission the round list is scanned linearly, so cost grows with missions times
        // rounds; if the area has no rounds the result is empty.
        List results = MasterDB.fetchData( typeof( MissionMaster ), ( MasterData md ) =>
        {
            int roundID = ( int )( ( MissionMaster )md ).round_master_id;
            foreach( RoundMaster rm in rounds )
            {
                if( ( int )rm.id == roundID ) { return true; }
            }
            return false;
        }, new MasterData.PrimaryComparer() );

        return results;
    }

    // ------------
    //  MissionMaster
    // ------------
    /// <summary>
    /// MissionMasterを全件returnする。
    /// </summary>
    /// <returns>The mission master all.</returns>
    public static List FetchMissionMasterAll()
    {
        List results = MasterDB.fetchAll( typeof( MissionMaster ), new MasterData.PrimaryComparer() );
        return results;
    }

    // ------------
    //  TextMaster
    // ------------
    /// <summary>
    /// TextMasterをすべてリターン
    /// </summary>
    /// <returns>The text master all.</returns>
    public static List FetchTextMasterAll()
    {
        List results = MasterDB.fetchAll( typeof( TextMaster ), new MasterData.PrimaryComparer() );

        return results;
    }

    // ------------
    //  GatyaMaster
    // ------------
    /// <summary>
    /// GatyaMaster全体を返す
    /// </summary>
    /// <returns>The gatya master all.</returns>
    public static IEnumerable<GatyaMaster> FetchGatyaMasterAll()
    {
        // The body is a deferred iterator, so MasterDB.fetchAll runs only when the result is
        // enumerated and runs again on every new enumeration; null entries are skipped.
        foreach( GatyaMaster gm in MasterDB.fetchAll( typeof( GatyaMaster ), new MasterData.PrimaryComparer() ) )
        {
            if( gm == null ) { continue; }
            yield return gm;
        }
    }

    // ------------
    //  Item Master
    // ------------
    /// <summary>
    /// ItemMaster全体を返す
    /// </summary>
    /// <returns>The item master all.</returns>
    public static IEnumerable<ItemMaster> FetchItemMasterAll()
    {
        foreach( ItemMaster im in MasterDB.fetchAll( typeof( ItemMaster ), new MasterData.PrimaryComparer() ) )
        {
            if( im == null ) { continue; }
            yield return im;
        }
    }

    // ------------
    //  BpLevel Master
    // ------------
    /// <summary>
    /// BpLevel Master全てを返す
    /// </summary>
    /// <returns>The bp level all.</returns>
    public static IEnumerable<BpLevel> FetchBpLevelAll()
    {
        foreach( BpLevel bpl in MasterDB.fetchAll( typeof( BpLevel ), new MasterData.PrimaryComparer() ) )
        {
            if( bpl == null ) { continue; }
            yield return bpl;
        }
    }


	// ------------
	//  FindWorldMasterID
	// ------------
	public static int FindWorldMasterID( int worldNo )
	{
		// Looks up by the world's display number, not its id. Exactly one hit gives its id, none
		// gives 0, and duplicates throw with the number and count, so callers can treat 0 as not
		// found.
		List results = MasterDB.fetchData( typeof( WorldMaster ), ( MasterData md ) =>
			( int )( ( WorldMaster )md ).number == worldNo );
		if( results.Count == 1 )
		{
			return ( int )( ( WorldMaster )results[0] ).id;
		}
		else if( results.Count == 0 )
		{
			return 0;
		}
		else if( 1 < results.Count )
		{
			throw new System.Exception( new System.Text.StringBuilder( "FindWorldMasterID(worldNo=" ).Append( worldNo ).Append( ") Found " ).Append( results.Count ).Append( " items" ).ToString() );
		}
		return 0;
	}

    // ------------
    //  FindAreaMasterID
    // ------------
    public static int FindAreaMasterID( int worldNo, int areaNo )
    {
        int areaID = 0;
        // A 0 from the world lookup stops the chain here, because FindAreaMasterIDWithID throws on
        // a world id of 0.
        int worldID = FindWorldMasterID( worldNo );
        if( worldID != 0 )
        {
            areaID = FindAreaMasterIDWithID( worldID, areaNo );
        }
        
        return areaID;
    }
    
    public static int FindAreaMasterIDWithID( int worldID, int areaNo )
    {
        // 0 is the not-found value returned by FindWorldMasterID, so it is refused here rather
        // than searched for.
        if( worldID == 0 ){ throw new System.Exception( "worldID is 0" ); }
        // An area is identified by its world plus its number within that world; e.g. worldID 5 and
        // areaNo 2 match only the row with world_master_id 5 and number 2.
        List results = MasterDB.fetchData( typeof( AreaMaster ), ( MasterData md ) =>
            ( int )( ( AreaMaster )md ).world_master_id == worldID && ( int )( ( AreaMaster )md ).number == areaNo );
            
        if( results.Count == 1 )
        {
            return ( int )( ( AreaMaster )results[0] ).id;
        }
        else if( results.Count == 0 )
        {
            return 0;
        }
        else if( 1 < results.Count )
        {
            throw new System.Exception( new System.Text.StringBuilder( "FindAreaMasterID(worldID=" ).Append( worldID ).Append( ",areaNo=" ).Append( areaNo ).Append( ") Found " ).Append( results.Count ).Append( " items" ).ToString() );
        }
        return 0;
    }


    // ------------
    //  FindRoundMasterID
    // ------------
    public static int FindRoundMasterID( int worldNo, int areaNo, int roundNo )
    {
        int roundID = 0;
        // Resolves world and area first; a 0 at either step yields 0 without searching rounds.
        int areaID = FindAreaMasterID( worldNo, areaNo );
        if( areaID != 0 )
        {
            roundID = FindRoundMasterIDWithID( areaID, roundNo );
        }

        return roundID;
    }

    public static int FindRoundMasterIDWithID( int areaID, int roundNo )
    {
        if( areaID == 0 ){ throw new System.Exception( "areaID is 0" ); }
        // Same one, zero or many rule as the area lookup, keyed by area_master_id and round
        // number.
        List results = MasterDB.fetchData( typeof( RoundMaster ), ( MasterData md ) =>
            ( int )( ( RoundMaster )md ).area_master_id == areaID && ( int )( ( RoundMaster )md ).number == roundNo );
        if( results.Count == 1 )
        {
            return ( int )( ( RoundMaster )results[0] ).id;
        }
        else if( results.Count == 0 )
        {
            return 0;
        }
        else if( 1 < results.Count )
        {
            throw new System.Exception( new System.Text.StringBuilder( "FindRoundMasterID(areaID=" ).Append( areaID ).Append( ",roundNo=" ).Append( roundNo ).Append( ") Found " ).Append( results.Count ).Append( " items" ).ToString() );
        }
        return 0;
    }


    // ------------
    //  FindMissionMasterID
    // ------------
    public static int FindMissionMasterID( int worldNo, int areaNo, int roundNo, int missionNo )
    {
        int missionID = 0;
        // Example: (1, 2, 3, 4) resolves world number 1 to its id, area 2 inside it, round 3
        // inside that area, then mission 4 inside that round; a miss at any level returns 0.
        int roundID = FindRoundMasterID( worldNo, areaNo, roundNo );
        if( roundID != 0 )
        {
            missionID = FindMissionMasterIDWithID( roundID, missionNo );
        }

        return missionID;
    }

    public static int FindMissionMasterIDWithID( int roundID, int missionNo )
    {
        if( roundID == 0 ){ throw new System.Exception( "roundID is 0" ); }
        // Mission rows are matched by round_master_id plus number; duplicates throw with both
        // values in the message.
        List results = MasterDB.fetchData( typeof( MissionMaster ), ( MasterData md ) =>
            ( int )( ( MissionMaster )md ).round_master_id == roundID && ( int )( ( MissionMaster )md ).number == missionNo );
        if( results.Count == 1 )
        {
            return ( int )( ( MissionMaster )results[0] ).id;
        }
        else if( results.Count == 0 )
        {
            return 0;
        }
        else if( 1 < results.Count )
        {
            throw new System.Exception( new System.Text.StringBuilder( "FindMissionMasterID(roundID=" ).Append( roundID ).Append( ",missionNo=" ).Append( missionNo ).Append( ") Found " ).Append( results.Count ).Append( " items" ).ToString() );
        }
        return 0;
    }

    // ------------
    //  GetMasterTextJa
    // ------------

    /// <summary>
    /// 指定したTextMasterIDから、日本語テキストを返す。
    /// </summary>
    /// <returns>
    /// 日本語テキスト。
    /// メモリ上にそのMasterが存在しない場合は<?text404?>を返す。
    /// </returns>
    public static string GetMasterTextJa( int textID )
    {
        string ret;
        // 0 gets its own marker so a zero id can be told apart from an id that has no loaded
        // TextMaster.
        if( textID == 0 )
        {
            ret = "<?text0?>"; // textID指定間違いのもの。
        }
        else
        {
            // The checked cast throws OverflowException for a negative textID instead of wrapping
            // it to a large uint.
            TextMaster tm = MasterDB.getTextMaster( checked(( uint )textID) );

            ret = ( null == tm ) ? "<?text404?>" : tm.text_ja;
        }

        return ret;
    }

    // ------------
    //  GetCollectionsBySeriesID
    // ------------
    /// <summary>
    /// 指定したSeriesIDのCollectionMaster全体を返す。
    /// </summary>
    /// <returns>
    /// CollectionMaster全体(IListを継承している型)情報。
    /// </returns>
    public static IList GetCollectionsBySeriesID( uint seriesID )
    {
        if( seriesID == 0 )
        {
            throw new System.Exception( "seriesID is 0" );
        }

        // Rows are compared on series_master_id without any cast and come back in ascending id
        // order.
        return MasterDB.fetchData( typeof( CollectionMaster ), ( MasterData md ) =>
			( ( CollectionMaster )md ).series_master_id == seriesID, new MasterData.PrimaryComparer() );
    }

    // ------------
    //  EquipLevelExp
    // ------------
    public static EquipLevelExp FindEquipLevelExp( int level )
    {
        EquipLevelExp r = null;
        // Linear scan in ascending id order; the first row whose level matches wins, and null is
        // returned when none does.
        foreach( EquipLevelExp el in MasterDB.fetchAll( typeof( EquipLevelExp ), new MasterData.PrimaryComparer() ) )
        {
            if( el == null ) { continue; }
            if( ( int )el.level == level ){ r = el; break; }
        }

        return r;
    }

    /// <summary>
    /// 次のレベルアップまでの経験値の取得率を返す
    /// </summary>
    /// <returns>The equip level exp rate.</returns>
    /// <param name="exp">現在の経験値</param>
    public static int GetEquipLevelExpRate( int exp )
    {
        EquipLevelExp max_el = null;
        // Finds the next threshold: among rows whose exp is above the current exp, the one with
        // the smallest exp. If exp is at or beyond every row, none qualifies and the rate is 0.
        foreach( EquipLevelExp w_el in MasterDB.fetchAll( typeof( EquipLevelExp ), new MasterData.PrimaryComparer() ) )
        {
            if( exp < w_el.exp )
            {
                if( ( null == max_el ) || ( w_el.exp < max_el.exp ) )
                {
                    max_el = w_el;
                }
            }
        }
        if( null == max_el ) { return 0; }

        // The row one level below the next threshold gives the start of the current band.
        EquipLevelExp min_el = FindEquipLevelExp( checked((int)( max_el.level - 1 )) );
        // A missing lower row, or one whose exp is not below the upper one, would give a zero or
        // negative divisor, so 0 is returned.
        if( null == min_el || min_el.exp >= max_el.exp )
        {
            return 0;
        }

        // Integer percentage through the band, truncated; e.g. lower exp 100, upper exp 200 and
        // exp 150 give 100 * 50 / 100 = 50.
        return checked((int)( 100 * ( exp - min_el.exp ) / ( max_el.exp - min_el.exp ) ));
    }


    // ------------
    //  GotsDefaultMaster
    // ------------
    /// <summary>
    /// 現在時刻に対応するIDを返す
    /// </summary>
    /// <returns>現在時刻に対応するID</returns>
    public static GotsDefaultMaster GetCurrentGotsDefaultMaster()
    {

        System.DateTime now = System.DateTime.Now;
        // Clock time packed as HHMM, e.g. 13:05 becomes 1305, so ranges compare as plain integers.
        int now_value = checked(now.Hour * 100 + now.Minute);
        foreach( GotsDefaultMaster gdm in MasterDB.fetchAll( typeof( GotsDefaultMaster ), new MasterData.PrimaryComparer() ) )
        {
            // Start and end are packed the same way, and both bounds are inclusive.
            int start_value = checked((int)(gdm.start_hour * 100 + gdm.start_minute));
            int end_value   = checked((int)(gdm.end_hour   * 100 + gdm.end_minute  ));

            // When start is not below end the range wraps past midnight: start 2200 and end 0500
            // match 2330 through the first test and 0400 through the second. Equal start and end
            // also land in that branch and then match any time.
            if( start_value < end_value )
            {
                // 昼の時間帯
                if( start_value <= now_value && now_value <= end_value )
                {
                    return gdm;
                }
            }
            else
            {
                // 夜の時間帯(日をまたぐ)
                if( start_value <= now_value || now_value <= end_value )
                {
                    return gdm;
                }
            }
        }

        // With no row covering the current time, the row with key 1 is returned.
        return MasterDB.getGotsDefaultMaster( 1u );
    }

    /// <summary>
    /// 現在時刻に対応するIDを返す
    /// </summary>
    /// <returns>現在時刻に対応するID</returns>
    public static int GetCurrentGotsDefaultMasterID()
    {
        return (int)GetCurrentGotsDefaultMaster().id;
    }

    /// <summary>
    /// 現在時刻に対応するガッツマスターのテキストを返す
    /// </summary>
    /// <returns>現在時刻に対応するガッツマスターのテキスト</returns>
    public static string GetCurrentGotsDefaultMasterText()
    {
        GotsDefaultMaster gdm = GetCurrentGotsDefaultMaster();
        // Missing text comes back as GetMasterTextJa's markers, not null.
        return GetMasterTextJa( gdm.txt_tmid );
    }

    /// <summary>
    /// 指定したGotsDefaultMaster.idに対応するテキストを返す
    /// </summary>
    /// <returns>指定したGotsDefaultMaster.idに対応するテキスト</returns>
    public static string GetGotsDefaultMasterText( uint pkey )
    {
        GotsDefaultMaster gdm = MasterDB.getGotsDefaultMaster( pkey );
        // Unlike the text lookup, an unknown key gives an empty string rather than a marker.
        if( null == gdm )
        {
            return string.Empty;
        }
        return GetMasterTextJa( gdm.txt_tmid );
    }

    // ------------
    //  Asset Bundle Master
    // ------------
    public static string[] GetInitAssetBundleList()
    {
        // The initial and post-tutorial lists both come from the AssetBundleMaster row with key 1.
        return MasterDB.getAssetBundleMaster( 1u ).init_b_list;
    }
    public static string[] GetAfterTutorialAssetBundleList()
    {
        return MasterDB.getAssetBundleMaster( 1u ).tuto_b_list;
    }
    public static string[] GetAreaAssetBundleList( int worldNo, int areaNo )
    {
        // The key is 10 per world plus the area number, offset by 10; e.g. world 2, area 3 gives
        // 10 + 20 + 3 = 33.
        int pk = checked( 10 + worldNo * 10 + areaNo );
        string[] ret ;
        // Any exception from the lookup, like a null row, becomes an empty array, so a missing row
        // does not stop the caller.
        try
        {
            AssetBundleMaster abm = MasterDB.getAssetBundleMaster( checked((uint)pk) );

            ret = (( null == abm ) ? new string[0] : abm.area_b_list);
        }
        catch( System.Exception )
        {
            // 例外が出るのはデータに存在しないから。
            // このみパックでデータを減らしている現状、出てもしょうがない ※xx0はチュートリアルの個数。xx1以降がワールド
            ret = new string[0];
        }
        return ret;
    }
}
