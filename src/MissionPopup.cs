/*
 * Shows a short-lived reward popup. Its label lists gains in exp, LB$ and RP. Each of the three
 * setters rebuilds the label, so assigning all three rewrites it three times. Start resets the
 * scale and destroys the object after two seconds.
 */
using System.Collections;
using System.Text;
using UnityEngine;

[System.Serializable]
public class MissionPopup : NMHBehaviour
{
  public GameObject label;

  protected int _exp_add;
  public int exp_add
  {
      get
      {
          return _exp_add;
      }
      set
      {
          _exp_add = value;
          makeLabel();
      }
  }

  protected int _gold_add;
  public int gold_add
  {
      get
      {
          return _gold_add;
      }
      set
      {
          _gold_add = value;
          makeLabel();
      }
  }

  protected int _rp_add;
  public int rp_add
  {
      get
      {
          return _rp_add;
      }
      set
      {
          _rp_add = value;
          makeLabel();
      }
  }

  public void Start()
  {
    StartCoroutine(mainProg());
  }

  public IEnumerator mainProg()
  {
    transform.localScale = Vector3.one;
    var wait_time = 2;

    if (wait_time > 0)
    {
      yield return new WaitForSeconds(wait_time);
    }
    destroyMe();
  }

  public void destroyMe()
  {
    Destroy(gameObject);
  }

  public void makeLabel()
  {
    // If no label is assigned, the setters only store their values.
    if (label != null)
    {
      // For exp 10, gold 5 and rp 2, the label reads "+10exp", "+5LB$" and "+2RP" on three lines.
      label.GetComponent<NMHLabel>().text = new StringBuilder("+").Append(exp_add)
        .Append("exp\n+").Append(gold_add).Append("LB$\n+").Append(rp_add).Append("RP")
        .ToString();
    }
  }
}
