/*
 * Builds a character from one model per slot, each instantiated from a CharModelTable and parented
 * under this component's GameObject. A table must be set first, either directly or by
 * instantiating a resource path; only a table created from a path is owned and later destroyed
 * here. LoadModels then fills every slot, records the chosen ids, saves the hierarchy's local
 * transforms and initialises colour control. The avatar path picks a table from the avatar data,
 * takes face and hair from the avatar and other slots from armor masters, loads them, applies
 * colours and only then reports ready.
 */
#pragma warning disable 1591
#pragma warning disable 0108
#pragma warning disable 1720
#pragma warning disable 0219
#pragma warning disable 1717
#pragma warning disable 1718
#pragma warning disable 0162
#pragma warning disable 0429
[System.Serializable()]
public class CharModel : NMHMotionChar, ICharModel
{
	
	private CharModelTable _modelTable;
	
	/// <summary>
	/// Model id per slot, indexed by the int value of CharacterSlot; -1 means no model, as set by
	/// Awake and Dispose.
	/// </summary>
	private int[] _partsID;
	
	/// <summary>
	/// Instantiated model per slot, indexed like _partsID; Dispose destroys these.
	/// </summary>
	private UnityEngine.GameObject[] _objects;
	
	private CharColorController _colorController;
	
	/// <summary>
	/// True only when SetTable(string) instantiated the table, so destroyTable never destroys a
	/// table passed in by a caller.
	/// </summary>
	private bool _createdTable;
	
	/// <summary>
	/// Only setupAvatar sets this to true, so a model built through Load or LoadModels alone keeps
	/// reporting not ready.
	/// </summary>
	private bool _ready;
	
	/// <summary>
	/// Objects hung on bones by attach; detach ignores anything not in this set.
	/// </summary>
	private System.Collections.Generic.HashSet<UnityEngine.GameObject> attachments;
	
	[System.NonSerialized()]
	public static CharModelTable.CharacterSlot PART_NUM = CharModelTable.CharacterSlot.NUM;
	
	[System.NonSerialized()]
	public static string DEFAULT_LAYER = "3D";
	
	public CharModel()
	{
		_partsID = new int[((int)(PART_NUM))];
		_objects = new UnityEngine.GameObject[((int)(PART_NUM))];
		_colorController = new CharColorController();
		attachments = new System.Collections.Generic.HashSet<UnityEngine.GameObject>();
	}
	
	public override bool isReady()
	{
		return _ready;
	}
	
	/// <summary>
	/// Marks every slot empty and puts the root at the origin with unit scale.
	/// </summary>
	public void Awake()
	{
		{
			int i = 0;
			int _max = ((System.Array)(_partsID)).Length;
			if ((_max < 0))
			{
				throw new System.ArgumentOutOfRangeException("max");
			}
			for (  ; (i < _max); ++i)
			{
				_partsID[i] = -1;
			}
		}
		this.transform.position = UnityEngine.Vector3.zero;
		this.transform.rotation = UnityEngine.Quaternion.identity;
		this.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
	}
	
	/// <summary>
	/// Clears current parts and any owned table before switching, then treats the new table as not
	/// owned.
	/// </summary>
	public void SetTable(CharModelTable table)
	{
		if ((table == null))
		{
			throw new System.Exception("null table");
		}
		Dispose();
		destroyTable();
		_createdTable = false;
		_modelTable = table;
	}
	
	public void SetTable(string tablePath)
	{
		UnityEngine.GameObject o = NMHBehaviour.instantiateResource(tablePath, DEFAULT_LAYER);
		SetTable(o.GetComponent<CharModelTable>());
		// Must follow the inner SetTable call, which resets the flag to false.
		_createdTable = true;
	}
	
	public override void Load(string path)
	{
		SetTable(path);
		LoadModelsDefault();
	}
	
	/// <summary>
	/// Destroys the slot models, ignoring exceptions, and resets ids to -1; attached objects are
	/// left as they are.
	/// </summary>
	public void Dispose()
	{
		{
			foreach (UnityEngine.GameObject o in _objects)
			{
				try
				{
					if ((o != null))
					{
						UnityEngine.Object.Destroy(o);
					}
				}
				catch (System.Exception)
				{
				}
			}
		}
		// A fresh array drops references to the destroyed models.
		_objects = new UnityEngine.GameObject[((int)(PART_NUM))];
		{
			int i = 0;
			int _max = ((int)(PART_NUM));
			if ((_max < 0))
			{
				throw new System.ArgumentOutOfRangeException("max");
			}
			for (  ; (i < _max); ++i)
			{
				_partsID[i] = -1;
			}
		}
	}
	
