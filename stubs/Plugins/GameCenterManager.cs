// Stand-in for the game's glue to Game Center sign-in, a sign-in service that is not here: no Game Center
// player is signed in, so login and bind do nothing.
using UnityEngine;

public class GameCenterManager
{
    static GameCenterManager instance;
    public static GameCenterManager GetInstance() { return instance ?? (instance = new GameCenterManager()); }
    public bool isAuthenticated { get { return false; } }
    public void login() { Debug.Log("Game Center: no player signed in"); }
    public void bind() { Debug.Log("Game Center: no player signed in"); }
}
