/*
 * Plays a short explosion sprite on the attached renderer. Every 0.03 s it shows the next cell of
 * a 2x2 texture sheet at a random z rotation, and on every frame it grows the object and fades its
 * alpha over 0.167 s before destroying it.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplosionAnim : MonoBehaviour
{
	private float delay;

	private float frame;

	private float lifeTime;

	private Vector2 offset;

	private float startTime;

	private float timer;

	public ExplosionAnim()
	{
	}

	public void Main()
	{
	}
	
	public void Start()
	{
		delay = 0.03f;
		timer = Time.time;
		lifeTime = 0.167f;
		startTime = Time.time;
		// The integer overload of Random.Range excludes its maximum, so the starting cell is 0 to
		// 3.
		frame = UnityEngine.Random.Range(0, 4);
	}
	
	public void Update()
	{
		// At most one cell advance happens per Update, so low frame rates show fewer cells.
		if (Time.time > timer + delay)
		{
			frame += 1f;
			if (frame > 3f)
			{
				frame = 0f;
			}
			if (frame == 0f)
			{
				offset = new Vector2(0f, 0f);
			}
			if (frame == 1f)
			{
				offset = new Vector2(0.5f, 0f);
			}
			if (frame == 2f)
			{
				offset = new Vector2(0f, 0.5f);
			}
			if (frame == 3f)
			{
				offset = new Vector2(0.5f, 0.5f);
			}
			float angle = UnityEngine.Random.Range(0f, 360f);
			Vector3 localEulerAngles = base.transform.localEulerAngles;
			localEulerAngles.z = angle;
			base.transform.localEulerAngles = localEulerAngles;
			base.renderer.material.mainTextureScale = new Vector2(0.5f, 0.5f);
			base.renderer.material.mainTextureOffset = offset;
			timer = Time.time;
		}
		// Scale grows from 1 at start to 2 at lifeTime, e.g. 0.0835 s in gives 1.5.
		float scale = (Time.time - startTime) / lifeTime + 1f;
		base.transform.localScale = new Vector3(scale, scale, scale);
		// Lerp clamps its t, so alpha never drops below 0 even after lifeTime.
		float alpha = Mathf.Lerp(1f, 0f, (Time.time - startTime) / lifeTime);
		Color color = base.renderer.material.color;
		color.a = alpha;
		base.renderer.material.color = color;
		if (Time.time > startTime + lifeTime)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
