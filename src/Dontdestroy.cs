using UnityEngine;

public class Dontdestroy : MonoBehaviour
{
    private int index1;
    public Dontdestroy()
    {
    }
    private static int COUNT1 = 0;
    /// <summary>
    /// The first instance persists across scenes and later copies destroy themselves.
    /// DontDestroyOnLoad still runs on a copy that is being destroyed, which is harmless because
    /// Destroy is deferred.
    /// </summary>
    private void Awake()
    {
        this.index1 = Dontdestroy.COUNT1;
        Dontdestroy.COUNT1++;
        if (this.index1 != 0)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
    }
}
