using UnityEngine;

/**
 * MonoBehavior을 상속받고 있으면서, Singleton 패턴을 사용하고 있는 스크립트는 Singleton으로 상속받아 생성한다.
 * OnApplicationQuit는 종료조건일 때만 참조한다고 생각해야함.
 * 
 * ex) public class NG_UIManager : Singleton<NG_UIManager> { ... }
 */
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// The field is static per closed type, so each T caches its own instance.
    /// </summary>
    private static T instance;

    public static T Instance
    {

        get
        {
            if (instance == null)
            {

                // Prefers an instance already in the scene; otherwise one is created on a new
                // "_"-prefixed object kept across loads.
                instance = FindObjectOfType<T>();

                if (instance == null)
                {

                    GameObject container = new GameObject();
                    instance = container.AddComponent<T>();
                    container.name = "_" + typeof(T).ToString();

                    DontDestroyOnLoad(container);
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// Drops the cached reference on quit; a later read of Instance searches or creates again.
    /// </summary>
    private void OnApplicationQuit()
    {
        /**
         * 설명:
         * 싱글톤은 자동 생성방식임.
         * OnApplicationQuit가 실행될 때 Instance변수에 null을 할당하여 Instance가 닿을 수 없게 만들어버림. 종료시를 제외하면 사실 유니티 상에서 다시 Instance을 호출하지 않는 이상 자동으로 할당해주는 방식인 걸로 알고 있음.
         */
        instance = null;
    }
}
