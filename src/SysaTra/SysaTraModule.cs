/*
 * Extension helpers over arrays of APIRespEquipment. Each one scans the array once, matching an
 * item's position against an EquipmentType cast to int, or against EnumsModule's weapon and armor
 * tests, and returns the first match or a summed stat. The helpers also fill present items from
 * equipment or items and check a name's weighted length.
 */
namespace SysaTra
{
	public static class SysaTraModule
	{
		/// <summary>
		/// Returns the first match in array order, or null when none matches; topEquipment uses the
		/// same rule.
		/// </summary>
		public static APIRespEquipment firstSlotEquipment(this APIRespEquipment[] eqs, EquipmentType eqtype)
		{
			foreach (APIRespEquipment eq in eqs)
			{
				if (eq.position == (int)eqtype)
					return eq;
			}
			return null;
		}

		public static int totalWeaponAttack(this APIRespEquipment[] eqs)
		{
			int result = 0;
			foreach (APIRespEquipment eq in eqs)
			{
				if (EnumsModule.isWeaponType((EquipmentType)eq.position))
					result += eq.attack;
			}
			return result;
		}

		public static int totalAttack(this APIRespEquipment[] eqs, EquipmentType eqtype)
		{
			int result = 0;
			foreach (APIRespEquipment eq in eqs)
			{
				if (eq.position == (int)eqtype)
					result += eq.attack;
			}
			return result;
		}

		public static int totalArmorDefence(this APIRespEquipment[] eqs)
		{
			int result = 0;
			foreach (APIRespEquipment eq in eqs)
			{
				if (EnumsModule.isArmorType((EquipmentType)eq.position))
					result += eq.defence;
			}
			return result;
		}

		public static int totalDefence(this APIRespEquipment[] eqs, EquipmentType eqtype)
		{
			int result = 0;
			foreach (APIRespEquipment eq in eqs)
			{
				if (eq.position == (int)eqtype)
					result += eq.defence;
			}
			return result;
		}

		public static int totalCost(this APIRespEquipment[] eqs, EquipmentType eqtype)
		{
			int result = 0;
			foreach (APIRespEquipment eq in eqs)
			{
				// master.cost is converted to int before it is added.
				if (eq.position == (int)eqtype)
					result += (int)eq.master.cost;
			}
			return result;
		}

		public static int totalPower(this APIRespEquipment[] eqs, EquipmentType eqtype)
		{
			int result = 0;
			foreach (APIRespEquipment eq in eqs)
			{
				if (eq.position == (int)eqtype)
					result += eq.power;
			}
			return result;
		}

		public static APIRespEquipment topEquipment(this APIRespEquipment[] eqs, EquipmentType eqtype)
		{
			foreach (APIRespEquipment eq in eqs)
			{
				if (eq.position == (int)eqtype)
					return eq;
			}
			return null;
		}

		public static string ToReadableString(this APIRespEquipment[] eqs)
		{
			// Format example: one item with id 10, master 200 and position 3 gives "10(m200
			// t3)/num=1"; a null element adds "null/".
			if (eqs == null) return "<null>";
			string result = string.Empty;
			foreach (APIRespEquipment eq in eqs)
			{
				if (eq == null)
					result += "null/";
				else
					result += eq.id + "(m" + eq.master_id + " t" + eq.position + ")/";
			}
			result += "num=" + eqs.Length;

			return result;
		}

		public static void initPresent(this SyretixPresentSendApiArgs.PresentItem p, APIRespEquipment eq)
		{
			// Equipment presents use type 5 with the equipment's own id; item presents use type 4
			// with the item's master id.
			p.prize_type = 5;
			p.prize_value = eq.id;
		}

		public static void initPresent(this SyretixPresentSendApiArgs.PresentItem p, APIRespItemListGetElement it)
		{
			p.prize_type = 4;
			p.prize_value = (int)it.master_id;
		}

		public static bool IsValidMobagePlayerName(this string n)
		{
			if (string.IsNullOrEmpty(n)) return false;
			int len = 0;
			foreach (char c in n)
			{
				// Characters below 256 count 1 and all others count 2, with a limit of 12: "abc"
				// plus five kana counts 3 + 10 = 13 and fails; null or empty also fails.
				if (0 <= c && c < 256) len += 1;  //ascii: Name=ASCII(len1) or multibyte(len2)
				if (!(0 <= c && c < 256)) len += 2;
			}
			return len <= 12;
		}
	}
}
