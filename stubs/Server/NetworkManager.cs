// Stand-in for the game server: no network, each call is logged and keeps the state it implies.
using UnityEngine;

public static class NetworkManager
{
    public static bool isLogin;
    public static bool isGuestLogin;

    public static void Login()
    {
        isLogin = true;
        Debug.Log("[Server]Login");
    }

    public static void StageClear(int a, int stage, int c)
    {
        Debug.Log("[Server]StageClear:" + stage);
    }

    public static void QuitGame(bool b)
    {
        isLogin = false;
        Debug.Log("[Server]QuitGame");
    }
}
