/*
 * Switches a monster's Animator between Die, Yarare, Eat and Idle states, each by cross-fading
 * over 0.1 seconds from the state's start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterControll : MonoBehaviour {

	public Animator anim;

	public bool isDie;

	// Use this for initialization
	void Awake () {
		anim = GetComponent<Animator>( );
	}

	void Start () {
	
	}

	void OnEnable () {
		if (isDie) {
			// Normalized time 1.0 starts the Die clip at its end, so the dead pose shows without
			// replaying the animation.
			anim.Play("Die",-1,1.0f);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Die(){
		anim.CrossFade ("Die",0.1f,-1,0);
	}

	public void Yarare(){
		anim.CrossFade ("Yarare",0.1f,-1,0);
	}

	public void Eat(){
		anim.CrossFade ("Eat",0.1f,-1,0);
	}

	public void Idle(){
		anim.CrossFade ("Idle",0.1f,-1,0);
	}
}
