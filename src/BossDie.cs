/*
 * Each physics step checks the boss's HP, and the first time it is at or below zero it mutes
 * music, unlocks the next map, enables the door FSM and plays a victory clip.
 */
using UnityEngine;

public class BossDie : MonoBehaviour {

	private DataManager DM;
	public int NextMap;
	public PlayMakerFSM DoorFSM;
	public AudioClip VicSound;
	bool Check;

	public UnityEngine.Audio.AudioMixer Mixer;

	void Start(){
		DM=GameObject.Find ("IORoot").GetComponent<DataManager>();
		Check=false;
		if (DoorFSM==null) {
			DoorFSM=GameObject.Find("Block").GetComponent<PlayMakerFSM>();
		}
	}
	void FixedUpdate () {
		if (GetComponent<BossBody>().CurrentHP<=0 &&Check==false) {
			Mixer.SetFloat("BgmVol", -80f);
			// This only raises progress, so beating an earlier boss never lowers MapOpen.
			if(DM.MapOpen<NextMap){
				DM.MapOpen=NextMap;
			}
			DoorFSM.enabled=true;
			GetComponent<AudioSource>().PlayOneShot(VicSound);
			Check=true;
		}
	}
}
