/*
 * Keeps a mission event as plain public fields rather than in the attribute store. It fills them
 * from a JsonData object through JsonValueGetter, and compares or prints all eight fields. type
 * and slot are kept as int, so no enum range check happens when they are read.
 */
using System;
using LitJson;
using UnityEngine;


[System.Serializable]
public class MissionEvent
{
    /// <summary>
    /// In both enums values run from 0 in declaration order, and the 0 member is NONE.
    /// </summary>
    [System.Serializable]
    public enum Type
    {
        NONE,
        SLOT,
        MIB,
        BARRICADE,
    }

    [System.Serializable]
    public enum SlotType
    {
        NONE,
        MISS,
        CHERRY,
        LOCUST,
        BELL,
        BAR,
        ALL,
    }

    //--------------------------------
    // DB で扱うデータ
    //--------------------------------
    public int type;            // MissionEvent.Type
    public int param;
    public int get_item_id;     // item_id
    public int get_collection_id;// collection_id
    public int comp_series;

    public int slot;            // MissionEvent.SlotType
    public bool boss;
    public bool is_clear;
    public MissionEvent() { }
    public MissionEvent(JsonData json)
    {
        setWithJson(json);
    }

    /// <summary>
    /// Overwrites every field, so calling it on an existing instance reloads it completely.
    /// </summary>
    public void setWithJson(JsonData json)
    {
        JsonValueGetter jsv = new JsonValueGetter(json);

        type = jsv.getInt("type");

        param = jsv.getInt("param");

        get_item_id = jsv.getInt("get_item_id");

        get_collection_id = jsv.getInt("get_collection_id");

        comp_series = jsv.getInt("comp_series");

        slot = jsv.getInt("slot");

        boss = jsv.getBool("boss");

        is_clear = jsv.getBool("is_clear");
    }

    //--------------------------------
    // 一致判定
    //--------------------------------
    public bool Equals(MissionEvent e)
    {
        // Compares all eight fields by value. e must not be null, since its fields are read
        // directly. This is an overload, not an override of object.Equals, so calls made through
        // object still compare references.
        var ret = type == e.type
                    && param == e.param
                    && get_item_id == e.get_item_id
                    && get_collection_id == e.get_collection_id
                    && comp_series == e.comp_series
                    && slot == e.slot
                    && boss == e.boss
                    && is_clear == e.is_clear;

        return ret;
    }

    //--------------------------------
    // インスペクタ表示
    //--------------------------------
    public override string ToString()
    {
        // Each label follows the previous value with no separator, for example
        // type=1param=0get_item_id=5.
        return "type=" + type
               + "param=" + param
               + "get_item_id=" + get_item_id
               + "get_collection_id=" + get_collection_id
               + "comp_series=" + comp_series
               + "slot=" + slot
               + "boss=" + boss
               + "is_clear=" + is_clear
               ;
    }
}
