/*
 * Fills an equipment screen from a list of worn pieces: a button with a thumbnail for each slot,
 * stat labels for each slot, a worn count for each slot, and weapon and armor totals. Slots 2 to 4
 * feed the weapon arrays and slots 5 to 8 feed the armor arrays, shifted so that slot 2 or slot 5
 * lands at index 0. The count labels and the buttons are indexed by slot minus 2 across the weapon
 * entries followed by the armor entries. A button click reports the piece's position to the
 * handler passed to setAll.
 */
using System;
using System.Linq;
using SysaTra;

[System.Serializable]
public partial class EquipTop : NMHBehaviour
{
	public bool		でバッグテスト				  ;
	public NMHLabel	総武器攻撃力表示				 ;
	public NMHLabel	総武器コスト表示				 ;
	public NMHLabel	総防具防御力表示				 ;
	public NMHLabel	総防具コスト表示				 ;
	public WindowChild.Button[]	武器ボタン		  ;
	public WindowChild.Button	武器自動装備ボタン	  ;
	public NMHLabel[]	各武器攻撃力表示			  ;
	public NMHLabel[]	各武器防御力表示			  ;
	public NMHLabel[]	各武器POW表示				  ;
	public NMHLabel[]	各武器コスト表示				;
	public NMHLabel[]	各武器装備数表示				;
	public WindowChild.Button[]	防具ボタン		  ;
	public WindowChild.Button	防具自動装備ボタン	  ;
	public NMHLabel[]	各防具防御力表示			  ;
	public NMHLabel[]	各防具コスト表示				;
	public NMHLabel[]	各防具装備数表示				;

	public bool				_debug
		{ get { return でバッグテスト; } }
	public NMHLabel			_weaponTotalAttack
		{ get { return 総武器攻撃力表示; } }
	public NMHLabel			_weaponTotalCost
		{ get { return 総武器コスト表示; } }
	public NMHLabel			_armorTotalDefence
		{ get { return 総防具防御力表示; } }
	public NMHLabel			_armorTotalCost
		{ get { return 総防具コスト表示; } }
	public WindowChild.Button[]
		_weaponButton { get { return 武器ボタン; } }
	public WindowChild.Button
		_weaponAutoButton { get { return 武器自動装備ボタン; } }
	public NMHLabel[]
		_weaponAttack { get { return 各武器攻撃力表示; } }
	public NMHLabel[]
		_weaponDefence { get { return 各武器防御力表示; } }
	public NMHLabel[]
		_weaponPow { get { return 各武器POW表示; } }
	public NMHLabel[]
		_weaponCost { get { return 各武器コスト表示; } }
	public NMHLabel[]
		_weaponNum { get { return 各武器装備数表示; } }
	public WindowChild.Button[]
		_armorButton { get { return 防具ボタン; } }
	public WindowChild.Button
		_armorAutoButton { get { return 防具自動装備ボタン; } }
	public NMHLabel[]
		_armorDefence { get { return 各防具防御力表示; } }
	public NMHLabel[]
		_armorCost { get { return 各防具コスト表示; } }
	public NMHLabel[]
		_armorNum { get { return 各防具装備数表示; } }
	
	public void Awake()
	{
		// With the debug flag set, every slot button and both auto buttons are bound to a null
		// argument and a no-op callback; setButton later rebinds any slot button that has an icon.
		if(_debug)
		    debugTest();
	}
	
	/// <summary>
	/// Adds the values in order; an empty array gives 0.
	/// </summary>
	private static int sum(int[] ds)
	{
		int ww = 0;
		foreach(int aa in ds)
			ww += aa;
		return ww;
	}
	
	private void debugTest()
	{
		var bbs = _weaponButton.Concat(new[]{ _weaponAutoButton }).Concat(_armorButton).Concat(new[]{ _armorAutoButton }).ToArray();
		for(int i = 0; i < bbs.Length; i++)
			bbs[i].set(null,_ => {});
	}
	
	public void setWeaponAutoButton(Action handler)
	{
		_weaponAutoButton.set(CompilerGenerated.ObjectActionFromAction.Adapt(handler));
	}
	
	public void setArmorAutoButton(Action handler)
	{
		_armorAutoButton.set(CompilerGenerated.ObjectActionFromAction.Adapt(handler));
	}
	
