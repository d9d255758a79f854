using UnityEngine;

public class DestroyClone : MonoBehaviour
{
    private int index;
    public DestroyClone()
    {
    }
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
        this.index = DestroyClone.COUNT;
        DestroyClone.COUNT++;
        if (this.index != 0)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
    private void Update()
    {
    }
}