	/// <summary>
	/// _modelTable is cleared only for an owned table; a caller's table stays referenced until
	/// SetTable replaces it.
	/// </summary>
	private void destroyTable()
	{
		if ((_modelTable == null))
		{
			return ;
		}
		if (_createdTable)
		{
			try
			{
				UnityEngine.Object.Destroy(_modelTable.gameObject);
				_modelTable = null;
			}
			catch (System.Exception)
			{
			}
		}
	}
	
	public void OnDestroy()
	{
		destroyTable();
	}
	
	/// 
	/// Tを0にして初期化する
	///       
	public void LoadModelsDefault()
	{
		// The zero-filled array loads model id 0 in every slot.
		LoadModels(new int[((int)(PART_NUM))]);
	}
	
	/// 
	/// 指定したmodelで初期化
	///       
	public void LoadModels(int[] ids)
	{
		if ((_modelTable == null))
		{
			throw new System.Exception("null table");
		}
		// Dispose runs before the length check, so an array of the wrong length still removes the
		// current parts.
		Dispose();
		if ((((System.Array)(ids)).Length != ((int)(PART_NUM))))
		{
			throw new System.Exception((("invalid argument length:" + ((System.Array)(ids)).Length) + (" != " + PART_NUM)));
		}
		for (int i = 0; (i < ((int)(PART_NUM))); ++i)
		{
			int x = ids[i];
			_partsID[i] = x;
			CharModelTable.CharacterSlot slot = ((CharModelTable.CharacterSlot)(i));
			// A null model throws mid-loop: earlier slots stay loaded and later slots keep -1.
			UnityEngine.GameObject model = _modelTable.InstantiateModel(slot, x);
			if ((model == null))
			{
				throw new System.Exception((("invalid model for " + slot)));
			}
			_objects[i] = model;
			model.transform.parent = this.gameObject.transform;
			model.transform.localPosition = UnityEngine.Vector3.zero;
			model.transform.localRotation = UnityEngine.Quaternion.identity;
			model.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
		}
		// Runs once every part is parented, so the whole hierarchy is passed in.
		keepAllLocals(this.gameObject);
		_colorController.init(this.gameObject);
	}
	
	public override void PlayAnimation(string motion, bool loop)
	{
		// Resets local transforms first, then starts the same motion on each loaded part.
		resetAllLocals();
		foreach (UnityEngine.GameObject o in _objects)
		{
			if ((o != null))
			{
				NMHBehaviour.loadAndPlayAnimation(o, motion, loop);
			}
		}
	}
	
	public override void enable()
	{
		// The root is enabled before its parts; disable runs in the reverse order.
		NMHBehaviour.enableGameObject(this.gameObject);
		foreach (UnityEngine.GameObject o in _objects)
		{
			if ((o != null))
			{
				NMHBehaviour.enableGameObject(o);
			}
		}
	}
	
	public override void disable()
	{
		foreach (UnityEngine.GameObject o in _objects)
		{
			if ((o != null))
			{
				NMHBehaviour.disableGameObject(o);
			}
		}
		NMHBehaviour.disableGameObject(this.gameObject);
	}
	
	/// <summary>
	/// Null for a slot with no loaded model.
	/// </summary>
	public UnityEngine.GameObject GetModel(CharModelTable.CharacterSlot slot)
	{
		return _objects[((int)(slot))];
	}
	
	public override UnityEngine.GameObject GetBaseModel()
	{
		// The BODY part is the base model that attach hangs objects on.
		return _objects[((int)(CharModelTable.CharacterSlot.BODY))];
	}
	
	/// 
	/// gameobjectをキャラのboneにぶら下げる
	///       
	public override void attach(UnityEngine.GameObject gobj, string bone)
	{
		if (((gobj == null) 
					|| string.IsNullOrEmpty(bone)))
		{
			throw new System.Exception("null");
		}
		// Recorded before attaching; the set keeps a repeated object only once.
		attachments.Add(gobj);
		NMHBehaviour.attachToBone(gobj, GetBaseModel(), bone);
	}
	
	/// 
	/// attach()でぶら下げたgameobjectを話す
	///       
	public override void detach(UnityEngine.GameObject gobj)
	{
		if ((gobj == null))
		{
			throw new System.Exception("null");
		}
		if (attachments.Remove(gobj))
		{
			NMHBehaviour.detachFromParent(gobj);
		}
	}
	
	public override void detachAll()
	{
		{
			System.Collections.Generic.HashSet<UnityEngine.GameObject>.Enumerator gobj = attachments.GetEnumerator();
			// The set is cleared after the loop rather than inside it, so removal never happens
			// while enumerating.
			while (gobj.MoveNext())
			{
				NMHBehaviour.detachFromParent(gobj.Current);
			}
		}
		attachments.Clear();
	}
	
	public override void DestroyMe()
	{
		try
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		catch (System.Exception)
		{
		}
	}
	
