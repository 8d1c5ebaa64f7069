/*
 * Animates one grey quad of the menu background. Start adds the quad to the shared visible count,
 * takes a base alpha from its local height and picks a random phase, and Update pulses that alpha
 * while the game is in the menu. The coroutines first put the quad back at its start position,
 * then stagger the animation by height so rows fade or slide in turn. FadeOut gives the count back
 * when done.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuBgQuad : MonoBehaviour
{
	private float alpha;
	// Вычисляет альфа канал для квадов
	private float alphaPos;
	private float offset; 
	private Vector2 startPos;
	private int oldGameState; // Старое игровое состояние
	
	public IEnumerator FadeIn()
	{
		transform.position = new Vector3(startPos.x, transform.position.y);
		transform.position = new Vector3(transform.position.x, startPos.y);
		
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0);
		
		float lAlpha = 0.0f;
		float depth = 0.5f;
		// The delay is added to elapsed time, so a larger value starts sooner. At local y 0 it is
		// 0.5 and the fade begins at once. At y 12 it is 0 and the fade waits 0.4375 s. Each quad
		// also gets up to 0.1 of random shift.
		float delay = Mathf.Abs(depth - Mathf.Abs(transform.localPosition.y) / 24) + Random.Range(-0.1f, 0.1f);
		float startTime = Time.time;
		while (lAlpha < alpha)
		{
			// The factor 5 makes each fade take 0.2 s once it starts, and Mathf.Lerp clamps t to
			// the range 0 to 1.
			lAlpha = Mathf.Lerp(0.0f, alpha, ((Time.time - startTime - 0.4375f) + delay) * 5);
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, lAlpha);
			yield return null;
		}
	}
	
	public IEnumerator FadeOut()
	{
		transform.position = new Vector3(startPos.x, transform.position.y);
		transform.position = new Vector3(transform.position.x, startPos.y);
		
		float oldAlpha = renderer.material.color.a;
		float lAlpha = 1.0f;
		float depth = 0.5f;
		float delay = Mathf.Abs(depth - Mathf.Abs(transform.localPosition.y) / 24) + Random.Range(-0.1f, 0.1f);
		float startTime = Time.time;
		while (lAlpha > 0.0f)
		{
			// The target is below zero so lAlpha can drop under 0 and end the loop; the last alpha
			// written is -0.1.
			lAlpha = Mathf.Lerp(oldAlpha, -0.1f, ((Time.time - startTime - 0.4375f) + delay) * 5);
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, lAlpha);
			yield return null;
		}
		// The count is lowered only after the quad is transparent, so MenuBG reports faded only
		// after every registered quad has finished.
		Globals.menuBG.visibleQuads -= 1;
	}
	
	public void Main () {
	}
	
	public IEnumerator MoveOut2()
	{
		Vector2 endPos = new Vector2(Mathf.Sign(startPos.x) * 30, startPos.y);
		Vector2 curPos = Vector2.zero;
		// Here the delay grows with height, so outer rows slide first; at y 12 it is 0.5.
		float delay = Mathf.Abs(transform.localPosition.y) / 24;
		float startTime = Time.time;
		while (curPos != endPos)
		{
			curPos = Vector2.Lerp(startPos, endPos, ((Time.time - startTime - 0.4375f) + delay) * 5);
			transform.position = new Vector3(curPos.x, transform.position.y);
			transform.position = new Vector3(transform.position.x, curPos.y);
			yield return null;
		}
	}
	
	public void Start()
	{
		Globals.menuBG.visibleQuads += 1;
		// The base alpha goes from 0.9 at y 0 down to 0 at a height of 12 or more; y 6 gives 0.45.
		alphaPos = Mathf.Lerp(0.9f, 0.0f, Mathf.Abs(transform.localPosition.y / 12));
		offset = Random.Range(-10f, 10f);
		renderer.material.SetColor("_Color", new Color(0.067f, 0.067f, 0.067f, alphaPos + Random.Range(-0.1f, 0.1f)));
		oldGameState = Globals.gameState;
		startPos = new Vector2(transform.position.x, transform.position.y);
	}
	
	public void Update()
	{
		if(Globals.gameState == State.menu)
		{
			if(Mathf.Abs(transform.localPosition.y) < 9.9f)
			{
				// A sine of ±0.1 shifted down by 0.1, so alpha swings between alphaPos−0.2 and
				// alphaPos.
				alpha = alphaPos + Mathf.Sin((Time.time + offset) * 1.0f) * 0.1f - 0.1f;
			}
			else
			{
				alpha = alphaPos + Mathf.Sin((Time.time + offset) * 1.0f) * 0.1f - 0.1f;
			}
			renderer.material.SetColor("_Color", new Color(0.067f, 0.067f, 0.067f, alpha));
		}
	}
}
