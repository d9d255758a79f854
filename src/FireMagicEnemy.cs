/*
 * Drives a pooled enemy projectile. Each activation clears its velocity, re-enables its collider,
 * turns it toward the player's Global_CTRL child and pushes it along its right axis, then two
 * timers turn the collider off and deactivate the object. Touching the player deals one randomized
 * hit if the player is not in the Roll state, HP is above zero and no hit is pending. That hit
 * sets hitbool, which HitCheck clears after counting localTime down. Touching ground deactivates
 * the projectile after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class FireMagicEnemy : MonoBehaviour {

    public int Dam;
    int Damage;
    public int MovePower;
    public float LifeTime, ColTime;
    DataManager DM;
    GameObject P0;
    Transform T0;
    bool hitbool;
    float localTime;

    void Awake() {
        DM = GameObject.Find("IORoot").GetComponent<DataManager>();
        P0 = GameObject.Find("Player");
        T0 = P0.transform.FindChild("Global_CTRL");
    }

    //활성화시 초기화
    void OnEnable() {
        gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        gameObject.GetComponent<Collider2D>().enabled = true;
        // getAngle measures clockwise from +y, so negating it and adding 90 gives a z rotation
        // from +x that points transform.right at the target. A target straight to the right gives
        // Atan2(dx, 0) = 90, and -90 + 90 = 0.
        transform.eulerAngles = new Vector3(0, 0, -getAngle(transform.position.x, transform.position.y, T0.position.x, T0.position.y) + 90f);
        gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * MovePower);
        localTime = 0f;
        hitbool = false;
        StartCoroutine(LifeTimer(LifeTime));
        StartCoroutine(ColTimer(ColTime));
    }

    IEnumerator HitCheck(){
        // Steps 0.1 per frame, not per second, so the 2 set on a hit lasts about 20 frames.
        while (localTime > 0){
            localTime -= 0.1f;
            yield return null;
        }
        hitbool = false;
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.CompareTag("Player")){ //플레이어 몸에 닿으면!
            if (!P0.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Roll") && !hitbool && DM.CurrentHP > 0){
                // Random.Range with ints excludes 100, so the factor is 0.90 to 0.99. Dam 10, DR
                // 0.5 and a roll of 95 give floor(4.75) = 4.
                int Dresult = Mathf.FloorToInt(Dam * DM.DR * (Random.Range(90, 100) * 0.01f));//적 데미지에 방어율~1을 곱하고 난수곱
                if (Dresult >= 1)
                    Damage = Dresult;
                else
                    Damage = 1;
                hitbool = true;
                localTime = 2f;
                P0.GetComponent<Ch_Joystick>().Attacked(false, 0f, Damage, transform, 0, 300);
                StartCoroutine(HitCheck());
                // Returning skips the ground check below for this contact.
                return;
            }
        }
        if (other.gameObject.CompareTag("Ground"))
            StartCoroutine(OffTimer(0.3f));
    }//onTrggier

    IEnumerator OffTimer(float LifeTime0) {
        while (LifeTime0 > 0){
            LifeTime0 -= Time.deltaTime;
            yield return null;
        }
        gameObject.SetActive(false);
    }
    
    IEnumerator LifeTimer(float LifeTime0) {
        while (LifeTime0 > 0){
            LifeTime0 -= Time.deltaTime;
            yield return null;
        }
        gameObject.SetActive(false);
    }

    IEnumerator ColTimer(float ColTime0) {
        while (ColTime0 > 0){
            ColTime0 -= Time.deltaTime;
            yield return null;
        }
        gameObject.GetComponent<Collider2D>().enabled = false;
    }

    float getAngle(float x1, float y1, float x2, float y2) {
        float dx = x2 - x1;
        float dy = y2 - y1;
        float rad = Mathf.Atan2(dx, dy);
        float degree = rad * Mathf.Rad2Deg;
        return degree;
    }
}//클래스
