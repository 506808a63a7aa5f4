/*
 * Applies the 2DxFX Jelly shader to a SpriteRenderer or UI Image on the same object and pushes the
 * inspector values each Update, in edit mode as well. OnEnable sets the material: either a new
 * private one built from the shader, or the assigned ForceMaterial with its shader replaced.
 * Update swaps between the two once when ForceMaterial is assigned or cleared, using ShaderChange
 * as the flag, 1 while ForceMaterial is in use. OnDisable, and OnDestroy in the editor outside
 * play mode, put back a plain Sprites/Default material.
 */
using UnityEngine;
using UnityEngine.UI;
[ExecuteInEditMode]
[System.Serializable]
[AddComponentMenu("2DxFX/Standard/Jelly")]
public class _2dxFX_Jelly : MonoBehaviour
{
#pragma warning disable CS0109

[HideInInspector]
	 public Material ForceMaterial;
	[HideInInspector]
	public int ShaderChange;
	/// <summary>
	/// The material this component creates and owns; it is destroyed before each replacement.
	/// </summary>
	Material tempMaterial;
	[HideInInspector]
	public bool ActiveChange = true;
	/// <summary>
	/// Created from Sprites/Default on first enable and used to restore the renderer.
	/// </summary>
	Material defaultMaterial;
	string shader = "2DxFX/Standard/Jelly";
 

[Range(0,1)]
			[HideInInspector]
			public float _Alpha = 1;

[Range(0,4)]
			[HideInInspector]
			public float Heat = 1;

/// <summary>
/// Sent to the shader as _Inside; the range keeps it between 1 and 2.
/// </summary>
[Range(1,2)]
			[HideInInspector]
			public float Inside = 1.1f;

[Range(0,4)]
			[HideInInspector]
			public float Speed = 1;
	
	Image CanvasImage ;
 	void Awake ()
	{   

		if(this.gameObject.GetComponent<Image>()!=null)
		{
			CanvasImage=this.gameObject.GetComponent<Image>();
		}
	}
	void Start ()
	{
		ShaderChange = 0;
	}
				
	/// <summary>
	/// Lets other code run one Update pass on demand.
	/// </summary>
	public void CallUpdate ()
	{
		Update ();
	}
	void Update ()
	{  

		// Re-caches the Image in case it was added after Awake ran.
		if(this.gameObject.GetComponent<Image>()!=null && CanvasImage==null)
		{
			CanvasImage=this.gameObject.GetComponent<Image>();
		}
		// ShaderChange 0 with ForceMaterial set means a material was just assigned, so switch to
		// it once and mark the flag 1.
		if (ShaderChange == 0 && ForceMaterial != null) {
				ShaderChange = 1 ;
				if (tempMaterial != null) {
						// DestroyImmediate is used because Destroy cannot be called in edit mode,
						// where this component also runs.
						DestroyImmediate (tempMaterial);
				}
				if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
						GetComponent<Renderer> ().sharedMaterial = ForceMaterial;
				} else if (this.gameObject.GetComponent<Image> () != null) {
						CanvasImage.material = ForceMaterial;
				}
				ForceMaterial.hideFlags = HideFlags.None;
				ForceMaterial.shader = Shader.Find (shader);
		}
		
		// ForceMaterial was cleared while in use, so build a fresh private material and return the
		// flag to 0.
		if (ForceMaterial == null && ShaderChange == 1) {
				if (tempMaterial != null) {
						DestroyImmediate (tempMaterial);
				}
				tempMaterial = new Material (Shader.Find (shader));
				tempMaterial.hideFlags = HideFlags.None;
				if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
						GetComponent<Renderer> ().sharedMaterial = tempMaterial;
				} else if (this.gameObject.GetComponent<Image> () != null) {
						CanvasImage.material = tempMaterial;
				}
				ShaderChange = 0;
		}
		// With ActiveChange false, the inspector values are no longer pushed to the material.
		if (ActiveChange)
		{
			if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
				// The shader gets 1 - _Alpha, so _Alpha 1 sends 0 and _Alpha 0.25 sends 0.75.
				GetComponent<Renderer> ().sharedMaterial.SetFloat ("_Alpha", 1 - _Alpha);
GetComponent<Renderer> ().sharedMaterial.SetFloat ("_Distortion", Heat);
GetComponent<Renderer> ().sharedMaterial.SetFloat ("_Inside", Inside);
GetComponent<Renderer> ().sharedMaterial.SetFloat ("_Speed", Speed);

			}
			else if (this.gameObject.GetComponent<Image> () != null) {
				CanvasImage.material.SetFloat ("_Alpha", 1 - _Alpha);
CanvasImage.material.SetFloat ("_Distortion", Heat);
CanvasImage.material.SetFloat ("_Inside", Inside);
CanvasImage.material.SetFloat ("_Speed", Speed);


			}
		} 

		
	}
	void OnDestroy()
	{
		if(this.gameObject.GetComponent<Image>()!=null && CanvasImage==null)
		{
			CanvasImage=this.gameObject.GetComponent<Image>();
		}
		// Restores the material only in the editor outside play mode.
		if(!Application.isPlaying && Application.isEditor)
        {
        if (tempMaterial != null) {
            DestroyImmediate(tempMaterial);
        }
				if (this.gameObject.activeSelf && defaultMaterial != null) {
					if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
						GetComponent<Renderer> ().sharedMaterial = defaultMaterial;
						GetComponent<Renderer> ().sharedMaterial.hideFlags = HideFlags.None;
					} else if (this.gameObject.GetComponent<Image> () != null) {
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;
					}
				}
      }
	}
	void OnDisable()
	{
		if(this.gameObject.GetComponent<Image>()!=null && CanvasImage==null)
		{
			CanvasImage=this.gameObject.GetComponent<Image>();
		}
		// activeSelf is still true only when the component alone was disabled, not its GameObject;
		// only then is the default material put back.
		if (this.gameObject.activeSelf && defaultMaterial != null) {
			if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
				GetComponent<Renderer> ().sharedMaterial = defaultMaterial;
				GetComponent<Renderer> ().sharedMaterial.hideFlags = HideFlags.None;
			} else if (this.gameObject.GetComponent<Image> () != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
    }
    void OnEnable()
    {
		if(this.gameObject.GetComponent<Image>()!=null && CanvasImage==null)
		{
			CanvasImage=this.gameObject.GetComponent<Image>();
		}
		if(defaultMaterial==null)
	{
		// Made once and kept for later restores.
		defaultMaterial = new Material (Shader.Find("Sprites/Default"));
	}
			if (ForceMaterial == null) {
				ActiveChange = true;
				// Each enable makes a new private material, and frees the one from the last enable.
				if (tempMaterial != null) {
					DestroyImmediate (tempMaterial);
				}
				tempMaterial = new Material (Shader.Find (shader));
				tempMaterial.hideFlags = HideFlags.None;
				if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
					GetComponent<Renderer> ().sharedMaterial = tempMaterial;
				} else if (this.gameObject.GetComponent<Image> () != null) {
					CanvasImage.material = tempMaterial;
				}
			} else {
				ForceMaterial.shader = Shader.Find (shader);
				ForceMaterial.hideFlags = HideFlags.None;
				if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
					GetComponent<Renderer> ().sharedMaterial = ForceMaterial;
				} else if (this.gameObject.GetComponent<Image> () != null) {
					CanvasImage.material = ForceMaterial;
				}
			}
	}
}
