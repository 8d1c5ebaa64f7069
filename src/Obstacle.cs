/*
 * Drives one spawned obstacle. It gives all its renderers one material and turns at rotateSpeed.
 * It plays a sound once when the camera pivot comes within 4 units, at a volume set by the nearest
 * sound point. It destroys itself when the track's nearest point index minus one equals num. If
 * the sound has played, destruction waits until the audio stops.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Obstacle : MonoBehaviour
{
	public int num;
	public Transform[] soundPoints;
	public Renderer[] geometry;
	public Material material;
	public float rotateSpeed;
	
	private Transform cameraPivot;
	private Transform obstaclePivot;
	private bool soundFlag;
	
	// Уничтожает объект, когда проиграет звук
	public IEnumerator DestroyAfterSound()
	{
		while (audio.isPlaying)
		{
			yield return null;
		}
		Destroy(gameObject);
	}
	
	public void Main () {
	}
	
	public void Start()
	{
		soundFlag = false;
		cameraPivot = Camera.main.transform.parent;
		obstaclePivot = transform;
		
		foreach (Renderer rend in geometry)
		{
			rend.material = material;
		}
	}
	
	public void Update()
	{
		// Проигрывает звук, когда игрок подлетает к препятствию
		if(!soundFlag && Vector3.Distance(cameraPivot.position, obstaclePivot.position) < 4)
		{
			// Переменная громкости
			float volume = 0.0f;
			float nearestDist = Mathf.Infinity;
			// Отслеживание самой короткой дистанции
			foreach (Transform pnt in soundPoints)
			{
				// Both positions are placed on the tube cross-section as angle plus radius. The
				// player uses the pivot's roll; each sound point uses the obstacle's roll plus its
				// signed angle from up.
				Vector2 cameraPos = Sys.AngleToVector2(cameraPivot.localEulerAngles.z) * Globals.player.transform.localPosition.magnitude;
				Vector2 obsPos = Sys.AngleToVector2(transform.localEulerAngles.z + Vector2.Angle(pnt.localPosition, Vector2.up) * Mathf.Sign(-pnt.localPosition.x)) * pnt.localPosition.magnitude;
				float dist = Vector2.Distance(cameraPos, obsPos);
				if(dist < nearestDist)
				{nearestDist = dist;}
			}
			float angleDist = Mathf.Abs(Mathf.Abs(cameraPivot.localEulerAngles.z) - Mathf.Abs(obstaclePivot.localEulerAngles.z));
			if(angleDist > 180)
			{angleDist = 360 - angleDist;}
			if(nearestDist < 2.3f)
			{
				// Volume falls in a straight line from 1 at distance 0 to 0 at 2.3, so 1.15 gives
				// 0.5. Past 2.3 it stays 0, yet the sound still plays.
				volume = Mathf.Lerp(1.0f, 0.0f, nearestDist / 2.3f);
			}
			
			// Проигрывается, если включены звуки
			if(Globals.sound != 0)
			{
				audio.pitch = Random.Range(0.9f, 1.1f);
				audio.volume = volume;
				audio.Play();
				// soundFlag is set only when sound is on. With sound off, the distance check
				// repeats every frame and the obstacle is destroyed at once.
				soundFlag = true;
			}
		}
		
		// Вращение препятствий
		if(rotateSpeed != 0)
		{
			obstaclePivot.Rotate(0,0,rotateSpeed*Time.deltaTime);
		}

        int nOffsetNumber = 1;
        int nNearestNumber = Globals.track.nearestPointNumber - nOffsetNumber;
        if (nNearestNumber < 0)
        { 
            // Wraps the index at 165, so nearest point 0 maps to 164.
            nNearestNumber += 165; 
        }

        // Препятствие уничтожается при позиции игрока
        if (num == nNearestNumber)
        {
			if(soundFlag)
			{
				StartCoroutine(DestroyAfterSound());
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
}
