/*
 * Blinks every Text in targettext together. A counter advances by deltaTime times modulationMul,
 * and the texts show only while its sine is positive.
 */
using UnityEngine;
using UnityEngine.UI;

public class blinkingText : MonoBehaviour {
    public Text[] targettext;
    private float timeCounter = 0;

	public float modulationMul = 3;
    // Use this for initialization
    void Start () {
        // Random.Range excludes the int maximum, so the start is 100, 125, 150 or 175, which gives
        // each instance its own phase.
        timeCounter = Random.Range(4, 8)*25;
            
    }
	
	// Update is called once per frame
	void Update () {
        
            // With modulationMul 3, one on–off cycle takes 2π/3, about 2.1 seconds.
            timeCounter +=   Time.deltaTime * modulationMul;
        {
          
            foreach (Text t in targettext)
            {
                if (Mathf.Sin(timeCounter)>0)
                {
                    t.enabled = true;
                }
                else
                {
                    t.enabled = false;
                }
            }
        }

        
    }
}
