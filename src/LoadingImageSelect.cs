/*
 * Puts a randomly chosen texture from loadTexture on the loading panel at start, so the array
 * needs at least one entry.
 */
using UnityEngine;

public class LoadingImageSelect : MonoBehaviour
{
    public Renderer loadingPanel;
    public Texture[] loadTexture;

    void Start()
    {
        RandomLoadImageSelect();
    }

    public void RandomLoadImageSelect()
    {
        int randomLoadImage = Random.Range(0, loadTexture.Length);
        loadingPanel.material.mainTexture = loadTexture[randomLoadImage];
    }

    void Update()
    {
    }
}
