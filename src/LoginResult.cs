/*
 * Plain holder of a login outcome's two flags, user id, token and two ids; Create just constructs
 * one.
 */
using UnityEngine;

[SLua.CustomLuaClass]
public class LoginResult  {

    public bool isSuc { get; set; }

    public bool isSwitchAccount { get; set; }

    public string userID { get; set; }

    public string token { get; set; }

    public string Channelid { get; set; }

    public string Regionalid { get; set; }

    public static LoginResult Create()
    {
        return new LoginResult();
    }

}
