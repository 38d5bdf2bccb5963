/*
 * Holds the new_f_req, new_present and new_t_req counts plus rank data read from a JSON object,
 * and turns the nonzero counts into yes/no checks.
 */
using System;
using Boo.Lang.Runtime;
using LitJson;

[Serializable]
public class Notification {
    public int new_f_req;
    public int new_present;
    public int new_t_req;
    public int rank;
    public int bp_level;

    public Notification() {
    }

    public Notification(JsonData json) {
        Notification that = this;
        that.setWithJson(json);
    }


    public void setWithJson(JsonData json) {
        JsonValueGetter vg = new JsonValueGetter(json);
        new_f_req   = vg.getInt("new_f_req");
        new_present = vg.getInt("new_present");
        new_t_req   = vg.getInt("new_t_req");
        // rank and bp_level change only when rankdata is present; otherwise they keep their
        // earlier values.
        JsonData rankdata  = vg.getObject("rankdata");
        if (rankdata != null) {
            JsonValueGetter rvg = new JsonValueGetter(rankdata);
            rank     = rvg.getInt("rank");
            bp_level = rvg.getInt("bp_level");
        }
    }

    public bool isFriendNew() {
        return (new_f_req != 0);
    }

    /// <summary>
    /// Counts a nonzero new_t_req as a new item, as well as new_present.
    /// </summary>
    public bool isItemNew() {
        return (new_present != 0) || new_t_req != 0;
    }

    public bool isTradeNew() {
        return (new_t_req != 0);
    }
    
    public bool isPresentNew() {
        return (new_present != 0);
    }

    public bool isSumahoNew() {
        Notification that = this;
        return that.isFriendNew() || that.isItemNew();
    }
    
    /// <summary>
    /// Leaves out rank and bp_level and puts no separator between the fields.
    /// </summary>
    public override string ToString() {
        return "{" + "new_f_req=" + new_f_req + "new_present=" + new_present + "new_t_req=" + new_t_req + "}";
    }

}
