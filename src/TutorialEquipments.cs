/*
 * Loads tutorial equipment and PvP character data from bundled JSON text resources and serves it
 * through a lazily created component on a GameObject kept across scene loads. Awake calls load,
 * which fills the Equips and Others lists from one resource and parses two character files into an
 * array indexed by id. Static accessors go through Instance(); DoEquip and Own move an item
 * between the two lists, and GetEquips and GetOthers return those same lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

[Serializable]
public class TutorialEquipments : NMHBehaviour
{
	/// <summary>
	/// Set once the equipment lists are filled, so later load calls return at once.
	/// </summary>
	private bool loaded = false;

	private List<SysaTra.APIRespEquipment> Equips = new List<SysaTra.APIRespEquipment>();
	private List<SysaTra.APIRespEquipment> Others = new List<SysaTra.APIRespEquipment>();

	[NonSerialized]
	private static TutorialEquipments __instance;
	[NonSerialized]
	private static string NAME = "__UserData__";


	public bool debugFlag;

	public void Awake()
	{
		load();
	}

	public void Update()
	{
		if( debugFlag )
		{
			debugFlag = false;
		}
	}


	private JsonData[] tutorialCharData;
	private void load()
	{
		if( loaded ) return;

		//PlayerEquipTutorial
		JsonData jd;
		{
			// The resource must be a text asset with equipList and equipOther arrays.
			string text = ( Resources.Load("tutorial_my_equips") as TextAsset ).text;
			jd = MyJsonMapper.ToObject( text );
		}
		// Clearing first keeps the lists from holding entries twice if they were already filled.
		Equips.Clear();
		Others.Clear();
		//Equips
		{
			JsonData jds = jd["equipList"];
			for( int i=0 , max=jds.Count ; i<max ; i++ )
			{
				JsonData j = jds[i];

				Equips.Add(new SysaTra.APIRespEquipment(j));
			}
		}
		//Others
		{
			JsonData jds = jd["equipOther"];
			for( int i=0 , max=jds.Count ; i<max ; i++ )
			{
				JsonData j = jds[i];

				Others.Add(new SysaTra.APIRespEquipment(j));
			}
		}


		loaded = true;


		// betaserv #15 (Add assassin to GameModePvp Tutorial)

		List<JsonData> temp = new List<JsonData>();

		// The order of names fixes the id used by getPvpCharData: id 0 reads tutorial_pvp_char, id
		// 1 reads tutorial_pvp_char2.
		foreach( string name in new string[]{
				"tutorial_pvp_char",
				"tutorial_pvp_char2",
		})
		{
			TextAsset load = Resources.Load( name ) as TextAsset;
			if( load == null ) throw new Boo.Lang.Runtime.AssertionFailedException("r != null");
			temp.Add( MyJsonMapper.ToObject(load.text) );
		}
		
		tutorialCharData = temp.ToArray();
	}

	public static List<SysaTra.APIRespEquipment> GetEquips()
	{
		return Instance().getEquips();
	}
	public static List<SysaTra.APIRespEquipment> GetOthers()
	{
		return Instance().getOthers();
	}

	public static void DoEquip(SysaTra.APIRespEquipment e)
	{
		Instance().doEquip(e);
	}
	public static void Own(SysaTra.APIRespEquipment e)
	{
		Instance().own(e);
	}

	public static SysaTra.APIRespPlayerObject GetPvpCharData(int id , Style style)
	{
		JsonData jpo = Instance().getPvpCharData(id, style)["player"];
		if( jpo == null ) throw new Boo.Lang.Runtime.AssertionFailedException("d != null");
		return new SysaTra.APIRespPlayerObject(jpo);
	}

	public static SysaTra.APIRespEquipment[] GetPvpEquipments(int id , Style style)
	{
		JsonData jsy = Instance().getPvpCharData(id, style)["equipList"];

		// Each element of the chosen style's equipList becomes one equipment, in file order.
		return ( from JsonData jd in jsy select new SysaTra.APIRespEquipment(jd) ).ToArray();
	}

	private JsonData getPvpCharData( int id , Style style )
	{
		// With two files loaded, only ids 0 and 1 pass.
		if( id < 0 || id >= tutorialCharData.Length ) throw new Exception("invalid pvp char data index "+id);

		object dataO = null;
		// The style selects one of three keys in the character file; any other style throws.
		switch( style )
		{
		case Style.ASSASSIN:
			dataO = tutorialCharData[id]["assassin"];
			break;
		case Style.HITMAN:
			dataO = tutorialCharData[id]["hitman"];
			break;
		case Style.GRAPPLER:
			dataO = tutorialCharData[id]["grappler"];
			break;
		default:
			throw new Exception("unknown style "+style);
		}

		return ((dataO as JsonData) as JsonData);
	}

	private void doEquip(SysaTra.APIRespEquipment e)
	{
		if( e != null )
		{
			// Add does not check for duplicates, and Remove drops only the first equal entry, so
			// equipping an item already in Equips lists it twice.
			Equips.Add( e );
			Others.Remove( e );
		}
	}
	private void own(SysaTra.APIRespEquipment e)
	{
		if( e != null )
		{
			Others.Add( e );
			Equips.Remove( e );
		}
	}
	private List<SysaTra.APIRespEquipment> getEquips()
	{
		return Equips;
	}
	private List<SysaTra.APIRespEquipment> getOthers()
	{
		return Others;
	}

	public static TutorialEquipments Instance()
	{
		// Reuses a root GameObject named NAME if one exists, otherwise creates one that survives
		// scene loads.
		if( __instance == null )
		{
			GameObject obj = GameObject.Find( "/" + NAME );
			if( obj == null )
			{
				obj = new GameObject( NAME );
				GameObject.DontDestroyOnLoad( obj );
			}
			__instance = ExtensionModule.SetComponent<TutorialEquipments>( obj );
		}
		if( __instance == null ) throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");
		return __instance;
	}


}
