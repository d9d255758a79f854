using UnityEngine;

public class DestroyClone : MonoBehaviour
{
    private int index;
    private static int COUNT = 0;
    private void Start()
    {
    }
    /// <summary>
    /// The static counter survives scene loads, so only the first instance ever created lives.
    /// Later copies are destroyed, including those from reloading the scene.
    /// </summary>
    private void Awake()
    {
        index = COUNT;
        COUNT++;
        if (index != 0)
        {
            Destroy(gameObject);
        }
    }
    private void Update()
    {
    }
}
