using UnityEngine;

public class InGameEffectManager : MonoBehaviour
{
    public static InGameEffectManager instance;
    public GameObject[] EF_OB;
    public GameObject[] EF_Bullet;
    public GameObject[] EF_DAMAGE;

    private void Awake()
    {
        instance = this;
    }
}
