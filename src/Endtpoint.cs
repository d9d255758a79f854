using UnityEngine;

public class Endtpoint : MonoBehaviour
{
    public GameObject Weapon;
    public Endtpoint()
    {
    }
    private void OnEnable()
    {
        this.Position();
    }
    public void Position()
    {
        if (this.Weapon.GetComponent<BoxCollider2D>() != null)
        {
            // This places the point at the top edge of the collider along local y. For example, a
            // size.y of 2 with an offset.y of 0.5 gives 1.5.
            base.transform.localPosition = new Vector3(0f, this.Weapon.GetComponent<BoxCollider2D>().size.y / 2f + this.Weapon.GetComponent<BoxCollider2D>().offset.y, 0f);
        }
    }
}
