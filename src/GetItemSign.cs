/*
 * Shows a localized pickup message in a UILabel. GetItemMsg sets the text and starts a fade-in;
 * FixedUpdate raises alpha, holds while localtime counts down, then fades the label out.
 */
using UnityEngine;

public class GetItemSign : MonoBehaviour {

    float i;
    bool pop;
    /// <summary>
    /// Inside this class the name Time refers to this field, which sets the hold length.
    /// </summary>
    public float Time;
    float localtime;
    UILabel Label0;
    string Msg;
    string Lang;
    public Color itemColor;
    string Color0;
    string ColorEnd;
	
    void Awake()
    {
        Label0 = GetComponent<UILabel>();
        // Built once in Awake as an NGUI [RRGGBB] tag with alpha dropped, so later changes to
        // itemColor are ignored.
        Color0 = "[" + ColorToHex(itemColor) + "]";
        ColorEnd = "[-]";
    }

    void OnEnable()
    {
        Label0.alpha = 0;
    }

    public void GetItemMsg(string ID)
    {
        Lang = Localization.language;
        string item = Color0 + Localization.Get(ID + "_T") + ColorEnd;
        if (Lang.Equals("korean"))
            Msg = item + " 획득!";
        else if (Lang.Equals("japanese"))
            Msg = item + " 獲得!";
        else
            Msg = "You have received " + item;
        Label0.text = Msg;
        pop = true;
        localtime = Time;
    }

    string ColorToHex(Color32 color)
    {
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
        return hex;
    }

    void FixedUpdate()
    {
        if (pop){
            // Alpha rises 0.05 per fixed step, reaching full in 20 steps; a Time of 2 then holds
            // for 20 more steps.
            if (i < 1){
                i += 0.05f;
                Label0.alpha = i;
            }
            else
                pop = false;
        }else{
            // The fade-out begins once localtime reaches zero; 0 stays the idle state afterwards.
            if (localtime <= 0){
                if (i > 0){
                    i -= 0.05f;
                    Label0.alpha = i;
                }
                else
                    localtime = 0;
            }else{
                if (localtime > 0)
                    localtime -= 0.1f;
            }
        }
        
    }

}
