/*
 * Plays one-shot sound clips through a shared camera audio source and shows particle effects from
 * a pool built in Awake, which holds six inactive clones per effect prefab, all parented under
 * EffObj. PlayEff reuses each effect's clones in turn through the per-effect counter Num, and can
 * hide a clone again after a delay by a coroutine.
 */
using UnityEngine;
using System.Collections;
public class SoundScript : MonoBehaviour
{
	public AudioClip[] AudioClipSound;
	private bool isFootStep=true;
	private bool isJumpSound=true;
	public GameObject[] Eff;
	public GameObject EffObj;
	/// <summary>
	/// Rows match the prefabs in Eff; columns are six reusable clones of that effect.
	/// </summary>
	private GameObject[,] EffClone;
	/// <summary>
	/// Next clone column to use for each effect row; PlayEff wraps it back to 0 once it reaches 6.
	/// </summary>
	private int[] Num;
	public AudioSource CamAudioSource;
	void Awake()
	{
		EffClone=new GameObject[Eff.Length,6];
		Num=new int[Eff.Length];
		for(int i=0;i<Eff.Length;i++)
		{
			Num[i]=0;
		}
		SetEff();
	}
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
	public 	void PlaySound(int n,float vol)
	{

		CamAudioSource.PlayOneShot(AudioClipSound[n],vol);

	}
	public void PlayEff(Vector3 position,int n,float tim,float scale)
	{
		position.y+=0.1f;

		// The wrap runs before use, so the counter left at 6 by the sixth call reuses the oldest
		// clone: calls 1 to 6 use columns 0 to 5, and call 7 uses column 0 again.
		if(Num[n]>=EffClone.GetLength(1))
		{
			Num[n]=0;
		}

		EffClone[n,Num[n]].transform.position=position;

		EffClone[n,Num[n]].SetActive(true);
		if(scale>0)
		{
			Vector3 sc = EffClone[n,Num[n]].gameObject.transform.localScale;
			sc.x=scale;
			sc.y=scale;
			sc.z=scale;
			EffClone[n,Num[n]].gameObject.transform.localScale = sc;
		}
		EffClone[n,Num[n]].GetComponent<ParticleSystem>().Play();
		// With tim of zero or less the clone stays active until EffFals or EffNumFals hides it.
		if(tim>0)
		{
			StartCoroutine(CoPlayEff(EffClone[n,Num[n]],tim));
		}

		Num[n]++;


	}
	IEnumerator CoPlayEff(GameObject go,float tim)
	{
		yield return new WaitForSeconds(tim);
		go.SetActive(false);
	}
	public void StopEff()
	{
		for(int i=0;i<EffClone.GetLength(0);i++)
		{
			for(int j=0;j<EffClone.GetLength(1);j++)
			{
				EffClone[i,j].GetComponent<ParticleSystem>().Stop();
			}
		}
	}
	public void EffFals()
	{
		for(int i=0;i<EffClone.GetLength(0);i++)
		{
			for(int j=0;j<EffClone.GetLength(1);j++)
			{
				EffClone[i,j].SetActive(false);
			}
		}
		
	}
	public void EffNumFals(int n)
	{
		for(int j=0;j<EffClone.GetLength(1);j++)
		{
			EffClone[n,j].SetActive(false);
		}
	}
	void SetEff()
	{
		for(int i=0;i< EffClone.GetLength(0);i++)
		{
			for(int j=0;j<EffClone.GetLength(1);j++)
			{
				EffClone[i,j]=Instantiate(Eff[i]);
				EffClone[i,j].transform.parent=EffObj.transform;
				EffClone[i,j].SetActive(false);

			}
		}
		
	}
}
