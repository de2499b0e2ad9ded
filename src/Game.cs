using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game instance;
    /// <summary>
    /// The damage each bullet takes in its Start.
    /// </summary>
    public int attack_damage;
    public GameObject[] ef_hit;

    private void Awake()
    {
        instance = this;
    }
}