	/// <summary>
	/// es is the list of worn pieces; each slot's values are the totals of its pieces.
	/// </summary>
	public void setAll(APIRespEquipment[] es, Action<EquipmentType> handler)
	{
		int[] infSlots     = Enumerable.Range(2, 3).ToArray();  // 武器リスト  2 3 4
		int[] equipSlots   = Enumerable.Range(2, 7).ToArray();  // メイン装備+武器リスト+防具リストのスロット番号  2 3 4 5 6 7 8
		int[] armorSlots   = Enumerable.Range(5, 4).ToArray(); // 防具リスト  5 6 7 8
		// Each array follows the order of its slot list, so attacks[0] belongs to slot 2 and
		// armorDefences[0] belongs to slot 5.
		int[] attacks       = (from wi in infSlots     select es.totalPower((EquipmentType)wi)).ToArray();
		int[] defences      = (from wi in infSlots     select es.totalDefence((EquipmentType)wi)).ToArray();
		int[] costs         = (from wi in infSlots     select es.totalCost((EquipmentType)wi)).ToArray();
		int[] poweres       = (from wi in infSlots     select es.totalPower((EquipmentType)wi)).ToArray();
		int[] armorDefences = (from ai in armorSlots   select es.totalDefence((EquipmentType)ai)).ToArray();
		int[] armorCosts    = (from ai in armorSlots   select es.totalCost((EquipmentType)ai)).ToArray();
		// Indexed by slot minus 2, so slot 5 reaches the first armor count label only if
		// _weaponNum holds exactly three labels.
		var weaponNumArr = _weaponNum.Concat(_armorNum).ToArray();
		
		foreach(var i in equipSlots)
		{
			APIRespEquipment e = SysaTraModule.topEquipment(es, (EquipmentType)i);
			this.setButton(e, handler);
			// Counts the pieces whose position equals this slot; for example, two pieces at slot 3
			// make weaponNumArr[1] show 2/5.
			var num = 0;
		    foreach(var ee in es)
			{
				if(ee.position == i)
		            num++;
			}
			weaponNumArr[i-2].text = num + "/5";
		}
		{
			// The weapon label arrays need at least three entries and the armor label arrays at
			// least four, or these loops throw.
			var max = 3;       // 表示限界数		
			var v = 0;
			while(v < max) { _weaponAttack[v].text  = "ATK:"+attacks[v]; _weaponDefence[v].text = "DEF:"+defences[v]; _weaponPow[v].text     = "POW:"+poweres[v]; _weaponCost[v].text    = "COS:"+costs[v]; v += 1; }
		}
		{
			var max = 4;       // 表示限界数		
			var v = 0;
			while(v < max) { _armorDefence[v].text  = "DEF:"+armorDefences[v]; _armorCost[v].text     = "COS:"+armorCosts[v]; v += 1; }
			
		}
		// Each total sums the values for its slots; for example, attacks of 10, 0 and 5 give
		// ATK:15.
		int totalAttack  = sum(attacks);
		int totalCost    = sum(costs);
		int totalDefence = sum(armorDefences);
		int totalCost2   = sum(armorCosts);
		_weaponTotalAttack.text  = "ATK:"+totalAttack;
		_weaponTotalCost.text    = "COS:"+totalCost;
		_armorTotalDefence.text  = "DEF:"+totalDefence;
		_armorTotalCost.text     = "COS:"+totalCost2;
	}
	
	private void setButton(APIRespEquipment e, Action<EquipmentType> handler)
	{
		// A missing piece or a piece with no master is skipped, leaving that slot's button as it
		// was.
		if ( e == null || e.master == null ) return;
		
		EquipMaster master  = e.master;
		EquipmentType type  = (EquipmentType)(int)master.position;
		// Slot 2 selects the first weapon button and slot 5 the entry right after all weapon
		// buttons; a position below 2 makes the lookup fail.
		var maskedIx = (uint)( (int)master.position - 2 );
		var buttons  = _weaponButton.Concat(_armorButton).ToArray();
		var button   = buttons[(int)maskedIx];
		// Only buttons with an icon are bound; the others keep their earlier callback.
		if ( button.icon != null )
		{
			// The button argument packs the piece's own position together with the handler; on
			// click the callback unpacks both and calls the handler with that position cast to
			// EquipmentType.
			button.set(new object[]{e.position, handler},(p) => {object[] ps = p as object[];
				type = (EquipmentType)ps[0];
				Action<EquipmentType> _handler = ps[1] as Action<EquipmentType>;
				if (_handler != null) { _handler(type); } });
			
			button.icon.SetSpriteImage(master.thumb);
			button.icon.ShiftZ(-10);
		}
	}
}
