using UnityEngine;

public class FadeInSprite : MonoBehaviour {

    private float alpha = 0;
    tk2dSprite sprite;
    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<tk2dSprite>();
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha rises one unit per second from 0 and stops updating once past 1, after about 1 s.
        if (alpha > 1)
        {
            return;
        }

        alpha += Time.deltaTime;

        Color color = sprite.color;
        color.a = alpha;

        sprite.color = color;
    }
}
