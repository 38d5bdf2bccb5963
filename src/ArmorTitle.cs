/*
 * Maps four armor title slots to equipment types: the constructor lists display names by index
 * 0–3, and toFilter turns a chosen index back into its EquipmentType, so both must keep the same
 * order.
 */
using System;
[Serializable]
public class ArmorTitle
{
    private string[] nameList;
    public ArmorTitle() {
        nameList = (string[]) (new string[] {
            EquipmentType.ARMOR_ACCESSORY.ToJapanese(), EquipmentType.ARMOR_OUTER.ToJapanese(), EquipmentType.ARMOR_PANTS.ToJapanese(), EquipmentType.ARMOR_INNER.ToJapanese()
         });
    }
    public EquipmentType toFilter(int titleIndex) {
        int _switch8 = titleIndex;
        // Any index outside 0–3, such as 4, throws with the message "unknown title type: 4".
        if (_switch8 == 0) return EquipmentType.ARMOR_ACCESSORY; else if (_switch8 == 1) return EquipmentType.ARMOR_OUTER; else if (_switch8 == 2) return EquipmentType.ARMOR_PANTS; else if (_switch8 == 3) return EquipmentType.ARMOR_INNER; else throw new Exception(new System.Text.StringBuilder("unknown title type: ").Append(titleIndex).ToString());
    }
    public string[] NameList { get {
        return nameList;
    } }
}
