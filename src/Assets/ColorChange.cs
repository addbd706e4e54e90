/*
 * Swaps in the chosen lookup texture on the linked color effect, then eases the effect's blend
 * amount down from 1 to 0 over frames.
 */
using UnityEngine;
using System.Collections;

public class ColorChange : MonoBehaviour {

	public	AmplifyColorEffect	LinkAmplifyColorEffect;

	public	Texture[]	LUTTexture;


	void Start () 
	{
	}
	
	void Update () 
	{
	
	}

	public	void	SetColorChange(int num)
	{
		StartCoroutine( CoSetColorChange(num) );
	}


	IEnumerator CoSetColorChange(int num)
	{
		LinkAmplifyColorEffect.LutTexture=LUTTexture[num];

		float	blend=1.0f;

		while( blend>0.0f )
		{
			// At 4 per second, a blend of 1 reaches 0 in about 0.25 s.
			blend-=Time.deltaTime*4.0f;

			if( blend<0.0f )
			{
				blend=0.0f;
			}

			LinkAmplifyColorEffect.BlendAmount=blend;

			yield return 0;
		}

	}

}
