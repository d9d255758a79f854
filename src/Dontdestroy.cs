using UnityEngine;

public class Dontdestroy : MonoBehaviour
{
    private int index1;
    private static int COUNT1 = 0;
    /// <summary>
    /// The first instance persists across scenes and later copies destroy themselves.
    /// DontDestroyOnLoad still runs on a copy that is being destroyed, which is harmless because
    /// Destroy is deferred.
    /// </summary>
    private void Awake()
    {
        index1 = COUNT1;
        COUNT1++;
        if (index1 != 0)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
}
