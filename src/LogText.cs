/*
 * Shows the most recent log lines in a label: addLog appends a line, drops the oldest once more
 * than lineNumMax (3) are held, and writes the joined lines to the label.
 */
using System;
using System.Text;
using Boo.Lang.Runtime;

[Serializable]
public class LogText : NMHBehaviour {
    public UnityEngine.GameObject textLabel;

    /// <summary>
    /// Ordered oldest first; index 0 is what popLog removes.
    /// </summary>
    Boo.Lang.List<string> texts = new Boo.Lang.List<string>();

    /// <summary>
    /// Upper bound checked after each add, so at most three lines stay after addLog returns.
    /// </summary>
    int lineNumMax = 3;

    NMHLabel fontLabel;

    /// <summary>
    /// Adds a newline after every line, e.g. ["a","b"] gives "a\nb\n"; an empty list gives an empty
    /// string.
    /// </summary>
    public string text {
        get {
            string result = String.Empty;
            foreach (string t in texts) result += t + "\n";
            return result;
        }
    }

    /// <summary>
    /// Both the label object and its NMHLabel are required; a missing one throws at once.
    /// </summary>
    public void Awake() {
        if (this.textLabel == null) throw new Exception("textLabel is null");
        this.fontLabel = this.textLabel.GetComponent<NMHLabel>();
        if (this.fontLabel == null) throw new Exception("fontLabel is null");
    }

    public void clearLog() {
        this.debugReport("clearLog");
        this.texts = new Boo.Lang.List<string>();
        this.flashText();
    }

    public void addLog(string log) {
        // Null or empty lines are rejected with an exception instead of being stored.
        if (String.IsNullOrEmpty(log)) throw new Exception(new StringBuilder("null or empty:").Append(log).ToString());
        this.texts.Add(log);
        // Drops at most one line per add, which is enough since only one line was added.
        if (this.lineNumMax < this.texts.Count) this.popLog();
        this.debugReport(new StringBuilder("addLog(").Append(log).Append(") count=").Append(this.texts.Count).ToString());
        this.flashText();
    }

    public string popLog() {
        string result = this.texts[0];
        this.texts.RemoveAt(0);
        this.debugReport(new StringBuilder("popLog(").Append(result).Append(") count=").Append(this.texts.Count).ToString());
        return result;
    }

    public void flashText() {
        this.debugReport(new StringBuilder("flashText(").Append(this.text).Append(")").ToString());
        if (this.fontLabel != null) this.fontLabel.text = this.text;
    }

    public void destroyMe() {
        UnityEngine.GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// Has an empty body, so every debugReport call, with the strings built for it, changes
    /// nothing.
    /// </summary>
    public void debugReport(object msg) {}
}
