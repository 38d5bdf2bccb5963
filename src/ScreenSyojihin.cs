/*
 * Opens three tabs (weapons, armor and other items) for the last selected friend's ID, with
 * NoButtonFilter accepting every object.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ScreenSyojihin : ScreenItemSelectBase
{
  public override void Open()
  {
    NoButtonFilter = obj=> true;
    CurrentUIData cud = CurrentUIData.Instance();
    int uid = cud.LastSelectedFriendID;
    addTab("武器", new WeaponAllUndistinguishRetriever(uid));
    addTab("防具", new ArmorAllUndistinguishRetriever(uid));
    addTab("アイテム", new ItemOthersRetriever(uid));
    initAtOpen();
  }
}
