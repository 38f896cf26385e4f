/*
 * Scrolls the renderer's main texture vertically each physics step by scrollSpeed units per
 * second, negated when reverse is set. The offset wraps to 0 once it reaches 1.
 */
using UnityEngine;

public class UVScroll2 : MonoBehaviour
{
    Renderer rend;

    public bool reverse;

    float offset;

    public float scrollSpeed = 2.0f;

    // Use this for initialization
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!reverse)
        {
            offset += scrollSpeed * Time.deltaTime;
            // Only the V offset changes; U stays 0, and the per-renderer material instance applies
            // here as well.
            rend.material.SetTextureOffset("_MainTex", new Vector2(0.0f, offset));

            // The offset is applied before the wrap, so one step may use a value just above 1; at
            // 2.0/s with a 0.02 s step, a cycle takes 25 steps.
            if (offset >= 1.0f)
            {
                offset = 0.0f;
            }
        }
        else
        {
            offset += scrollSpeed * Time.deltaTime;
            rend.material.SetTextureOffset("_MainTex", new Vector2(0.0f, -offset));

            if (offset >= 1.0f)
            {
                offset = 0.0f;
            }
        }
    }
}
