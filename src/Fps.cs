/*
 * Measures the frame rate over intervals of updateInterval seconds of real time and shows it in
 * the attached GUIText. When the system language is Russian, a fixed text replaces the reading.
 */
using UnityEngine;

[System.Serializable]
public class Fps : MonoBehaviour {
    public float updateInterval = 0.5f;
    private float fps;            
    private int frames;    
    private double lastInterval;
	
	public void Main () {
		
	}
  
    public void Start()
    { 
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
  
    public void OnGUI() {
       guiText.text = "Fps: " + fps.ToString("f2");
	              
	   if(Application.systemLanguage == SystemLanguage.Russian)
	   {
		   guiText.text =  "ОЛОЛО ШЯЧЛО ШЯЧЛО ПОПЯЧТСА!!!1!!11адынадын";
	   }
    }
	
    public void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if(timeNow > lastInterval + updateInterval)
        {
            // Frames counted divided by elapsed real time, e.g. 30 frames over 0.6 seconds gives
            // 50. Real time keeps the reading independent of Time.timeScale.
            fps = (float)(frames/(timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
    }
}
