/*
 * Temporarily gives a renderer a per-instance material that shows one texture chosen by
 * DamageType. The texture is reapplied every swapTime seconds until repeatCount swaps have run.
 * Then the shared original material is restored and the component disables itself.
 */
using UnityEngine;

public class TextureSwapAnimator : MonoBehaviour {
	[SerializeField] int _repeatCount = -1;
	float accumTime = -1; 
	[SerializeField] float _swapTime;
	[SerializeField] 	private Texture[] _swapTextures = new Texture[6];

	int repeatCount
	{
		get { return _repeatCount; }
		set { _repeatCount = value; }
	}
	
	float swapTime
	{
		get { return _swapTime; }
		set { _swapTime = value; }
	}
	
	Texture[] swapTextures
	{
		get { return _swapTextures; }
		set { _swapTextures = value; }
	}
	
	public void CopyFrom(TextureSwapAnimator rhs)
	{
		repeatCount = rhs.repeatCount;
		swapTime = rhs.swapTime;
		
		// Copies as many textures as this instance's array holds, so rhs must have at least that
		// many.
		for(int i = 0; i < _swapTextures.Length; i++)
		{
			swapTextures[i] = rhs.swapTextures[i];
		}
	}

	int actualRepeatCount;
	Material orgMaterial;
	Material effectMaterial;
	int curTextureIndex;
	Renderer textureRenderer;
	void Awake()
	{
		textureRenderer = GetComponent<Renderer>();
		if (textureRenderer != null)
		{
			// sharedMaterial is kept so it can be restored later, while material gives this
			// renderer its own copy to change.
			orgMaterial = textureRenderer.sharedMaterial;
			effectMaterial = textureRenderer.material;
		}
		
		StopAnimation();
	}

	void Start() {
	}

	void OnEnable() {
	}

	void OnDisable() {
	}

	void OnDestroy() {
	}
	
	void Update() {
		if (textureRenderer == null) {
			return;
		}
		
		if (actualRepeatCount == 0 ||
		    Global.IsInvalidValue(accumTime)) {
			return;
		}
		
		accumTime += Time.deltaTime;
		if (accumTime >= swapTime)
		{
			effectMaterial.mainTexture = swapTextures[curTextureIndex];
			textureRenderer.material = effectMaterial;
			
			accumTime = 0f;
			// A negative count, such as the default -1, never counts down, so swapping continues
			// until StopAnimation is called.
			if (actualRepeatCount > 0)
			{
				actualRepeatCount --;
				
				if (actualRepeatCount == 0)
				{
					StopAnimation();
				}
			}
		}
	}
	
	public void StartAnimation(DamageType damageType = DamageType.Normal)
	{
		enabled = true;
		
		actualRepeatCount = repeatCount;
		// Starting accumTime at swapTime makes the first Update apply the texture immediately.
		accumTime = swapTime;
		
		// The enum value indexes swapTextures, so it must be below the array length, which is six
		// by default.
		curTextureIndex = (byte)damageType;
	}
	
	public void StopAnimation()
	{
		enabled = false;
		
		actualRepeatCount = 0;
		// A zero count together with the -1 timer keeps Update idle until StartAnimation runs
		// again.
		accumTime = -1;

		if (textureRenderer != null)
		{
			textureRenderer.material = orgMaterial;
		}
	}
}
