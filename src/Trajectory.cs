/*
 * Moves the object each frame along an arc from the fixed world point (2,0,0) to a point 1–2 units
 * further along Z, rising trajectoryHeight at the halfway point. Once progress passes 1, Lerp and
 * the clamped sine hold it at the end point.
 */
using UnityEngine;

public class Trajectory : MonoBehaviour
{
    public float speed;
    public float trajectoryHeight = 5;

    Vector3 startPos;
    Vector3 endPos;
    float cTime;

    void Start()
    {
        startPos = new Vector3(2.0f, 0.0f, 0.0f);
        // The end point's Z is picked once, at random between 1 and 2.
        endPos = new Vector3(2.0f, 0.0f, UnityEngine.Random.Range(1f, 2f));

    }

    void Update()
    {
        DropItem();
    }

    void DropItem()
    {
        // At speed 1, progress reaches 1 after one second.
        cTime += Time.deltaTime * speed;

        Vector3 pos = Vector3.Lerp(startPos, endPos, cTime);
        pos.y += trajectoryHeight * Mathf.Sin(Mathf.Clamp01(cTime) * Mathf.PI);

        transform.position = pos;
    }
}
