using UnityEngine;

public class TouchKuang : MonoBehaviour {
    
    public Animator BasketAni;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "Ball")
        {
            BasketAni.enabled = true;
            BasketAni.Play("ShakeNet");
            BasketAni.Update(0);
            BasketAni.speed = 1;
        }
    }
}