	/// 
	/// CharModel.Createヘルパ
	///       
	public static CharModel Create()
	{
		return Create("<no name>");
	}
	
	/// 
	/// CharModelを作る
	///       
	public static CharModel Create(string n)
	{
		UnityEngine.GameObject o = new UnityEngine.GameObject(n);
		// Adds the component by type name, then fetches it typed.
		o.AddComponent("CharModel");
		return o.GetComponent<CharModel>();
	}
	
	public override UnityEngine.GameObject rootObject()
	{
		return this.gameObject;
	}
	
	/// <summary>
	/// Searches the FACE part first, then the whole hierarchy, and falls back to the root
	/// transform, so the result is never null.
	/// </summary>
	public override UnityEngine.Transform bone(string boneName)
	{
		CharModelTable.CharacterSlot slot = CharModelTable.CharacterSlot.FACE;
		UnityEngine.GameObject obj = null;
		if ((_objects[((int)(slot))] != null))
		{
			obj = ExtensionModule.FindInDescendants(_objects[((int)(slot))], boneName);
		}
		if ((obj == null))
		{
			obj = ExtensionModule.FindInDescendants(this.gameObject, boneName);
		}
		return ((obj != null) 
					? obj.transform
					: this.gameObject.transform);
	}
	
	/// 
	/// デフォルトの色に変更する
	///       
	public override void setDefaultColor()
	{
		_colorController.initColor();
	}
	
	/// 
	/// 指定した色に変更する
	///       
	public override void changeColor(MaterialColorType type, int colorId)
	{
		// Does nothing without a table. colorId indexes the row for the type: FACE with colorId 2
		// uses ColorTable[(int)FACE][2].
		if ((_modelTable == null))
		{
			return ;
		}
		UnityEngine.Color[] cs = _modelTable.ColorTable[((int)(type))];
		_colorController.changeColor(type, cs[colorId]);
	}
	
	private void startSetupAvatar(SysaTra.APIRespAvatart avtr, int[] eqids)
	{
		// Unity runs a coroutine up to its first yield inside StartCoroutine, and setupAvatar
		// yields only at its end, so the avatar is built before CreateAvatar returns.
		StartCoroutine(setupAvatar(avtr, eqids));
	}
	
	private System.Collections.IEnumerator setupAvatar(SysaTra.APIRespAvatart avtr, int[] eqids)
	{
		_ready = false;
		int[] ids;
		// With no avatar the first table is loaded with model id 0 in every slot, and _ready stays
		// false.
		if ((avtr == null))
		{
			string msg = ("CharModelTable.setupAvatar avatar=null").ToString();
			NetLogger.AppLog(msg, "CharModel", 206);
			UnityEngine.Debug.LogError(msg);
			ids = new int[((int)(PART_NUM))];
			string table = "Assets_3d/Model/Character/chrPLCM001";
			SetTable(table);
			LoadModels(ids);
			yield break;
		}
		if ((eqids == null))
		{
			string msg = ("CharModelTable.setupAvatar eqids=null").ToString();
			NetLogger.AppLog(msg, "CharModel", 214);
			UnityEngine.Debug.LogError(msg);
			// An empty list leaves every slot except face and hair at model id 0.
			eqids = new int[0];
		}
		string tableName;
		// A sex value of 1 selects the first table; any other value selects the second.
		if ((avtr.sex == 1))
		{
			tableName = "Assets_3d/Model/Character/chrPLCM001";
		}
		else
		{
			tableName = "Assets_3d/Model/Character/chrPLCW001";
		}
		SetTable(tableName);
		if ((_modelTable == null))
		{
			throw new Boo.Lang.Runtime.AssertionFailedException("_modelTable != null");
		}
		ids = new int[((int)(PART_NUM))];
		// Holds the slots fixed by the avatar, so equipment cannot replace face or hair. Equipment
		// slots are not added, so a later item for the same slot overwrites an earlier one.
		Boo.Lang.List<int> usedslot = new Boo.Lang.List<int>();
		CharModelTable.CharacterSlot slot = CharModelTable.CharacterSlot.FACE;
		ids[((int)(slot))] = avtr.FaceModel;
		usedslot.Add(((int)(slot)));
		slot = CharModelTable.CharacterSlot.HAIR;
		ids[((int)(slot))] = avtr.HairModel;
		usedslot.Add(((int)(slot)));
		int gender = avtr.sex;
		foreach (int eqid in eqids)
		{
			EquipMaster e = MasterDB.getEquipMaster(((uint)(eqid)));
			if ((EnumsModule.isArmorType(((EquipmentType)((int)(e.position)))) == false))
			{
				continue;
			}
			string mdlname = e.armor_model(((Gender)(gender)));
			// The result holds the slot index, then the model id.
			int[] result = _modelTable.modelNameToSlotIDAndModelID(mdlname);
			int slotid = result[0];
			int modelid = result[1];
			if (usedslot.Contains(slotid))
			{
				continue;
			}
			ids[slotid] = modelid;
		}
		LoadModels(ids);
		// Colours are applied after LoadModels, which initialises the colour controller.
		changeColor(MaterialColorType.FACE, avtr.SkinColor);
		changeColor(MaterialColorType.HAIR, avtr.HairColor);
		changeColor(MaterialColorType.EYE, avtr.EyeColor);
		_ready = true;
		yield return null;
	}
	
