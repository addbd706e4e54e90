// Plain stand-in of the Amplify Color camera effect (a renderer): it only keeps its settings.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour
{
	public Texture LutTexture;
	public Texture LutBlendTexture;
	public float BlendAmount;
	public AmplifyColor.Quality QualityLevel;
}
