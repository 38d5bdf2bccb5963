/*
 * Applies a response's playerUpdate, player and userUpdate sections to the UserData singleton, in
 * that order. Each section sits in its own try, so a failing section does not stop the rest. The
 * player section is skipped for profileGet, battleStart and battleEnter.
 */
using System;
using LitJson;

public static class SyretixApiResponseExtensions
{
  public static void markPlayerUpdateOrPlayer(this SyretixApiResponse respbody, string apiName)
  {
    UserData userdata = UserData.Instance();
    try
    {
      JsonData playerUpdate = respbody.result["playerUpdate"];
      if (playerUpdate != null) userdata.updatePlayerUpdate(playerUpdate);
    }
    catch (Exception)
    {
    }
    try
    {
      if (apiName != "profileGet" && apiName != "battleStart" && apiName != "battleEnter") {
        JsonData player = respbody.result["player"];
        if (player != null) userdata.updatePlayer(player);
      }
    }
    catch (Exception)
    {
    }
    try
    {
      JsonData userUpdate = respbody.result["userUpdate"];
      if (userUpdate != null) userdata.updatePlayerUpdate(userUpdate);
    }
    catch (Exception)
    {
    }
  }
}
