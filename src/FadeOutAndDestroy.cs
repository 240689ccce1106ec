using UnityEngine;

public class FadeOutAndDestroy : MonoBehaviour {

    private TextMesh target;
    Color color;
    private bool isFading;
    private float offset = -1;
    public float intensity = 1;

	// Use this for initialization
	void Start () {
        target = GetComponent<TextMesh>();
        color = target.color;
    }
	
	// Update is called once per frame
    void Update() {
        // Once FadeIN sets isFading, alpha falls at intensity per second; at 0 the object is
        // destroyed.
        if(isFading)
            color.a += offset * intensity * Time.deltaTime;

        if(color.a < 0)
        {
            color.a = 0;
            Destroy (gameObject);
        }
        
        target.color = color;
    }
    public void FadeIN()
    {
        isFading = true;
        color = target.color;
    }
}
