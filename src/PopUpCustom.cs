/*
 * Fades a UILabel in, holds it, then fades it out, all counted in fixed steps. Popup sets the text
 * and starts the fade-in, raising alpha by 0.05 per step to 1. Then localtime counts down 0.1 per
 * step from Time, and once it drops below zero, alpha falls 0.05 per step to 0.
 */
using UnityEngine;

public class PopUpCustom : MonoBehaviour
{

    float i = 0f;
    bool pop;
    public float Time;
    float localtime;

    UILabel Label0;

    void Awake()
    {
        Label0 = GetComponent<UILabel>();
    }

    void OnEnable()
    {
        Label0.alpha = 0;

    }

    public void Popup(string ID)
    {
        Label0.text = ID;
        pop = true;
        localtime = Time;
    }

    void FixedUpdate()
    {
        if (pop)
        {
            if (i < 1)
            {
                i += 0.05f;
                Label0.alpha = i;
            }
            else
            {
                pop = false;
            }

        }
        else
        {
            if (localtime < 0f)
            {
                if (i > 0)
                {
                    i -= 0.05f;
                    Label0.alpha = i;
                }
                else
                {
                    // Setting localtime to 0 matches neither branch, so the label stays idle until
                    // the next Popup. A Time of exactly 0 skips the fade-out the same way.
                    localtime = 0;
                }
            }
            else if (localtime > 0)
            {
                // Example: a Time of 3 holds the label for about 30 steps.
                localtime -= 0.1f;
            }
        }

    }

}
