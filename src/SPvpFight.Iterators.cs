/*
 * Adds lazy filters over stock slots and a character's equipment; each query runs again on every
 * enumeration, so it reflects the collections as they are then, not as they were when the method
 * was called.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang;
using SysaTra;

public partial class SPvpFight : NMHPVPTables
{
    public partial class ChoiseStock
    {
        /// <summary>
        /// Yields slot indices, not the choices themselves; choises needs at least STOCK_NUM
        /// entries, or indexing throws during enumeration.
        /// </summary>
        public IEnumerable<int> GetValidChoises()
        {
            for (int i = 0; i < STOCK_NUM; i++)
            {
                if (isValidChoise(choises[i]))
                {
                    yield return i;
                }
            }
        }
    }
    private partial class CharData
    {
        public IEnumerable<APIRespEquipment> GetWeapon(Style style)
        {
            return from weapon in weapons
            where weapon.toStyle() == style
            select weapon;
        }
        /// <summary>
        /// Compares the stored int position with the enum's underlying value.
        /// </summary>
        public IEnumerable<APIRespEquipment> GetPart(EquipmentType position)
        {
            return from part in equipments
            where part.position == (int) position
            select part;
        }
        /// <summary>
        /// toWear[index] is read once per equipment, so a bad index throws only when the sequence
        /// is enumerated and only if equipments is nonempty.
        /// </summary>
        public IEnumerable<APIRespEquipment> GetPart(EquipmentType[] toWear, int index)
        {
            return from equipment in equipments
            where equipment.position == (int) toWear[index]
            select equipment;
        }
        public IEnumerable<APIRespEquipment> GetArmors()
        {
            return from part in equipments
            where EnumsModule.isArmorType((EquipmentType) part.position)
            select part;
        }
    };

    
}
