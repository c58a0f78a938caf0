/*
 * Counts beat callbacks in index and draws each spectrum sample as a vertical debug line at x
 * equal to its bin number, with height equal to its value.
 */
using UnityEngine;

public class Example : MonoBehaviour
{
    int index = 0;

	// Use this for initialization
	void Start ()
    {
	    
	}

    void onOnbeatDetected()
    {
        ++index;
    }

    void onSpectrum(float[] spectrum)
    {

        for (int i = 0; i < spectrum.Length; ++i)
        {
            Vector3 startVertex = new Vector3(i, 0, 0);
            Vector3 endVertex = new Vector3(i, spectrum[i], 0);
            Debug.DrawLine(startVertex, endVertex);
        }
    }
}