	// eqsにつまっているequipmentのうち
	// 指定したpositionのものを戻す
	public SysaTra.APIRespEquipment firstSlotEquipment(SysaTra.APIRespEquipment[] eq, EquipmentType eqtype)
	{
		foreach (SysaTra.APIRespEquipment e in eq)
		{
			if ((e.position == ((int)(eqtype))))
			{
				return e;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Instantiates the equipped weapon once per bone. The assassin type uses only WPN_R; the
	/// others add WPN_L turned 180 degrees. Hitman pairs are rotated about the right axis, other
	/// types about the up axis on the left hand only.
	/// </summary>
	public UnityEngine.GameObject[] setupWeaponEquipments(SysaTra.APIRespEquipment[] eqs, Style style)
	{
		EquipmentType eqtype = EnumsModule.StyleToEquipmentType(style);
		SysaTra.APIRespEquipment eq = firstSlotEquipment(eqs, eqtype);
		if ((eq == null))
		{
			return null;
		}
		string[] attachs;
		int[] degs;
		bool[] posteriors;
		if ((eqtype == EquipmentType.WEAPON_ASSASSIN))
		{
			attachs = new string[] {
					"WPN_R"};
			degs = new int[1];
			posteriors = new bool[1];
		}
		else
		{
			if ((eqtype == EquipmentType.WEAPON_HITMAN))
			{
				attachs = new string[] {
						"WPN_R", "WPN_L"};
				degs = new int[] {
						0, 
						180};
				posteriors = new bool[2];
			}
			else
			{
				attachs = new string[] {
						"WPN_R", "WPN_L"};
				degs = new int[] {
						0, 
						180};
				posteriors = new bool[] {
						false, 
						true};
			}
		}
		for (int i = 0; (i < attachs.Length); ++i)
		{
			UnityEngine.GameObject wpn = NMHBehaviour.instantiateResource(eq.model_name, DEFAULT_LAYER);
			attach(wpn, attachs[i]);
			if (posteriors[i])
			{
				wpn.transform.localRotation = UnityEngine.Quaternion.AngleAxis(degs[i], UnityEngine.Vector3.up);
			}
			else
			{
				// For a hitman WPN_L this gives a 180-degree yaw times a 180-degree turn about the
				// right axis.
				wpn.transform.localRotation = (UnityEngine.Quaternion.AngleAxis(180, UnityEngine.Vector3.up) * UnityEngine.Quaternion.AngleAxis(degs[i], UnityEngine.Vector3.right));
			}
		}
		return null;
	}
	
	public void updateDefaultLocalTransforms()
	{
		keepAllLocals(this.gameObject);
	}
	
	/// <summary>
	/// For positions 0 to 9 in order, takes the master id of the first item at each position,
	/// skipping empty ones. Items at positions [3, 0, 3] yield the id at 0, then the first id at 3.
	/// </summary>
	public static int[] MasterIDsForModeling(SysaTra.APIRespEquipment[] eqs)
	{
		if ((eqs == null))
		{
			return null;
		}
		Boo.Lang.List<int> tmp = new Boo.Lang.List<int>();
		for (int _ = 0; (_ < 10); ++_)
		{
			int et = _;
			foreach (SysaTra.APIRespEquipment e in eqs)
			{
				if ((e.position == et))
				{
					tmp.Add(((int)(e.master_id)));
					break;
				}
			}
		}
		return ((int[])(Boo.Lang.Builtins.array(typeof(int), tmp)));
	}
	
	public static CharModel CreateAvatar(SysaTra.APIRespAvatart avtr, int[] eqids)
	{
		CharModel self_ = Create();
		self_.startSetupAvatar(avtr, eqids);
		return self_;
	}
	
	public static CharModel CreateAvatar(SysaTra.APIRespAvatart avtr, SysaTra.APIRespEquipment[] eqs)
	{
		// A null array becomes null ids, which setupAvatar logs and treats as empty.
		return CreateAvatar(avtr, MasterIDsForModeling(eqs));
	}
	
	public CharModelTable ModelTable
	{
		get
		{
			return _modelTable;
		}
	}
	
	public int[] PartsID
	{
		get
		{
			// Returns the live array, not a copy.
			return _partsID;
		}
	}
}
#pragma warning restore 1591
