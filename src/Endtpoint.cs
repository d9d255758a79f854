using UnityEngine;

public class Endtpoint : MonoBehaviour
{
    public GameObject Weapon;
    private void OnEnable()
    {
        Position();
    }
    public void Position()
    {
        if (Weapon.GetComponent<BoxCollider2D>() != null)
        {
            // This places the point at the top edge of the collider along local y. For example, a
            // size.y of 2 with an offset.y of 0.5 gives 1.5.
            transform.localPosition = new Vector3(0f, Weapon.GetComponent<BoxCollider2D>().size.y / 2f + Weapon.GetComponent<BoxCollider2D>().offset.y, 0f);
        }
    }
}
