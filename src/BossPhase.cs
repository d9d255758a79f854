/*
 * Fires one-shot boss phase changes as the HP fraction drops below set thresholds: it sends
 * PlayMaker events, starts a monster spawn coroutine, and raises weapon damage or defence.
 * OnEnable clears the five flags and caches max HP. FixedUpdate then tests each threshold once per
 * step, so several phases can fire in the same step.
 */
using UnityEngine;

public class BossPhase : MonoBehaviour {

	public float Phase1;
	public float Phase2;
	public float PhaseGenMon;
	public float PhaseDmg;
	public float PhaseDef;

	public int GenN;
	public int DmgUp;
	public int DefUp;

	public string EventName1;
	public string EventName2;
	public string EventNameGen;
	public string EventNameDmgU;
	public string EventNameDefU;

	public Gen_Pool Gen;
	public PlayMakerFSM PM;
	public BossBody BB;

	bool Ph1;
	bool Ph2;
	bool Ph3;
	bool Ph4;
	bool Ph5;

	float Hp,Percent;

	void OnEnable () {
		Ph1=false;
		Ph2=false;
		Ph3=false;
		Ph4=false;
		Ph5=false;
		Hp=BB.EnemyHP;
	}

	void FixedUpdate () {
		Percent=BB.CurrentHP/Hp;
		// Once HP reaches zero or less nothing fires, so a killing blow cannot trigger the
		// remaining phases.
		if (Percent>0) {
			// A threshold of 0 disables that phase. For example, with Phase1 = 0.5 and 400 max HP,
			// this fires when CurrentHP drops below 200, since 199/400 is about 0.4975.
			if (Phase1!=0 &&Ph1==false &&Percent<Phase1) {
				if (EventName1!=string.Empty) {
					PM.SendEvent(EventName1);
				}
				Ph1=true;
			}
			if (Phase2!=0 &&Ph2==false &&Percent<Phase2) {
				if (EventName2!=string.Empty) {
					PM.SendEvent(EventName2);
				}
				Ph2=true;
			}
			if (PhaseGenMon!=0 && Ph3==false && Percent<PhaseGenMon) {
				StartCoroutine(Gen.GenMon0(GenN));
				if (EventNameGen!=string.Empty) {
					PM.SendEvent(EventNameGen);
				}
				Ph3=true;
			}
			if (PhaseDmg!=0 && Ph4==false && Percent<PhaseDmg) {
				BB.MWP.GetComponent<Enemys>().Damage0=BB.MWP.GetComponent<Enemys>().Damage0+DmgUp;
				if (EventNameDmgU!=string.Empty) {
					PM.SendEvent(EventNameDmgU);
				}
				Ph4=true;
			}
			if (PhaseDef!=0 && Ph5==false && Percent<PhaseDef) {
				BB.DEF=BB.DEF+DefUp;
				if (EventNameDefU!=string.Empty) {
					PM.SendEvent(EventNameDefU);
				}
				Ph5=true;
			}
		}
		else{
			return;
		}
	}
}
