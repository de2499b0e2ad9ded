using UnityEngine;

/// <summary>
/// Keeps the player's gold and gems, saved encrypted through PlayerPrefsPro2.
/// </summary>
public class DataManager : Singleton<DataManager>
{
    private const string SaveSecret = "DataManager.gameData";
    private const string SaveKey = "gameData";

    public class GameData
    {
        public int gold;
        public int gem;
    }

    public GameData gameData = new GameData();

    /// <summary>
    /// Loads in Awake: Singleton creates this with AddComponent on first use, and a load in a
    /// later Start would overwrite a reward given in between.
    /// </summary>
    private void Awake()
    {
        PlayerPrefsPro2.Init(SaveSecret);
        if (PlayerPrefsPro2.HasKey(SaveKey))
        {
            gameData = PlayerPrefsPro2.GetClass<GameData>(SaveKey);
        }
    }

    public void SaveData()
    {
        PlayerPrefsPro2.SetClass(SaveKey, gameData);
    }
}
