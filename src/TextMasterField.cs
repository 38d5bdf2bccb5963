/*
 * Pairs a text id with a lazily fetched TextMaster, so callers get the Japanese string without
 * looking it up each time.
 */
using System;
using UnityEngine;


[System.Serializable]
public class TextMasterField {
    private uint       __tmid;
    private TextMaster __textmaster;

    public TextMasterField(uint textmaster_id)
    {
        tmid = textmaster_id;
        __textmaster = null;
    }
    
    //
    // properties
    //
    public uint tmid
    {
        get { return __tmid; }
        set { __tmid = value; }
    }
    
    public string text
    {
        get {
            if(__tmid == 0) {
                return string.Empty;
            }
            
            // Fetches again whenever nothing is cached or the cached record's id differs, which
            // covers tmid being changed after a lookup. If the lookup returns null, the next line
            // throws.
            if( !((__textmaster != null) && (__textmaster.id == __tmid))) {
                __textmaster = MasterDB.getTextMaster(__tmid);
            }
            return __textmaster.text_ja;
        }
    }
    
    //
    // public methods
    //
    public override string ToString()
    {
        return this.text;
    }
}
