/*
 * Gives this object's renderer, or its particle system's renderer if it has none, a private
 * material copy whose render queue is set from the inspector value.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour
{
	public int renderQueue;
	Material mMat;
	Renderer ren;

	// Use this for initialization
	void Start ()
	{
		ren = renderer;
		if(ren == null)
		{
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if(ps != null) 
			{
				ren = ps.renderer;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(ren != null) 
		{
			// The copy is made once; the queue is reapplied every frame, so inspector changes take
			// effect.
			if(mMat == null) mMat = new Material(ren.sharedMaterial);
			mMat.renderQueue = renderQueue;
			ren.material = mMat;
		}
	}

	void OnDestroy()
	{
		if(mMat != null) 
		{
			Destroy(mMat);
		}
	}
}
